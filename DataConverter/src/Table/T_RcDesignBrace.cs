/*
 * RcDesignBrace table with latest version 100, whose ConvertToLatestVersion leaves existing data
 * unchanged.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_RcDesignBrace : TableBase
    {
        public T_RcDesignBrace()
            : base()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {

        }
    }
}
