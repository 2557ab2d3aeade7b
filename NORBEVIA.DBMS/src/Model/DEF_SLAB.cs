/*
 * Holds the fixed pool size of 20000 used for the slab store.
 */
namespace DBMS.AppDB.DataClass.Model
{
    class DEF_SLAB
    {
        public const int D_HASH_SIZE_SLAB = 20000;

        private DEF_SLAB()
        {
        }
    } 
}
