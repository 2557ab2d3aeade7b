/*
 * Stores a column line's number, name, node ID and a list of column keys, and serializes them in
 * binary form. The key list is read only from files at or above a version threshold. The
 * comparison and rebar-copy methods work the same way. GetFloorColumnKeys groups each line's keys
 * by floor, and keys are then paired by position within each floor. Columns, bar sections and
 * rebar are looked up through the DBManager singleton. CopyColumnRebarByColumnLine first calls
 * CompareEqual with rebar excluded, and changes rebar in the database only when everything else
 * matches.
 */
namespace DBMS.AppDB.DataClass.Model
{
    using DBMS.AppDB.DataClass.Rebar;
    using DBMS.AppDB.DataClass.Section;
    using DBMS.AppDB.DataClass.Types;
    using DBMS.AppDB.File;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// 柱通芯クラス
    /// </summary>
    public class ColumnLine
    {
        protected int m_iNum;
        protected string m_strName;
        protected int m_iNodeID;
        /// <summary>
        /// Initialize creates this list, and the constructors and Read fill it.
        /// </summary>
        protected T_Key_List m_columnKeyList;

        #region Method

        public ColumnLine()
        {
            Initialize();
        }
        /// <summary>
        /// The key list stays empty here and must be filled through ColumnKeyList.
        /// </summary>
        public ColumnLine(int iNum, int iNodeID, string strName)
        {
            Initialize();

            // プロパティ値を代入
            m_iNum = iNum;
            m_iNodeID = iNodeID;
            m_strName = strName;
        }
        public ColumnLine(ColumnLine colline)
        {
            Initialize();

            this.m_iNum = colline.m_iNum;
            this.m_strName = colline.m_strName;
            this.m_iNodeID = colline.m_iNodeID;
            // The keys are filled into the new list from Initialize by DeepCopy, so the copy does
            // not take the source's list reference.
            this.m_columnKeyList.DeepCopy(colline.m_columnKeyList);
        }

        /// <summary>
        /// クラス変数の初期化を行います。
        /// </summary>
        public void Initialize()
        {
            m_iNum = 0;
            m_strName = string.Empty;
            m_iNodeID = 0;
            // A new list is assigned on each call, so Initialize drops any keys held before.
            m_columnKeyList = new T_Key_List();
        }

        // 柱中央通り芯番号プロパティ
        public int Num
        {
            get
            {
                return m_iNum;
            }
            set
            {
                m_iNum = value;
            }
        }

        // 柱中央通り芯名プロパティ
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        // 柱中央節点IDプロパティ
        public int NodeID
        {
            get
            {
                return m_iNodeID;
            }
            set
            {
                m_iNodeID = value;
            }
        }

        // 柱キー情報プロパティ
        public T_Key_List ColumnKeyList
        {
            get
            {
                return m_columnKeyList;
            }
            set
            {
                // The setter stores the given reference, so the caller and this instance share one
                // list.
                m_columnKeyList = value;
            }
        }

        /// <summary>
        /// デバッグ用文字列
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(
                "Num = {0}, Name = {1}, NodeID = {2}",
                m_iNum,
                m_strName,
                m_iNodeID
                );
        }

        /// <summary>
        /// 柱キー情報を指定して、柱キー情報が一致するかどうか判定する。
        /// </summary>
        /// <param name="colLine"></param>
        /// <returns></returns>
        public bool CompareEqual(ColumnLine colLine)
        {
            // Rebar takes part in this comparison, unlike CompareEqualExceptRebar.
            return this.CompareEqual(colLine, false);
        }

