/*
 * Holds ISOFooting constants: an upper limit of 60 and the two type codes 1 and 2.
 */
namespace DBMS.AppDB.DataClass.Section
{
    #region DEF_FOOTING
    public class FtConst
    {
        public const int ISOFOOTING_SIZE_NUM_MAX = 60;    // 数据模型的ISOFooting的号数个数的最大值
        public const int ISOFOOTING_TYPE_REGULAR = 1;
        public const int ISOFOOTING_TYPE_RECSLOP = 2;
    };
    #endregion

}
