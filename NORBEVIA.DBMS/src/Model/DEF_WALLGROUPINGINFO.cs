/*
 * Holds the fixed pool size of 500 used for wall grouping info.
 */
namespace DBMS.AppDB.DataClass.Model
{
    class DEF_WALLGROUPINGINFO
    {
        public const int D_HASH_SIZE_WALLGROUPINGINFO = 500;

        private DEF_WALLGROUPINGINFO()
        {
        }
    }
}
