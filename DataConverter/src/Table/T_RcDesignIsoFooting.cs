/*
 * Table for RcDesignIsoFooting records with latest version 100, whose ConvertToLatestVersion
 * applies no changes.
 */
using NORBEVIA.DB.Core.Base;


namespace DataConverter.Table
{
    public class T_RcDesignIsoFooting : TableBase
    {
        public T_RcDesignIsoFooting()
            : base()
        {
            latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {

        }
    }
}
