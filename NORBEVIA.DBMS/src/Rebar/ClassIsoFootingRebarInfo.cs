/*
 * Tells the class registry how to build the IsoFootingRebar pool, with size 20000, the capacity
 * DataPoolIsoFootingRebar also gives its key list.
 */
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// 基础配筋结果数据信息
    /// </summary>
	internal class ClassIsoFootingRebarInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolIsoFootingRebar();
		}

		public override int GetDataPoolSize()
		{
			return 20000;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassIsoFootingRebar();
		}
	}

}
