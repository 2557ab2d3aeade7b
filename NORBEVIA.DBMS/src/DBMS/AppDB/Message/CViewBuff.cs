using DBMS.AppDB.DataClass;
namespace DBMS.AppDB.Message
{
    /// <summary>
    /// ビューへの通知バッファクラス
    /// </summary>
    public class CViewBuff
    {
        //リスト
        protected internal AbstractDataBase m_pDataBase;
		protected internal DB_CTransactionList m_pCommandList;
		
		//コンストラクタ
		public CViewBuff()
		{
			m_pDataBase    = null;
			m_pCommandList = null;
		}
		
		//消滅関数
		~CViewBuff()
		{
		}
		
		/// <summary>
		/// このビューが参照している基本データベースクラスを返す
		/// </summary>
		/// <returns></returns>
		public AbstractDataBase GetDataBase()
		{
			return m_pDataBase;
		}
		
		/// <summary>
		/// ビューを初期化する
		/// </summary>
		/// <param name="pDataBase">ドキュメントクラス</param>
        public void Initialize(AbstractDataBase pDataBase)
		{
			m_pDataBase    = pDataBase;
			// Each call builds a new list, so entries queued before re-initialising are dropped.
			// Until the first call, every method using m_pCommandList throws
			// NullReferenceException.
			m_pCommandList = new DB_CTransactionList  ();
			m_pCommandList.Initialize(m_pDataBase);
		}

        /// <summary>
        /// トランザクションの個数を返す
        /// </summary>
        public int GetCount()
        {
            return m_pCommandList.GetCountTransaction();
        }

		/// <summary>
		/// 一番最初のトランザクションを指すポジションを返す
		/// </summary>
		/// <returns></returns>
		public int GetStartBuffer()
		{
			// リストの先頭へのポジションを返す
			return m_pCommandList.GetStartCmd();
		}
		
		/// <summary>
		/// 指定した位置の次にある、トランザクションの１つを返す
		/// </summary>
		/// <param name="rPos"></param>
		/// <returns>トランザクションへのポインタ</returns>
        public T_CMD_KEY GetNextBuffer(ref int rPos)
		{
			return m_pCommandList.GetNextCmd(ref rPos);
		}
		
        /// <summary>
        /// Copies the record for CmdKey into the caller's pDBData rather than handing out the
        /// pool's own object. On false, pDBData is left untouched.
        /// </summary>
        public bool GetData(T_CMD_KEY CmdKey, DB_CData pDBData)
		{
            //リンクしているコマンドプールを取得
            int lngClassID = DB_CClassInfo.GetClassIDFromCmdID(CmdKey.nCmd);
			// The pool is chosen by the class ID derived from the command ID, so nKey is looked up
			// only within that class's pool.
			DB_CCmdDataPool pCmdDataPool = m_pCommandList.GetCmdDataPool(lngClassID);
			
			//指定したキーのデータを取得
            DB_CData pDataTmp = pCmdDataPool.Get(CmdKey.nKey);

            if (pDataTmp == null)
			{
				return  false;
			}
			
			//コピー
			pDBData.Copy(pDataTmp);
			
			return true;
		}
		
		/// <summary>
		/// バッファをクリアする
		/// </summary>
		public void ClearBuffer()
		{
			//コマンドをExpireする
			m_pCommandList.RemoveAll();
		}
		
		/// <summary>
		/// 新規にトランザクションを追加する
		/// </summary>
		/// <param name="pTransaction"></param>
		protected internal void BeginTransaction(DB_CTransaction pTransaction)
		{
			//消す
			ClearBuffer();
			
			//追加
			m_pCommandList.AddTransaction(pTransaction);
		}
    }
}
