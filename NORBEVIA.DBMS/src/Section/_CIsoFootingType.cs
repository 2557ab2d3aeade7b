/*
 * Stores IsoFootingType values by int key in a map, with a parallel key list, behind the generic
 * data-pool interface. DoCmd routes add and delete commands, and a modify arrives as two commands:
 * the first stashes the new data, and the second deletes the old entry and adds the stashed one.
 * Add builds the containers on first use, so reads on a pool that was never built return false or
 * 0. Walking entries takes GetStart, then repeated GetNext or GetNextKey on the map's shared
 * cursor. The info class creates this pool and the class instance.
 */
using DBMS.AppDB.DataClass.Types;
using System;

namespace DBMS.AppDB.DataClass.Section
{
    /// <summary>
    /// 独立フーチング底面形状データプールクラス
    /// </summary>
    internal class DataPoolIsoFootingType : CBaseDataPool
    {
        /// <summary>
        /// キーリスト
        /// </summary>
        public DB_CDataList m_pList;

        /// <summary>
        /// コマンド登録用
        /// </summary>
        protected DataIsoFootingType m_NewData;

        /// <summary>
        /// 要素格納プール
        /// </summary>
        protected T_IsoFootingType_Map m_pcmPool;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataPoolIsoFootingType() { }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~DataPoolIsoFootingType()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public virtual void Initialize()
        {
            // Calling this again replaces both containers and drops every stored entry; Add calls
            // it only while the pool is still null.
            m_pcmPool = new T_IsoFootingType_Map();
            m_pList = new DB_CDataList(DEF_ISOFOOTINGTYPE.D_HASH_SIZE_ISOFOOTINGTYPE);
        }

        /// <summary>
        /// 要素数
        /// </summary>
        /// <returns></returns>
        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;
            return 0;
        }

        /// <summary>
        /// コマンド実行関数
        /// </summary>
        /// <param name="nCmd"></param>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            // MFD must come before MFS: MFD only records the new data, and MFS passes that record
            // as the new side of Modify. Other command numbers fall through and still return true.
            if (nCmd == ClassIsoFootingType.UR_ISOFOOTINGTYPE_ADD)
                Add(pDBData);
            else if (nCmd == ClassIsoFootingType.UR_ISOFOOTINGTYPE_DEL)
                Del(pDBData);
            else if (nCmd == ClassIsoFootingType.UR_ISOFOOTINGTYPE_MFD)
                m_NewData = (DataIsoFootingType)pDBData;
            else if (nCmd == ClassIsoFootingType.UR_ISOFOOTINGTYPE_MFS)
                Modify(pDBData, m_NewData);
            return true;
        }

        /// <summary>
        /// ハッシュテーブルへのデータの追加
        /// </summary>
        /// <param name="pDBData"></param>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                Initialize();

            DataIsoFootingType pData = (DataIsoFootingType)pDBData;

            // The key list gets a key only when the pool lacks it, so re-adding an existing key
            // updates the pool without a second list entry.
            bool exists = m_pcmPool.Contains(pData.m_key);
            if (!exists)
                m_pList.AddList(pData.m_key);
            m_pcmPool.Add(pData.m_key, pData.m_data);
        }
        /// <summary>
        /// ハッシュテーブルからのデータの消去
        /// </summary>
        /// <param name="pDBData"></param>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return;

            DataIsoFootingType pData = (DataIsoFootingType)pDBData;

            // A missing key, or a pool never built, is ignored; otherwise the pool and the key
            // list lose the key together.
            bool exists = m_pcmPool.Contains(pData.m_key);
            if (exists)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }
        /// <summary>
        ///  ハッシュテーブルからのデータの消去&追加
        /// </summary>
        /// <param name="pDBDataOld"></param>
        /// <param name="pDBDataNew"></param>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Old and new carry their own keys, so a modify can move an entry to another key; if
            // the old key is absent, the add still happens.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        /// <summary>
        /// ハッシュテーブルの検索
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return false;

            DataIsoFootingType pData = (DataIsoFootingType)pDBData;

            // On a hit the value is written into the caller's object; on a miss its m_data is left
            // as it was.
            bool exists = m_pcmPool.Contains(pData.m_key);
            if (exists)
                pData.m_data = m_pcmPool[pData.m_key];
            return exists;
        }
        /// <summary>
        /// 探索開始位置の取得
        /// </summary>
        /// <returns></returns>
        public override int GetStart()
        {
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            return 0;
        }
        /// <summary>
        /// 特定位置の要素の取得
        /// </summary>
        /// <param name="rPos"></param>
        /// <param name="pDBData"></param>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            // Each step makes a new DataIsoFootingType and replaces the caller's reference; the
            // pool is used without a null check, so GetStart must have returned nonzero first.
            int nKey = 0;
            IsoFootingType rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref rData);
            pDBData = new DataIsoFootingType(nKey, rData);
        }
        /// <summary>
        /// 要素の有無
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
                return false;
            return m_pcmPool.Contains(Key);
        }
        /// <summary>
        /// 特定位置のキーの取得
        /// </summary>
        /// <param name="rPos"></param>
        /// <param name="Key"></param>
        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }

    /// <summary>
    /// このクラスモジュールでのみ使用するクラス情報クラス
    /// </summary>
    internal class ClassIsoFootingTypeInfo : CBaseClassInfo
    {
        /// <summary>
        /// データプールの生成
        /// </summary>
        /// <returns></returns>
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolIsoFootingType();
        }

        /// <summary>
        /// データプールサイズの取得
        /// </summary>
        /// <returns></returns>
        public override int GetDataPoolSize()
        {
            // This is the same constant Initialize passes to the key list.
            return DEF_ISOFOOTINGTYPE.D_HASH_SIZE_ISOFOOTINGTYPE;
        }

        /// <summary>
        /// このクラスのインスタンスの生成
        /// </summary>
        /// <returns></returns>
        public override CBaseClass CreateClassInst()
        {
            return new ClassIsoFootingType();
        }
    }
}
