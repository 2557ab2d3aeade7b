/*
 * Slab class factory that gives the registration base a DataPoolSlab pool, the
 * DEF_SLAB.D_HASH_SIZE_SLAB pool size and new ClassSlab instances.
 */
using NORBEVIA.MathLib;

using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassSlabInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolSlab();
        }
        public override int GetDataPoolSize()
        {
            return DEF_SLAB.D_HASH_SIZE_SLAB;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassSlab();
        }
    }
}
