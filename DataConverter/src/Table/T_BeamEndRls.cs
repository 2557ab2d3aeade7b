/*
 * Table class for beam end releases. It declares version 100 as the latest, and its conversion
 * override has no steps.
 */
using NORBEVIA.DB.Core;
using Base = NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Table
{
    public class T_BeamEndRls: Base.TableBase
    {
        public T_BeamEndRls()
        {
            this.latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
