/*
 * Tells the class-info layer how to build column rebar storage: its data pool, a pool size from
 * DEF_COLUMNREBAR, and class instances.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    internal class ClassColumnRebarInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolColumnRebar();
        }

        public override int GetDataPoolSize()
        {
            return DEF_COLUMNREBAR.D_HASH_SIZE_COLUMNREBAR;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassColumnRebar();
        }
    }
}
