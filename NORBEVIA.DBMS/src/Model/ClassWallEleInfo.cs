/*
 * Tells the class-info framework to build DataPoolWallEle pools, report
 * DEF_WALLELE.D_HASH_SIZE_WALLELE as pool size, and create ClassWallEle instances.
 */
namespace DBMS.AppDB.DataClass.Model
{
	internal class ClassWallEleInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolWallEle();
		}
		#region Reserve Method
		public override int GetDataPoolSize()
		{
			return DEF_WALLELE.D_HASH_SIZE_WALLELE;
		}
		#endregion
		public override CBaseClass CreateClassInst()
		{
			return new ClassWallEle();
		}
	}
}
