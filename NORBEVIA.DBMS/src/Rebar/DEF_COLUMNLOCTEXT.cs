/*
 * Holds the hash size used for column location text pools.
 */
namespace DBMS.AppDB.DataClass.Rebar
{  // CxDmColumnLocText.h
	class DEF_COLUMNLOCTEXT
	{
		public const int D_HASH_SIZE_COLUMNLOCTEXT = 20000;

		private DEF_COLUMNLOCTEXT()
		{ }
	}
}
