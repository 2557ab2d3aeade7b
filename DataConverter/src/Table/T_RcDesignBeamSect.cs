/*
 * Declares a table type whose constructor sets the latest schema version to 100 and whose
 * ConvertToLatestVersion override has no steps.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Class;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Table
{
    public class T_RcDesignBeamSect : TableBase
    {
        public T_RcDesignBeamSect()
        {
            latestVersion = 100;
        }

        /// <summary>
        /// Override ConvertToLatestVersion()
        /// </summary>
        public override void ConvertToLatestVersion()
        {
        }
    }
}
