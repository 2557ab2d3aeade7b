/*
 * Supplies the wall-rebar pool type, the pool size constant and new ClassWallRebar instances to
 * CBaseClassInfo.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
	class ClassWallRebarInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolWallRebar();
		}
		public override int GetDataPoolSize()
		{
			return DEF_WALLREBAR.D_HASH_SIZE_WALLREBAR;
		}
		public override  CBaseClass CreateClassInst()
		{
			return new ClassWallRebar();
		}
	}
}
