/*
 * Design record for the RcDesignIsoFooting data. Key and data come from field initialisers, and
 * the constructor only runs the base constructor.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignIsoFooting : RecordBase
    {
        #region PRIMARY KEY

        public S_RcDesignIsoFooting_K Key = new S_RcDesignIsoFooting_K();

        #endregion
        #region COLUMN DATA

        public S_RcDesignIsoFooting_D Data = new S_RcDesignIsoFooting_D();

        #endregion

        public R_RcDesignIsoFooting()
            : base()
        {
        }

    }
}
