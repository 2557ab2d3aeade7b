/*
 * Declares a single hash-size constant of 20000 for ContRebarBeam data and holds no logic.
 */
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Rebar;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DEF_CONTREBARBEAM
    {
        public const int D_HASH_SIZE_ContRebarBeam = 20000;
    };
}
