/*
 * Holds one hash-size constant; the private constructor prevents creating instances.
 */
namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_MESHED_SLAB_GROUP
    {
        public const int D_HASH_SIZE_MESHED_SLAB_GROUP = 20000;	// hash size

        private DEF_MESHED_SLAB_GROUP() { }
    }
}
