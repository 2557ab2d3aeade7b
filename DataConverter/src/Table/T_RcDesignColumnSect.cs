/*
 * RcDesignColumnSect table at latest version 100, whose ConvertToLatestVersion changes no stored
 * data.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_RcDesignColumnSect : TableBase
    {
        public T_RcDesignColumnSect()
            : base()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {

        }
    }
}
