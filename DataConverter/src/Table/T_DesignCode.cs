/*
 * Declares a table whose latest version is 100 and whose conversion step does nothing.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_DesignCode : TableBase
	{
		public T_DesignCode()
        {
            this.latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
            return;
        }
    }
}
