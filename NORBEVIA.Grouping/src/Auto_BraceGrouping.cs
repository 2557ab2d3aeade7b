/*
 * Groups a model's braces automatically and finds floors whose brace layout differs from the floor
 * before. The public GroupingBrace reads every brace and its rebar into two maps and hands them to
 * the protected overload, which sorts the brace keys into groups. The public method then renames
 * each group's braces to one generated name and stores grouping records, all inside one database
 * transaction. The static GroupingMethod field is set by the public entry and read by the
 * protected overload, so that overload depends on being reached through the public one.
 * GetSimilarFloors walks the floors and calls CompareFloorBraces, which uses CompareSection on
 * each matched brace pair.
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
    public class Auto_BraceGrouping
    {
        /// <summary>
        /// Holds the method passed to the last GroupingBrace call; the protected overload reads it
        /// to decide whether rebar must match as well as section.
        /// </summary>
        private static GroupingMethod GroupingMethod;
        /// <summary>
        /// Created on the first read of INST and reused afterwards.
        /// </summary>
        private static Auto_BraceGrouping instance = null;


        public Auto_BraceGrouping()
        {
        }

        #region public static Auto_BraceGrouping INST

        /// <summary>
        /// The grouping entry points are static, but the floor comparison methods are instance
        /// methods reached through this accessor.
        /// </summary>
        public static Auto_BraceGrouping INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new Auto_BraceGrouping();
                }
                return instance;
            }
        }
        #endregion


        #region public static bool GroupingBrace(GroupingMethod Method)

        /// <summary>
        /// Returns false when the user declines to replace existing groups or when any step inside
        /// the transaction throws, and true otherwise, including when the model has no braces.
        /// </summary>
        public static bool GroupingBrace(GroupingMethod Method)
        {
            // Existing groups are replaced only after confirmation; answering No returns before
            // anything is read or written.
            if (DBManager.Instance.GetBraceGroupingInfoCount() > 0 && MessageBoxEx.Show(TC._K("BraceGroupAlreadyExists"), TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return false;
            }
            GroupingMethod = Method;

            T_Brace_Map mapBraces = new T_Brace_Map();
            T_BraceRebar_Map mapBraceRebars = new T_BraceRebar_Map();
            // The value returned here is a cursor: the loop runs while it is positive, and
            // GetBraceNextData advances it and fills nID and info.
            int nKey = DBManager.Instance.GetBraceStartPosition();
            Brace info = null;
            BraceRebar braceRebarInfo = null;
            BarSection sectionInfo = null;
            int nID = 0;
            while (nKey > 0)
            {
                DBManager.Instance.GetBraceNextData(ref nKey, ref nID, ref info);
                mapBraces.Add(nID, info);
                // When a brace has no stored rebar, a default BraceRebar built from its section's
                // shape is added, so every brace key has a rebar entry for the comparison.
                if (!DBManager.Instance.GetBraceRebar(nID, ref braceRebarInfo))
                {
                    DBManager.Instance.GetBarSection(info.SecID, ref sectionInfo);
                    braceRebarInfo = new BraceRebar(sectionInfo.Shape);
                }
                mapBraceRebars.Add(nID, braceRebarInfo);
            }

            GroupingUtil.InitGroupingNumberByPrefixName(2);

            DBManager.Instance.BeginTransaction("Grouping Brace Automatically");
            try
            {
                string gName;
                Brace newInfo;
                T_Key_List allKeys = new T_Key_List();
                // All existing grouping records are deleted before the new ones are built, inside
                // the transaction, so a rollback brings them back.
                DBManager.Instance.GetBraceGroupingInfoAllKeys(ref allKeys);
                DBManager.Instance.DelBraceGroupingInfo(allKeys);

                if (mapBraces.Count != 0)
                {
                    Hashtable groupResult = GroupingBrace(mapBraces, mapBraceRebars);
                    // Sorting the group keys makes generated names follow ascending order of each
                    // group's first brace key.
                    allKeys = GroupingUtil.SortedKeyList(groupResult);

                    foreach (int nGroupKey in allKeys)
                    {
                        GroupingInfo thisGroup = (GroupingInfo)groupResult[nGroupKey];

                        // The group key is the ID of the group's first brace; that brace and every
                        // delegated member are written back with the same generated name.
                        DBManager.Instance.GetBrace(nGroupKey, ref info);
                        gName = GroupingUtil.GetGroupingName(info.Kind);
                        newInfo = new Brace(info);
                        newInfo.Name = gName;
                        // A new Brace built from the one just read, with only Name replaced, is
                        // stored under the same key.
                        DBManager.Instance.AddBrace(nGroupKey, newInfo);

                        foreach (int nMemKey in thisGroup.DelegatedIDs)
                        {
                            DBManager.Instance.GetBrace(nMemKey, ref info);
                            newInfo = new Brace(info);
                            newInfo.Name = gName;
                            DBManager.Instance.AddBrace(nMemKey, newInfo);
                        }

                        BraceGroupingInfo groupInfo = new BraceGroupingInfo(thisGroup.DelegatedIDs);
                        DBManager.Instance.AddBraceGroupingInfo(nGroupKey, groupInfo);
                    }
                }

                DBManager.Instance.CommitTransaction();
                // The maps are cleared only on the success path.
                mapBraces.Clear();
                mapBraceRebars.Clear();
            }
            catch
            {
                // Any exception undoes both the deletion of old groups and all renames.
                DBManager.Instance.RollbackTransaction();
                return false;
            }

            return true;
        }
        #endregion

        #region protected static Hashtable GroupingBrace

        /// <summary>
        /// Sorts the braces into groups in one greedy pass over the keys in ascending order. Each
        /// key not yet taken starts a group and pulls in every later free key whose section, and
        /// under SEC_REBAR also rebar, equals its own. For example, with keys 3, 5 and 8 where 3
        /// and 8 share a section, the result is 3 with {3, 8} and 5 with {5}, and 8 is skipped.
        /// Candidates are compared only with the group's first brace.
        /// </summary>
        protected static Hashtable GroupingBrace(T_Brace_Map mapBraces, T_BraceRebar_Map mapBraceRebars)
        {
            if (mapBraces.Count < 0)
            {
                return null;
            }

            T_Key_List allBraceKeys = GroupingUtil.SortedKeyList(mapBraces);

            BarSection curSection = null;
            BarSection compSection = null;
            Brace curBrace = null;
            BraceRebar curBraceRebar = null;
            BraceRebar compBraceRebar = null;
            Hashtable retResult = new Hashtable();
            Brace compBrace = null;
            int nID = 0;

            // tmpGroupList records every key already placed in some group; unionGroupList holds
            // the members of the group being built and is cleared for each new group.
            T_Key_List tmpGroupList = new T_Key_List();
            T_Key_List unionGroupList = new T_Key_List();

            for (int i = 0; i < allBraceKeys.Count; i++)
            {
                nID = allBraceKeys[i];
                #region Key Iteration

                if (!tmpGroupList.Contains(nID))
                {
                    unionGroupList.Clear();
                    tmpGroupList.Add(nID);
                    unionGroupList.Add(nID);

                    curBrace = mapBraces[nID];
                    curBraceRebar = mapBraceRebars[nID];

                    for (int j = i + 1; j < allBraceKeys.Count; j++)
                    {
                        int jID = allBraceKeys[j];
                        #region Key Iteration

                        if (!tmpGroupList.Contains(jID))
                        {
                            compBrace = mapBraces[jID];

                            // Both sections are read again for every pair, and if either lookup
                            // fails the pair is not grouped.
                            if (DBManager.Instance.GetBarSection(compBrace.SecID, ref compSection) && DBManager.Instance.GetBarSection(curBrace.SecID, ref curSection) && compSection.Equals(curSection))
                            {
                                if (GroupingMethod == GroupingMethod.SEC_REBAR)
                                {
                                    compBraceRebar = mapBraceRebars[jID];

                                    // Under SEC_REBAR a missing or different rebar leaves jID free
                                    // for a later group; continue moves on to the next candidate.
                                    if (compBraceRebar == null || !compBraceRebar.Equals(curBraceRebar))
                                    {
                                        continue;
                                    }
                                }

                                tmpGroupList.Add(jID);
                                unionGroupList.Add(jID);
                            }
                        }

                        #endregion
                    }

                    // Every key that is still free starts a group, so a brace that matches nothing
                    // forms a group of one.
                    GroupingInfo groupInfo = new GroupingInfo(nID, unionGroupList);
                    retResult.Add(nID, groupInfo);
                }

                #endregion
            }

            return retResult;
        }
        #endregion

        #region public T_Key_List GetSimilarFloors()

        /// <summary>
        /// Lists floor keys in the order GetFloorAllKeys returns them, keeping the first floor and
        /// each floor that differs from the most recently kept one. For floors A, B, C and D where
        /// B matches A, C differs and D matches C, the result is [A, C].
        /// </summary>
        public T_Key_List GetSimilarFloors()
        {
            T_Key_List retResult = new T_Key_List();
            T_Key_List allKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref allKeys);
            if (allKeys.Count == 0)
            {
                return retResult;
            }

            retResult.Add(allKeys[0]);

            if (allKeys.Count == 1)
            {
                return retResult;
            }

            int nBaseFloorKey = allKeys[0];
            for (int i = 1; i < allKeys.Count; i++)
            {
                int nCompFloorKey = allKeys[i];
                if (!CompareFloorBraces(nBaseFloorKey, nCompFloorKey))
                {
                    retResult.Add(nCompFloorKey);
                    // Moving the base means later floors are compared with the latest distinct
                    // floor, not with the first floor.
                    nBaseFloorKey = nCompFloorKey;
                }
            }


            return retResult;
        }
        #endregion

        #region private bool CompareFloorBraces(int curFloorKey, int compFloorKey)

        /// <summary>
        /// Returns true only if both floors load, the first has braces, their counts are equal, and
        /// each loadable brace on the second floor finds a brace on the first with the same
        /// node-pair key, Kind and equal section.
        /// </summary>
        private bool CompareFloorBraces(int curFloorKey, int compFloorKey)
        {
            bool bRet = true;
            Floor curFloorInfo = null;
            Floor compFloorInfo = null;

            if (!DBManager.Instance.GetFloor(curFloorKey, ref curFloorInfo))
            {
                return false;
            }

            if (!DBManager.Instance.GetFloor(compFloorKey, ref compFloorInfo))
            {
                return false;
            }

            // A floor with no braces is never treated as similar, even to another empty floor.
            if (curFloorInfo.BraceKeys.Count == 0 || curFloorInfo.BraceKeys.Count != compFloorInfo.BraceKeys.Count)
            {
                return false;
            }

            string strKey = string.Empty;
            Brace curBeam = null, compBeam = null;
            Dictionary<string, int> dicBeams = new Dictionary<string, int>();
            foreach (int curBraceKey in curFloorInfo.BraceKeys)
            {
                if (DBManager.Instance.GetBrace(curBraceKey, ref curBeam))
                {
                    // The key puts the node with the higher Z first, so a brace from node 10 at Z
                    // 3 to node 20 at Z 0 gives "10/20" in either direction; when the Z values are
                    // equal, the right node comes first.
                    if (curBeam.NodeLZ > curBeam.NodeRZ)
                    {
                        strKey = string.Format("{0}/{1}", curBeam.NodeIDL, curBeam.NodeIDR);
                    }
                    else
                    {
                        strKey = string.Format("{0}/{1}", curBeam.NodeIDR, curBeam.NodeIDL);
                    }
                    // Dictionary.Add throws if two braces on the floor produce the same node-pair
                    // key.
                    dicBeams.Add(strKey, curBraceKey);
                }
            }

            foreach (int compBeamKey in compFloorInfo.BraceKeys)
            {
                // Braces on the compared floor that fail to load are skipped rather than counted
                // as mismatches.
                if (DBManager.Instance.GetBrace(compBeamKey, ref compBeam))
                {
                    if (compBeam.NodeLZ > compBeam.NodeRZ)
                    {
                        strKey = string.Format("{0}/{1}", compBeam.NodeIDL, compBeam.NodeIDR);
                    }
                    else
                    {
                        strKey = string.Format("{0}/{1}", compBeam.NodeIDR, compBeam.NodeIDL);
                    }
                    if (!dicBeams.ContainsKey(strKey))
                    {
                        bRet = false;
                        break;
                    }
                    // curBeam is reused to hold the first-floor brace matched by the key.
                    DBManager.Instance.GetBrace(dicBeams[strKey], ref curBeam);
                    if (curBeam.Kind != compBeam.Kind)
                    {
                        bRet = false;
                        break;
                    }
                    if (!CompareSection(curBeam.SecID, compBeam.SecID))
                    {
                        bRet = false;
                        break;
                    }
                }
            }

            return bRet;
        }
        #endregion

        #region bool CompareSection(int curSectId, int compSectId)

        /// <summary>
        /// Returns false if either section cannot be loaded; otherwise the result of
        /// BarSection.Equals decides.
        /// </summary>
        private bool CompareSection(int curSectId, int compSectId)
        {
            BarSection curInfo = null;
            BarSection compInfo = null;

            if (!DBManager.Instance.GetBarSection(curSectId, ref curInfo))
            {
                return false;
            }
            if (!DBManager.Instance.GetBarSection(compSectId, ref compInfo))
            {
                return false;
            }

            return curInfo.Equals(compInfo);
        }
        #endregion
    }
}
