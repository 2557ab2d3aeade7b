/*
 * Holds the hash size constant for floor data; the class cannot be instantiated.
 */
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_FLOOR
    {
        public const int D_HASH_SIZE_FLOOR = 10000;		//	hash size

        private DEF_FLOOR() { }
    }
}
