/*
 * Groups the columns of all floors into column lines, one line per run of columns stacked node to
 * node. Floors are walked with the database cursor. Each column joins either a line reached
 * through a local map from the top node of the last column seen, or a line already stored under
 * its own node ID; otherwise a new numbered line is created and stored.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

namespace DataConverter.After
{
    /// <summary>
    /// Option 설정에 따라 외부법으로 변환이 필요한 경우 사용한다..
    /// </summary>
    public class GenerateColumnLine
    {
        public GenerateColumnLine()
        {
            
        }

        #region method for GenerateColumnLine
        /// <summary>
        /// Chaining depends on visit order: a column joins an earlier column's line through the map
        /// only if that column was visited first and its TopNodeID equals this column's NodeID.
        /// </summary>
        public static void Execute()
        {
            // node ID, ColumnLine
            Dictionary<int, ColumnLine> columnLineMap = new Dictionary<int, ColumnLine>();
            Floor curFloor = null;
            ColumnLine columnLine = null;
            int tmpFlrKey = 0;
            // The cursor is passed by ref to GetFloorNextData inside the loop, and iteration stops
            // once it is no longer positive.
            int curPosition = DBManager.Instance.GetFloorStartPosition();
            Column tmpColumn = null;
            // Counts only newly created lines; it gives both Num and the fallback name, so the
            // first created line is number 1.
            int lineKey = 0;
            while (curPosition > 0)
            {
                DBManager.Instance.GetFloorNextData(ref curPosition, ref tmpFlrKey, ref curFloor);
                foreach (int colKey in curFloor.ColumnKeys)
                {
                    DBManager.Instance.GetColumn(colKey, ref tmpColumn);

                    if (!columnLineMap.ContainsKey(tmpColumn.NodeID))
                    {
                        if (DBManager.Instance.ExistColumnLine(tmpColumn.NodeID))
                        {
                            DBManager.Instance.GetColumnLine(tmpColumn.NodeID,ref columnLine);
                            columnLine.ColumnKeyList.Add(colKey);
                        }
                        else
                        {
                            ++lineKey;
                            columnLine = new ColumnLine();
                            columnLine.NodeID = tmpColumn.NodeID;
                            columnLine.Num = lineKey;
                            // A column imported member by member has no name yet: the line is then
                            // named as the columns are grouped, by the column prefix and its number.
                            columnLine.Name = tmpColumn.Name.Length > 0 ? tmpColumn.Name
                                : ParaManager.Instance.EntityPrefixName.Column + lineKey;
                            columnLine.ColumnKeyList.Add(colKey);
                            DBManager.Instance.AddColumnLine(tmpColumn.NodeID,columnLine);
                        }
                        // If another column already registered this top node, the first mapping is
                        // kept.
                        if (!columnLineMap.ContainsKey(tmpColumn.TopNodeID))
                        {
                            columnLineMap.Add(tmpColumn.TopNodeID, columnLine);
                        }
                    }
                    else
                    {
                        columnLine = columnLineMap[tmpColumn.NodeID];
                        columnLine.ColumnKeyList.Add(colKey);
                        // The entry is consumed so that the next column up is found through this
                        // column's TopNodeID instead.
                        columnLineMap.Remove(tmpColumn.NodeID);
                        if (!columnLineMap.ContainsKey(tmpColumn.TopNodeID))
                        {
                            columnLineMap.Add(tmpColumn.TopNodeID, columnLine);
                        }
                    }
                }
            }
        }
        #endregion // method for GenerateColumnLine

    }
}
