/*
 * Supplies the wall rebar class with its pool type DataPoolSFWallRebar, a ClassSFWallRebar
 * instance and a pool size of 20000.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    class ClassSFWallRebarInfo : CBaseClassInfo
    {
        //************************************************************
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolSFWallRebar();
        }
        //************************************************************
        public override int GetDataPoolSize()
        {
            // The same figure as the DB_CDataList capacity set in DataPoolSFWallRebar.Initialize.
            return 20000;
        }
        //************************************************************
        public override CBaseClass CreateClassInst()
        {
            return new ClassSFWallRebar();
        }
        //************************************************************
    }

}
