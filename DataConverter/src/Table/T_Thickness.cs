/*
 * Thickness table with version 100, whose conversion to the latest version does nothing.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using NORBEVIA.Code;


namespace DataConverter.Table
{ 
    public class T_Thickness : TableBase
    {
        public T_Thickness()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
