/*
 * Brace hash size, shared by the pool-size query and the pool's key list; the class cannot be
 * instantiated.
 */
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Model.Enums;

namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_BRACE
    {
        public const int D_HASH_SIZE_BRACE = 20000;
        private DEF_BRACE()
        {

        }
    }
}
