
namespace DBMS.AppDB.DataClass.Section
{
    /// <summary>
    /// 独立フーチング底面形状クラス
    /// </summary>
    internal class DEF_ISOFOOTINGTYPE
    {
        /// <summary>
        /// Capacity passed to DB_CDataList and reported as the pool size.
        /// </summary>
        public const int D_HASH_SIZE_ISOFOOTINGTYPE = 20;
        /// <summary>
        /// 隠蔽コンストラクタ
        /// </summary>
        private DEF_ISOFOOTINGTYPE() { }
    }

    /// <summary>
    /// 独立フーチング底面形状データクラス
    /// </summary>
    internal class DataIsoFootingType: CBaseData
    {
        /// <summary>
        /// キー
        /// </summary>
        public int m_key;
        /// <summary>
        /// データ
        /// </summary>
        public IsoFootingType m_data;

        /// <summary>
        /// 初期化子なしコンストラクタ
        /// </summary>
        public DataIsoFootingType() 
        {
        }
        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="Key"></param>
        public DataIsoFootingType(int Key)
        {
            m_key = Key;
        }
        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rData"></param>
        public DataIsoFootingType(int Key, IsoFootingType rData) 
        { 
            m_key = Key;
            m_data = rData;
        }
 
        /// <summary>
        /// 初期化
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            // m_data must already be set; the constructors that take no data leave it null.
            m_data.Initialize();
        }

        /// <summary>
        /// DB_DataのDuplicate仮想関数の実装
        /// </summary>
        /// <returns></returns>
        public override DB_CData Duplicate()
        {
            // The copy shares the same IsoFootingType object, so edits through either copy affect
            // both.
            return new DataIsoFootingType(m_key, m_data);
        }

        /// <summary>
        ///  DB_DataのCopy仮想関数の実装
        /// </summary>
        /// <param name="pDBData"></param>
        public override void Copy(DB_CData pDBData)
        {
            DataIsoFootingType pData = (DataIsoFootingType)pDBData;
            m_key = pData.m_key;
            // Copies the reference only; the data object is shared with the source.
            m_data = pData.m_data;
        }
    }
}
