/*
 * Holds Line constants in a class that cannot be instantiated; D_HASH_SIZE_LINE (10007) serves as
 * the Line pool size and is passed to the pool's key-list constructor.
 */
using System.Windows.Forms;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.DataClass.Model
{
    class DEF_LINE
    {
        public const int D_HASH_SIZE_LINE = 10007;
        public const int D_LINE_K_MIN = 1;
        public const int D_LINE_K_MAX = 99999;

        public const int D_LINE_TYPE_SLINE = 1;

        private DEF_LINE()
        {
        }
    }//DEF_LINE()...........
}
