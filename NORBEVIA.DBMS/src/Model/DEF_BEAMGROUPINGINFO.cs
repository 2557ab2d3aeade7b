/*
 * Holds a hash-size constant; the private constructor prevents instances.
 */
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Model
{
    class DEF_BEAMGROUPINGINFO
    {
        public const int D_HASH_SIZE_BEAMGROUPINGINFO = 500;

        private DEF_BEAMGROUPINGINFO()
        {
        }
    }
}
