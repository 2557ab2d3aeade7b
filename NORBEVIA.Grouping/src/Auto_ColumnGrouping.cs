/*
 * Reads every column once into three in-memory maps (column data, rebar, and per-node lines of
 * floor to column ID), then, inside one database transaction, deletes all existing column grouping
 * records, groups the lines and writes the new names and grouping records. The grouping method is
 * kept in a static field: the public GroupingColumn sets it before comparing, and CompareLine
 * reads it, so the two must run in that order. An exception anywhere in the transaction rolls it
 * back and the method returns false. Declining the overwrite prompt also returns false, with
 * nothing changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Grouping
{
    /// <summary>
    /// Groups column lines: the columns standing on one plan node over the storeys. Two lines join
    /// one group when they cover the same storeys and, storey by storey, their columns have the
    /// same kind and section (and, for SEC_REBAR, the same rebar). Every column of a group gets
    /// the group's name; ColumnGroupingInfo is keyed by the lowest node ID and lists the node IDs,
    /// as the importer stores it.
    /// </summary>
    public class Auto_ColumnGrouping
    {
        /// <summary>
        /// Set by the public GroupingColumn on each run and read by CompareLine; it keeps the last
        /// method used between calls.
        /// </summary>
        private static GroupingMethod GroupingMethod;
        private static Auto_ColumnGrouping instance = null;

        public Auto_ColumnGrouping()
        {
        }

        public static Auto_ColumnGrouping INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new Auto_ColumnGrouping();
                }
                return instance;
            }
        }

        public static bool GroupingColumn(GroupingMethod Method)
        {
            // The prompt appears only when grouping records already exist, because the && stops at
            // a count of zero; answering No leaves the database untouched.
            if (DBManager.Instance.GetColumnGroupingInfoCount() > 0 && MessageBoxEx.Show(TC._K("ColumnGroupAlreadyExists"), TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return false;
            }
            GroupingMethod = Method;

            // node ID -> (floor -> column ID)
            Hashtable mapLines = new Hashtable();
            T_Column_Map mapColumns = new T_Column_Map();
            T_ColumnRebar_Map mapColumnRebars = new T_ColumnRebar_Map();
            // GetColumnNextData advances nKey itself, so the loop runs until the database reports
            // a position of zero or less.
            int nKey = DBManager.Instance.GetColumnStartPosition();
            Column info = null;
            ColumnRebar rebarInfo = null;
            BarSection sectionInfo = null;
            int nID = 0;
            while (nKey > 0)
            {
                DBManager.Instance.GetColumnNextData(ref nKey, ref nID, ref info);
                mapColumns.Add(nID, info);
                // A column with no stored rebar gets a default ColumnRebar built from its section
                // shape, so every column ID has an entry in mapColumnRebars for CompareLine's
                // SEC_REBAR test.
                if (!DBManager.Instance.GetColumnRebar(nID, ref rebarInfo))
                {
                    DBManager.Instance.GetBarSection(info.SecID, ref sectionInfo);
                    rebarInfo = new ColumnRebar(sectionInfo.Shape);
                }
                mapColumnRebars.Add(nID, rebarInfo);

                // One SortedDictionary per node, keyed by floor; a second column on the same node
                // and floor replaces the first one's ID in it.
                if (!mapLines.ContainsKey(info.NodeID))
                {
                    mapLines.Add(info.NodeID, new SortedDictionary<int, int>());
                }
                ((SortedDictionary<int, int>)mapLines[info.NodeID])[Const.GetFloorFromUniqueID(nID)] = nID;
            }

            // Runs before the transaction and before any GroupingUtil.GetGroupingName call in the
            // loop below.
            GroupingUtil.InitGroupingNumberByPrefixName(1);

            // Deleting the old records, renaming the columns and adding the new records all share
            // this transaction, so a failure leaves neither old nor new groups half written.
            DBManager.Instance.BeginTransaction("Grouping Column Automatically");
            try
            {
                string gName;
                Column newInfo;
                T_Key_List allKeys = new T_Key_List();
                DBManager.Instance.GetColumnGroupingInfoAllKeys(ref allKeys);
                // Old records are deleted even when no columns exist, so an empty model commits
                // with no grouping records.
                DBManager.Instance.DelColumnGroupingInfo(allKeys);

                if (mapLines.Count != 0)
                {
                    Hashtable groupResult = GroupingColumn(mapLines, mapColumns, mapColumnRebars);
                    // Groups are named in ascending leader-node order.
                    allKeys = GroupingUtil.SortedKeyList(groupResult);

                    foreach (int nGroupKey in allKeys)
                    {
                        GroupingInfo thisGroup = (GroupingInfo)groupResult[nGroupKey];
                        SortedDictionary<int, int> groupLine = (SortedDictionary<int, int>)mapLines[nGroupKey];

                        // The name comes from the kind of the lowest storey's column of the line.
                        foreach (int nColKey in groupLine.Values)
                        {
                            // SortedDictionary enumerates in ascending floor key, so the first
                            // value is the column of the lowest floor on the leader's line.
                            info = mapColumns[nColKey];
                            break;
                        }
                        gName = GroupingUtil.GetGroupingName(info.Kind);

                        foreach (int nNodeKey in thisGroup.DelegatedIDs)
                        {
                            foreach (int nColKey in ((SortedDictionary<int, int>)mapLines[nNodeKey]).Values)
                            {
                                // Each column is re-read from the database and copied, and only
                                // the copy's Name is changed before it is stored back under the
                                // same key.
                                DBManager.Instance.GetColumn(nColKey, ref info);
                                newInfo = new Column(info);
                                newInfo.Name = gName;
                                DBManager.Instance.AddColumn(nColKey, newInfo);
                            }
                        }

                        ColumnGroupingInfo groupInfo = new ColumnGroupingInfo(thisGroup.DelegatedIDs);
                        DBManager.Instance.AddColumnGroupingInfo(nGroupKey, groupInfo);
                    }
                }

                DBManager.Instance.CommitTransaction();
                // Cleared only after a successful commit; on rollback the maps are just left for
                // collection.
                mapColumns.Clear();
                mapColumnRebars.Clear();
            }
            catch
            {
                DBManager.Instance.RollbackTransaction();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lines are walked in ascending node order; the first unclaimed line leads a group and
        /// claims every later unclaimed line equal to it storey by storey.
        /// </summary>
        protected static Hashtable GroupingColumn(Hashtable mapLines, T_Column_Map mapColumns, T_ColumnRebar_Map mapColumnRebars)
        {
            // Ascending node order decides which line leads each group.
            T_Key_List allNodeKeys = GroupingUtil.SortedKeyList(mapLines);
            Hashtable retResult = new Hashtable();
            T_Key_List tmpGroupList = new T_Key_List();
            T_Key_List unionGroupList = new T_Key_List();

            for (int i = 0; i < allNodeKeys.Count; i++)
            {
                int nID = allNodeKeys[i];
                // A line claimed by an earlier leader is never a leader or a member again.
                if (tmpGroupList.Contains(nID))
                {
                    continue;
                }
                unionGroupList.Clear();
                tmpGroupList.Add(nID);
                unionGroupList.Add(nID);
                SortedDictionary<int, int> curLine = (SortedDictionary<int, int>)mapLines[nID];

                // Candidates are compared only with the leader, never with other members. With
                // nodes 3, 5 and 8, where 5 matches 3 and 8 matches 5 but not 3, the result is {3,
                // 5} and {8}.
                for (int j = i + 1; j < allNodeKeys.Count; j++)
                {
                    int jID = allNodeKeys[j];
                    if (!tmpGroupList.Contains(jID) && CompareLine(curLine, (SortedDictionary<int, int>)mapLines[jID], mapColumns, mapColumnRebars))
                    {
                        tmpGroupList.Add(jID);
                        unionGroupList.Add(jID);
                    }
                }

                // The result is keyed by the leader node, which is also the key of its line in
                // mapLines.
                retResult.Add(nID, new GroupingInfo(nID, unionGroupList));
            }

            return retResult;
        }

        private static bool CompareLine(SortedDictionary<int, int> curLine, SortedDictionary<int, int> compLine, T_Column_Map mapColumns, T_ColumnRebar_Map mapColumnRebars)
        {
            // Equal counts plus every floor of curLine being found in compLine mean both lines
            // cover exactly the same floors.
            if (curLine.Count != compLine.Count)
            {
                return false;
            }

            BarSection curSection = null;
            BarSection compSection = null;
            foreach (KeyValuePair<int, int> floorColumn in curLine)
            {
                int compKey;
                if (!compLine.TryGetValue(floorColumn.Key, out compKey))
                {
                    return false;
                }
                Column curColumn = mapColumns[floorColumn.Value];
                Column compColumn = mapColumns[compKey];
                if (curColumn.Kind != compColumn.Kind)
                {
                    return false;
                }
                // If either section cannot be read, the lines count as different; sections are
                // compared by BarSection.Equals, not by ID.
                if (!(DBManager.Instance.GetBarSection(curColumn.SecID, ref curSection) && DBManager.Instance.GetBarSection(compColumn.SecID, ref compSection) && curSection.Equals(compSection)))
                {
                    return false;
                }
                // Under any other method, kind and section alone decide. Two lines with equal
                // sections but different corner bars group together unless the method is
                // SEC_REBAR.
                if (GroupingMethod == GroupingMethod.SEC_REBAR && !mapColumnRebars[compKey].Equals(mapColumnRebars[floorColumn.Value]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
