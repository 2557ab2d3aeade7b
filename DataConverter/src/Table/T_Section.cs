/*
 * Section table at latest version 100, whose ConvertToLatestVersion runs no conversion.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_Section : TableBase
    {
        public T_Section()
            : base()
        {
            latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {

        }
    }
}
