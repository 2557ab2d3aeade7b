/*
 * Holds one integer constant for slab rebar, and the private constructor prevents instances.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DEF_SLAB_REBAR
    {
        public const int D_HASH_SIZE_SLAB_REBAR = 0x4e20;

        private DEF_SLAB_REBAR()
        {
        }
    }
}
