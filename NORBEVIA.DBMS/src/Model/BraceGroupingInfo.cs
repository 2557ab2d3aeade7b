/*
 * Holds a list of integer IDs, reads and writes it in binary form, and gives a name for the group.
 * Both constructors go through Initialize, so the list exists before IDs are copied into it. Read
 * loads a key list, runs it through Const.ConvertEntityKeyList and then builds an instance from
 * the result. Write stores only that list. GetGroupName asks the DBManager singleton for the brace
 * of the first ID and returns that brace's name.
 */
namespace DBMS.AppDB.DataClass.Model
{
    using DBMS.AppDB.DataClass.Types;
    using DBMS.AppDB.File;
    using System;
    using System.IO;

    /// <summary>
    /// ブレース通芯クラス
    /// </summary>
    public class BraceGroupingInfo
    {
        /// <summary>
        /// Initialize creates this list, so it is non-null after construction unless null is later
        /// assigned through DelegatedIDs.
        /// </summary>
        protected T_Key_List m_listDelegatedIDs;

        #region Method

        public BraceGroupingInfo()
        {
            Initialize();
        }
        public BraceGroupingInfo(T_Key_List listDelegatedIDs)
        {
            Initialize();
            // A null argument leaves the instance with the empty list from Initialize.
            if (listDelegatedIDs == null)
            {
                return;
            }
            // IDs are copied one by one into this instance's own list, so later changes to the
            // caller's list do not reach it.
            foreach (int delegatedID in listDelegatedIDs)
            {
                m_listDelegatedIDs.Add(delegatedID);
            }
        }

        /// <summary>
        /// クラス変数の初期化を行います。
        /// </summary>
        public void Initialize()
        {
            // The list is created only when it is null, so calling Initialize again keeps the
            // existing IDs instead of clearing them.
            if (m_listDelegatedIDs == null)
            {
                m_listDelegatedIDs = new T_Key_List();
            }
        }

        // ブレース通芯に包含されるブレースの主ID配列プロパティ
        public T_Key_List DelegatedIDs
        {
            get
            {
                return m_listDelegatedIDs;
            }
            set
            {
                // Unlike the constructor, the setter stores the given reference, so the caller and
                // this instance share one list.
                m_listDelegatedIDs = value;
            }
        }

        /// <summary>
        /// デバッグ用文字列
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return String.Format(
                "DelegatedConBemIDs = {0}",
                m_listDelegatedIDs.ToString()
                );
        }
        #endregion

        #region from File
        /// <summary>
        /// 指定したバイナリリーダからクラス値を読み込みんで
        /// ブレース通芯クラスを生成します。
        /// </summary>
        /// <param name="myBinaryReader">指定バイナリリーダ</param>
        /// <returns>生成したブレース通芯クラス</returns>
        public static BraceGroupingInfo Read(BinaryReader myBinaryReader)
        {
            T_Key_List listDelegatedIDs = T_Key_List.Read(myBinaryReader);
            // The conversion takes the list by ref and may replace it; the constructor then copies
            // whatever list results.
            Const.ConvertEntityKeyList(ref listDelegatedIDs);
            BraceGroupingInfo braceGroupingInfo = new BraceGroupingInfo(listDelegatedIDs);
            return braceGroupingInfo;
        }
        #endregion

        #region to File
        /// <summary>
        /// このブレース通芯クラスの値をバイナリライタを使用して
        /// ファイルへ書き込む処理を行います。
        /// </summary>
        /// <param name="myBinaryWriter">
        /// ブレース通芯クラスの値を書く込むファイルに関連付けられたバイナリライタ
        /// </param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            // ブレース通芯に包含されるブレースの主ID配列
            m_listDelegatedIDs.Write(myBinaryWriter);
        }
        #endregion
        #region genman.exeではサポート外なので、自動生成を行っていません
        public string GetGroupName()
        {
            // An empty list gives an empty name; otherwise only the first ID decides the name.
            if (DelegatedIDs.Count == 0)
            {
                return string.Empty;
            }
            Brace brace = null;
            DBManager.Instance.GetBrace(DelegatedIDs[0], ref brace);
            return brace.Name;
        }
        #endregion
    }
}
