using System;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Table
{
    /// <summary>
    /// Table of analysis elements; it has no row conversion step.
    /// </summary>
    public class T_Element : TableBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public T_Element()
        {
            latestVersion = 100;
        }

        /// <summary>
        /// Convert to Latest Table Version
        /// </summary>
        public override void ConvertToLatestVersion()
        {
        }
    }
}
