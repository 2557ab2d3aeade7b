/*
 * Class-info for column location text: builds an empty DataPoolColumnLocText, reports its hash
 * size, and creates ClassColumnLocText instances.
 */
using DBMS.AppDB.DataClass;

namespace DBMS.AppDB.DataClass.Rebar
{
	class ClassColumnLocTextInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolColumnLocText();
		}

		public override int GetDataPoolSize()
		{
			return DEF_COLUMNLOCTEXT.D_HASH_SIZE_COLUMNLOCTEXT;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassColumnLocText();
		}
	}
}