        /// <summary>
        /// 柱キー情報を指定して、配筋情報以外の柱部材データが一致するかどうか判定する。
        /// </summary>
        /// <param name="colLine">
        /// 配筋情報以外の柱部材データが等しいかどうか判定する対象の通し柱インスタンス。
        /// </param>
        /// <param name="exceptCompareRebar"></param>
        /// <returns></returns>
        private bool CompareEqual(ColumnLine colLine, bool exceptCompareRebar)
        {
            if (colLine == null)
            {
                return false;
            }

            // 比較する通し柱の構成柱の数が一致するかを判定。
            bool isSameColumn = true;

            // キー情報から、通し柱を構成する柱を取得。
            Column thisColumn = null;
            Column cmpColumn = null;
            BarSection thisColsec = null;
            BarSection cmpColsec = null;
            ColumnRebar thisRebar = null;
            ColumnRebar cmpRebar = null;

            // Both lines are grouped by floor so that columns are matched floor by floor rather
            // than across the whole list.
            T_KeyList_Map thisColKeyMap = new T_KeyList_Map();
            GetFloorColumnKeys(this.ColumnKeyList, ref thisColKeyMap);
            T_KeyList_Map compColKeyMap = new T_KeyList_Map();
            GetFloorColumnKeys(colLine.ColumnKeyList, ref compColKeyMap);


            // A different number of floors fails early; for example, keys on floors 1 and 2
            // against keys on floors 1, 2 and 3 gives 2 against 3 and so false.
            if (thisColKeyMap.Count != compColKeyMap.Count)
            {
                return false;
            }

            foreach (KeyValuePair<int, T_Key_List> pair in thisColKeyMap)
            {
                int floor = 0;
                T_Key_List thisColKeyes = pair.Value;
                T_Key_List cmpColKeyes = null;

                floor = pair.Key;
                // A floor present here but absent in the other line counts as a mismatch.
                if (!compColKeyMap.TryGetValue(pair.Key, out cmpColKeyes))
                {
                    isSameColumn = false;
                    break;
                }

                if (thisColKeyes == null && cmpColKeyes == null)
                {
                    continue;
                }

                // A null list counts as zero columns, so a null list against an empty list passes
                // this check.
                int thisColumnCount = thisColKeyes == null ? 0 : thisColKeyes.Count;
                int cmpColumnCount = cmpColKeyes == null ? 0 : cmpColKeyes.Count;

                // 構成する柱が同じ数だけあることを確認。
                if (thisColumnCount != cmpColumnCount)
                {
                    isSameColumn = false;
                    break;
                }

                // The i-th key here is paired with the i-th key of the other line on the same
                // floor, so the order of keys in ColumnKeyList affects the result.
                for (int i = 0; i < thisColKeyes.Count; i++)
                {
                    int thisKey = thisColKeyes[i];
                    int cmpKey = cmpColKeyes[i];

                    // 柱インスタンスを取得。
                    if (!DBManager.Instance.GetColumn(thisKey, ref thisColumn))
                    {
                        isSameColumn = false;
                        break;
                    }
                    if (!DBManager.Instance.GetColumn(cmpKey, ref cmpColumn))
                    {
                        isSameColumn = false;
                        break;
                    }

                    // 断面情報を調べる。
                    if (!DBManager.Instance.GetBarSection(thisColumn.SecID, ref thisColsec))
                    {
                        isSameColumn = false;
                        break;
                    }
                    if (!DBManager.Instance.GetBarSection(cmpColumn.SecID, ref cmpColsec))
                    {
                        isSameColumn = false;
                        break;
                    }
                    if (!thisColsec.Equals(cmpColsec))
                    {
                        isSameColumn = false;
                        break;
                    }

                    // 配筋情報を調べる。
                    if (!exceptCompareRebar)
                    {
                        if (!DBManager.Instance.GetColumnRebar(thisKey, ref thisRebar))
                        {
                            isSameColumn = false;
                            break;
                        }
                        if (!DBManager.Instance.GetColumnRebar(cmpKey, ref cmpRebar))
                        {
                            isSameColumn = false;
                            break;
                        }



                        // If either column is not square, rebar must be equal as stored; if both
                        // are square, EqualSquare receives both angles so the rotation of each
                        // column is taken into account.
                        if (!thisColumn.IsSquare() || !cmpColumn.IsSquare())
                        {
                            if (!thisRebar.Equals(cmpRebar))
                            {
                                isSameColumn = false;
                                break;
                            }
                        }
                        else
                        {
                            if (!thisRebar.EqualSquare(
                                cmpRebar,
                                thisColumn.Angle,
                                cmpColumn.Angle))
                            {
                                isSameColumn = false;
                                break;
                            }
                        }
                    }
                }
                // The break statements above leave only the key loop, so this one is needed to
                // stop checking the remaining floors.
                if (!isSameColumn)
                {
                    break;
                }
            }

            return isSameColumn;
        }

