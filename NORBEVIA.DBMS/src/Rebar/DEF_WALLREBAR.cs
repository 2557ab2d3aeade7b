/*
 * Holds the wall-rebar size constant; the private constructor prevents instances.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
	class DEF_WALLREBAR
	{
		public const int D_HASH_SIZE_WALLREBAR = 20000;

		private DEF_WALLREBAR() {}
	}
}
