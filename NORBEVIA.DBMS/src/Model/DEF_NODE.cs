/*
 * Holds one integer constant; the private constructor blocks creating instances.
 */
namespace DBMS.AppDB.DataClass.Model
{
    class DEF_NODE
    {
        public const int D_HASH_SIZE_NODE = 10007;

        private DEF_NODE()
        {
        }
    }

}