        /// <summary>
        /// 柱通芯インスタンスの柱配筋情報をこの柱通芯インスタンスにコピーする。
        /// </summary>
        /// <param name="colLine">
        /// 配筋情報をコピーする柱配筋が格納された柱通芯インスタンス。
        /// </param>
        public void CopyColumnRebarByColumnLine(ColumnLine colLine)
        {
            if (colLine == null)
            {
                return;
            }

            // 配筋情報以外の柱部材のデータが等しいことを判定する。
            if (!this.CompareEqual(colLine, true))
            {
                return;
            }

            // 柱通芯が指定した柱通芯のインスタンスと配筋情報のみ異なることを確認。

            Column thisColumn = null;
            Column cmpColumn = null;
            BarSection thisColsec = null;
            BarSection cmpColsec = null;
            ColumnRebar thisRebar = null;
            ColumnRebar cmpRebar = null;

            T_KeyList_Map thisColKeyMap = new T_KeyList_Map();
            GetFloorColumnKeys(this.ColumnKeyList, ref thisColKeyMap);
            T_KeyList_Map compColKeyMap = new T_KeyList_Map();
            GetFloorColumnKeys(colLine.ColumnKeyList, ref compColKeyMap);


            foreach (KeyValuePair<int, T_Key_List> pair in thisColKeyMap)
            {
                int floor = 0;
                T_Key_List thisColKeyes = pair.Value;
                T_Key_List cmpColKeyes = null;

                floor = pair.Key;
                // Floors without a key list on either side are skipped.
                if (thisColKeyes == null ||
                    !compColKeyMap.TryGetValue(pair.Key, out cmpColKeyes) ||
                    cmpColKeyes == null)
                {
                    continue;
                }

                for (int i = 0; i < thisColKeyes.Count; i++)
                {
                    int thisKey = thisColKeyes[i];
                    int cmpKey = cmpColKeyes[i];

                    // 柱インスタンスを取得。
                    DBManager.Instance.GetColumn(thisKey, ref thisColumn);
                    DBManager.Instance.GetColumn(cmpKey, ref cmpColumn);

                    DBManager.Instance.GetBarSection(thisColumn.SecID, ref thisColsec);
                    DBManager.Instance.GetBarSection(cmpColumn.SecID, ref cmpColsec);
                    if (!thisColsec.Equals(cmpColsec))
                    {
                        // ここに来たらバグです。
                        // CompareEqualメソッドで、断面が等しいことを確認しているので
                        // ここに来ることはありません。
                        return;
                    }

                    //配筋情報をないならば、スキップ
                    DBManager.Instance.GetColumnRebar(thisKey, ref thisRebar);
                    DBManager.Instance.GetColumnRebar(cmpKey, ref cmpRebar);

                    // 配筋情報をコピー。
                    if (!thisColsec.IsSquare() || !cmpColsec.IsSquare())
                    {
                        // Rebar is written only when this column has rebar and the other column
                        // has none or a different one; the new ColumnRebar is built from this
                        // rebar's SecBar and stored under the other column's key.
                        if (thisRebar != null && (cmpRebar == null || !thisRebar.Equals(cmpRebar)))
                        {
                            ColumnRebar newRebar = new ColumnRebar(thisRebar.SecBar);
                            DBManager.Instance.AddColumnRebar(cmpKey, newRebar);
                        }
                    }
                    else
                    {
                        if (thisRebar != null && (cmpRebar == null || !thisRebar.EqualSquare(cmpRebar,
                            thisColumn.Angle,
                            cmpColumn.Angle)))
                        {
                            ColumnRebar newRebar = new ColumnRebar(thisRebar.SecBar);
                            // An angle at or below 45 or at or above 135 falls in one orientation
                            // class, and an angle strictly between them falls in the other. For
                            // example, angles 0 and 90 give true and false, so B and H are
                            // swapped. Angles 30 and 150 both give true, so nothing is swapped.
                            bool isExchange = (thisColumn.Angle <= 45 || thisColumn.Angle >= 135) ? true : false;
                            bool isExchange2 = (cmpColumn.Angle <= 45 || cmpColumn.Angle >= 135) ? true : false;
                            if (isExchange != isExchange2)
                            {
                                newRebar.ChangeBH();
                            }
                            DBManager.Instance.AddColumnRebar(cmpKey, newRebar);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通芯の配筋情報以外のデータを判定します。
        /// </summary>
        /// <param name="colLine">対象の通芯</param>
        /// <returns>
        /// 配筋情報以外の柱通芯のデータが一致していればtrue。
        /// 異なっていればfalseを返す。
        /// </returns>
        public bool CompareEqualExceptRebar(ColumnLine colLine)
        {
            // Used to check that two lines differ at most in their rebar.
            return this.CompareEqual(colLine, true);
        }
        #endregion

        #region Helper

        /// <summary>
        /// コンクリート柱、分割柱キーリストから
        /// 階ごとにグループ化したキーリストを生成します。
        /// </summary>
        /// <param name="columnKeyList">キーリスト</param>
        /// <param name="floorColumnKeys">生成された階ごとにグループ化したキーリスト</param>
        private static void GetFloorColumnKeys(
            T_Key_List columnKeyList,
            ref T_KeyList_Map floorColumnKeys)
        {
            // The map is cleared first so that it holds only the keys of the given list.
            floorColumnKeys.Clear();
            int floor = 0;
            foreach (int key in columnKeyList)
            {
                // The floor comes from the key itself, and keys keep their list order within a
                // floor. For example, keys a, b and c with a and c on floor 3 and b on floor 4
                // give {3: [a, c], 4: [b]}.
                floor = Const.GetFloorFromUniqueID(key);
                if (floorColumnKeys.ContainsKey(floor))
                {
                    floorColumnKeys[floor].Add(key);
                }
                else
                {
                    T_Key_List lists = new T_Key_List();
                    lists.Add(key);
                    floorColumnKeys.Add(floor, lists);
                }
            }
        }
        #endregion

        #region from File
        /// <summary>
        /// 指定したバイナリリーダからクラス値を読み込みんで
        /// 柱通芯クラスを生成します。
        /// </summary>
        /// <param name="myBinaryReader">指定バイナリリーダ</param>
        /// <returns>生成した柱通芯クラス</returns>
        public static ColumnLine Read(BinaryReader myBinaryReader)
        {
            // The default constructor leaves an empty key list, which stays in place when the file
            // version is too old to hold keys.
            ColumnLine column = new ColumnLine();

            // 柱中央通り芯番号
            column.m_iNum = myBinaryReader.ReadInt32();
            // 柱中央通り芯名
            column.m_strName = myBinaryReader.ReadString();
            // 柱中央節点ID
            column.m_iNodeID = myBinaryReader.ReadInt32();
            // Only files at or above this version threshold contain the key list after the node
            // ID.
            if (MGDFile.INST.FileHeader.FileVersion >= 2006012600)
            {
                // 柱キー情報
                column.m_columnKeyList = T_Key_List.Read(myBinaryReader);
            }

            // The conversion runs whatever the version, including on the empty list from the
            // constructor.
            Const.ConvertEntityKeyList(ref column.m_columnKeyList);
            return column;
        }
        #endregion

        #region to File
        /// <summary>
        /// この柱通芯クラスの値をバイナリライタを使用して
        /// ファイルへ書き込む処理を行います。
        /// </summary>
        /// <param name="myBinaryWriter">
        /// 柱通芯クラスの値を書く込むファイルに関連付けられたバイナリライタ
        /// </param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            // 柱中央通り芯番号
            myBinaryWriter.Write(m_iNum);
            // 柱中央通り芯名
            myBinaryWriter.Write(m_strName);
            // 柱中央節点ID
            myBinaryWriter.Write(m_iNodeID);
            // 柱キー情報
            m_columnKeyList.Write(myBinaryWriter);
        }
        #endregion
    }
}
