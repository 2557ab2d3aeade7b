/*
 * Builds wall groups for the structural model and stores them through DBManager. GroupingWall asks
 * before replacing existing groups and then picks one of two strategies. Both strategies load
 * every wall and its rebar, delete all existing wall grouping info, compute groups keyed by a
 * representative wall ID, and give every member a shared generated name, all inside one
 * transaction that is rolled back on any exception. The Japan-style strategy compares walls
 * pairwise by thickness, and by rebar too when asked; the Taiwan-style strategy starts from wall
 * lines, splits lines with several walls on one floor, then merges groups whose walls match floor
 * by floor. A separate instance method, GetSimilarFloors, finds floors whose wall layout differs
 * from the previous distinct floor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using System.Windows.Forms;


namespace NORBEVIA.Grouping
{
    public class Auto_WallGrouping
    {
        /// <summary>
        /// Shared by the static methods: each public grouping entry stores its argument here, and
        /// the Japan-style comparison reads it to decide whether rebar must match as well as
        /// thickness, so the entry must set it before the Hashtable overload runs.
        /// </summary>
        private static GroupingMethod GroupingMethod;

        public Auto_WallGrouping()
        {
        }

        private static Auto_WallGrouping instance;
        /// <summary>
        /// Lazily created single instance; the grouping methods are static, so it is needed only
        /// for GetSimilarFloors and the floor comparison helpers, which are instance methods.
        /// </summary>
        public static Auto_WallGrouping INST
        {
            get
            {
                if (instance == null)
                    instance = new Auto_WallGrouping();
                return instance;
            }
        }

        /// <summary>
        /// Asks before replacing existing wall groups; answering No leaves them untouched. A
        /// WallGroupingMethod of 1 groups along wall lines, and any other value groups by thickness
        /// and rebar. Either path reports false when its grouping is rolled back.
        /// </summary>
        public static Boolean GroupingWall(GroupingMethod Method)
        {
            // The confirmation appears only when at least one grouping record exists; with none,
            // grouping proceeds without asking.
            if (DBManager.Instance.GetWallGroupingInfoCount() > 0)
            {
                if (MessageBoxEx.Show(TC._K("WallGroupAlreadyExists"), TC._K("WARNING"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return false;
            }

            // Only the value 1 selects the wall-line strategy; 0, 2 or any other value falls
            // through to the pairwise thickness/rebar strategy.
            int wallGroupingMethod = ParaManager.Instance.WallCode.WallGroupingMethod;
            if (wallGroupingMethod == 1)
            {
                return GroupingWall_TaiwanStyle(Method);
            }
            else
            {
                return GroupingWall_JapanStyle(Method);
            }
        }

        public static Boolean GroupingWall_JapanStyle(GroupingMethod Method)
        {
            // Must be stored before the Hashtable overload is called, because that overload reads
            // the static field rather than taking the method as an argument.
            GroupingMethod = Method;

            // Load Wall, WallRebar
            T_Wall_Map mapWalls = new T_Wall_Map();
            T_WallRebar_Map mapWallRebars = new T_WallRebar_Map();

            // Cursor-style walk: GetWallStartPosition yields a cursor, GetWallNextData fills the
            // ID and wall and advances the cursor through the ref argument, and the loop ends once
            // the cursor is no longer positive.
            int iWallKey = DBManager.Instance.GetWallStartPosition();
            Wall wall = null;
            WallRebar wallRebar = null;
            int nUniqueID = 0;
            while (iWallKey > 0)
            {
                DBManager.Instance.GetWallNextData(
                    ref iWallKey,
                    ref nUniqueID,
                    ref wall);

                mapWalls.Add(nUniqueID, wall);

                // Walls with no stored rebar get a default WallRebar, so mapWallRebars has an
                // entry for every wall ID and the pairwise comparison can look up any wall's rebar
                // by its ID.
                if (!DBManager.Instance.GetWallRebar(nUniqueID, ref wallRebar))
                    wallRebar = new WallRebar();
                mapWallRebars.Add(nUniqueID, wallRebar);
            }

            // Prepares the numbering that GetGroupingName draws on below; it runs once per call,
            // before any group is named.
            GroupingUtil.InitGroupingNumberByPrefixName(EntityKind.WALL);
            // Deletion, new grouping records and renaming all happen in this one transaction; an
            // exception anywhere rolls everything back, leaving the previous groups in place, and
            // the method reports false.
            DBManager.Instance.BeginTransaction("Grouping Wall Automatically");
            try
            {
                string groupName = string.Empty;
                Wall tempWall;
                GroupingInfo group;

                Hashtable groupings;
                WallGroupingInfo info;

                T_Key_List deletedKeys = new T_Key_List();

                // remove the wall groups
                DBManager.Instance.GetWallGroupingInfoAllKeys(ref deletedKeys);
                // Existing groups are removed even when the model has no walls, so committing with
                // an empty wall map leaves no groups at all.
                DBManager.Instance.DelWallGroupingInfo(deletedKeys);

                // make walls into the wall group
                if (mapWalls.Count != 0)
                {
                    // The result maps each representative wall ID to a GroupingInfo whose
                    // DelegatedIDs list the group's members.
                    groupings = GroupingWall_JapanStyle(mapWalls, mapWallRebars);
                    // Sorting the keys makes group names get handed out in ascending
                    // representative-ID order, so repeated runs on the same model name groups the
                    // same way.
                    T_Key_List keys = GroupingUtil.SortedKeyList(groupings);

                    // assign new name to the member of the wall group
                    for (int nKeyIndex = 0; nKeyIndex < keys.Count; ++nKeyIndex)
                    {
                        group = (GroupingInfo)groupings[keys[nKeyIndex]];
                        // The grouping record is stored under the representative's ID and carries
                        // the member IDs.
                        info = new WallGroupingInfo(group.DelegatedIDs);
                        DBManager.Instance.AddWallGroupingInfo(keys[nKeyIndex], info);

                        DBManager.Instance.GetWall(keys[nKeyIndex], ref wall);
                        groupName = GroupingUtil.GetGroupingName(wall.Kind);
                        // A copy is renamed and written back under the same key rather than
                        // changing the loaded wall in place.
                        tempWall = new Wall(wall);
                        tempWall.Name = groupName;
                        DBManager.Instance.AddWall(keys[nKeyIndex], tempWall);

                        foreach (int delegatedID in info.DelegatedIDs)
                        {
                            DBManager.Instance.GetWall(delegatedID, ref wall);
                            tempWall = new Wall(wall);
                            tempWall.Name = groupName;
                            DBManager.Instance.AddWall(delegatedID, tempWall);
                            // The group name also goes to every wall element listed by the member
                            // wall, so elements and walls stay named alike.
                            ModifyWallEleName(tempWall);
                        }
                    }
                }

                // Commit comes only after every group has been written; the maps are cleared only
                // on this successful path.
                DBManager.Instance.CommitTransaction();
                mapWalls.Clear();
                mapWallRebars.Clear();
            }
            catch
            {
                DBManager.Instance.RollbackTransaction();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same load, delete, group and rename sequence as the Japan-style entry; only the grouping
        /// call differs.
        /// </summary>
        public static Boolean GroupingWall_TaiwanStyle(GroupingMethod Method)
        {
            GroupingMethod = Method;

            // Load Wall, WallRebar
            T_Wall_Map mapWalls = new T_Wall_Map();
            T_WallRebar_Map mapWallRebars = new T_WallRebar_Map();

            int iWallKey = DBManager.Instance.GetWallStartPosition();
            Wall wall = null;
            WallRebar wallRebar = null;
            int nUniqueID = 0;
            while (iWallKey > 0)
            {
                DBManager.Instance.GetWallNextData(
                    ref iWallKey,
                    ref nUniqueID,
                    ref wall);

                mapWalls.Add(nUniqueID, wall);

                if (!DBManager.Instance.GetWallRebar(nUniqueID, ref wallRebar))
                    wallRebar = new WallRebar();
                mapWallRebars.Add(nUniqueID, wallRebar);
            }

            GroupingUtil.InitGroupingNumberByPrefixName(EntityKind.WALL);
            DBManager.Instance.BeginTransaction("Grouping Wall Automatically");
            try
            {
                string groupName = string.Empty;
                Wall tempWall;
                GroupingInfo group;

                Hashtable groupings;
                WallGroupingInfo info;

                T_Key_List deletedKeys = new T_Key_List();

                // remove the wall groups
                DBManager.Instance.GetWallGroupingInfoAllKeys(ref deletedKeys);
                DBManager.Instance.DelWallGroupingInfo(deletedKeys);

                // make walls into the wall group
                if (mapWalls.Count != 0)
                {
                    // The result is keyed by the first member ID of each wall-line group rather
                    // than by a scanned leader.
                    groupings = GroupingWall_TaiwanStyle(mapWalls, mapWallRebars);
                    T_Key_List keys = GroupingUtil.SortedKeyList(groupings);

                    // assign new name to the member of the wall group
                    for (int nKeyIndex = 0; nKeyIndex < keys.Count; ++nKeyIndex)
                    {
                        group = (GroupingInfo)groupings[keys[nKeyIndex]];
                        info = new WallGroupingInfo(group.DelegatedIDs);
                        DBManager.Instance.AddWallGroupingInfo(keys[nKeyIndex], info);

                        DBManager.Instance.GetWall(keys[nKeyIndex], ref wall);
                        groupName = GroupingUtil.GetGroupingName(wall.Kind);
                        tempWall = new Wall(wall);
                        tempWall.Name = groupName;
                        DBManager.Instance.AddWall(keys[nKeyIndex], tempWall);

                        foreach (int delegatedID in info.DelegatedIDs)
                        {
                            DBManager.Instance.GetWall(delegatedID, ref wall);
                            tempWall = new Wall(wall);
                            tempWall.Name = groupName;
                            DBManager.Instance.AddWall(delegatedID, tempWall);
                            ModifyWallEleName(tempWall);
                        }
                    }
                }

                DBManager.Instance.CommitTransaction();
                mapWalls.Clear();
                mapWallRebars.Clear();
            }
            catch (Exception)
            {
                DBManager.Instance.RollbackTransaction();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies each element that the wall lists and that can be loaded, sets its name to the
        /// wall's current name, and writes it back under the same ID; IDs that fail to load are
        /// skipped.
        /// </summary>
        private static void ModifyWallEleName(Wall wall)
        {
            WallEle wallEle = null;
            WallEle chgWallEle = null;
            foreach (int Id in wall.WallEleIDs)
            {
                if (DBManager.Instance.GetWallEle(Id, ref wallEle))
                {
                    chgWallEle = new WallEle(wallEle);
                    chgWallEle.Name = wall.Name;
                    DBManager.Instance.AddWallEle(Id, chgWallEle);
                }
            }
        }

        #region about Japan noraml adjust
        /// <summary>
        /// Greedy clustering over ascending wall IDs: each wall not yet taken leads a new group,
        /// and every later untaken wall with equal thickness (and, under SEC_REBAR, equal rebar)
        /// joins it. A taken wall is never reconsidered, so it belongs to the lowest-ID leader it
        /// matches. Example: IDs 1, 2, 3 with thicknesses 200, 300, 200 give {1: [1, 3]} and {2:
        /// [2]}. Single walls still form groups of one.
        /// </summary>
        protected static Hashtable GroupingWall_JapanStyle(T_Wall_Map mapWalls, T_WallRebar_Map mapWallRebars)
        {
            if (mapWalls.Count < 0)
            {
                return null;
            }
            T_Key_List wallKeys = GroupingUtil.SortedKeyList(mapWalls);

            Wall firstWall = null;
            WallRebar firstWallRebar = null;
            WallRebar nextWallRebar = null;
            Hashtable groupings = new Hashtable();

            Wall nextWall = null;
            int nCurID = 0;
            int nNextID = 0;

            T_Key_List alreadyMadeKeys = new T_Key_List();
            T_Key_List GrpingkKeys = new T_Key_List();

            Thickness firstThickness = null;
            Thickness nextThickness = null;

            for (int nCurKeyIndex = 0; nCurKeyIndex < wallKeys.Count; ++nCurKeyIndex)
            {
                nCurID = wallKeys[nCurKeyIndex];
                if (!alreadyMadeKeys.Contains(nCurID))
                {
                    // The key list is cleared and restarted with the leader, so each group's list
                    // begins with its representative.
                    GrpingkKeys.Clear();
                    alreadyMadeKeys.Add(nCurID);
                    GrpingkKeys.Add(nCurID);
                    firstWall = mapWalls[nCurID];
                    firstWallRebar = mapWallRebars[nCurID];

                    for (int nNextKeyIndex = nCurKeyIndex + 1; nNextKeyIndex < wallKeys.Count; ++nNextKeyIndex)
                    {
                        nNextID = wallKeys[nNextKeyIndex];
                        if (!alreadyMadeKeys.Contains(nNextID))
                        {
                            nextWall = mapWalls[nNextID];
                            nextWallRebar = mapWallRebars[nNextID];
                            // If either thickness cannot be loaded, the candidate is left untaken
                            // and can still lead or join a later group.
                            if (DBManager.Instance.GetThickness(nextWall.SecID, ref firstThickness) &&
                                DBManager.Instance.GetThickness(firstWall.SecID, ref nextThickness))
                            {
                                // Uses Thickness.Equals, whereas the Taiwan-style path compares
                                // Thickness.Data within the IsZero tolerance.
                                if (firstThickness.Equals(nextThickness))
                                {
                                    if (GroupingMethod == GroupingMethod.SEC_REBAR)
                                    {
                                        // A rebar mismatch skips the candidate without marking it
                                        // taken, so a later leader may still collect it.
                                        if (!nextWallRebar.Equals(firstWallRebar))
                                            continue;
                                    }

                                    alreadyMadeKeys.Add(nNextID);
                                    GrpingkKeys.Add(nNextID);
                                }
                            }
                        }
                    }

                    GroupingInfo info = new GroupingInfo(nCurID, GrpingkKeys);
                    groupings.Add(nCurID, info);
                }
            }
            return groupings;
        }
        #endregion

        #region about Taiwan noraml adjust
        /// <summary>
        /// Builds groups from wall lines and merges them only when at least one group was built;
        /// otherwise the list is empty and an empty table is returned. Each group is keyed by its
        /// first member ID, and Hashtable.Add throws if two groups share that ID, which makes the
        /// caller roll back.
        /// </summary>
        protected static Hashtable GroupingWall_TaiwanStyle(T_Wall_Map mapWalls, T_WallRebar_Map mapWallRebars)
        {
            if (mapWalls.Count < 0)
            {
                return null;
            }

            Hashtable groupings = new Hashtable();

            List<GroupingInfo> lsWallGroups;
            if (MakeWallGroupsFromWallLines(out lsWallGroups))
                MergeWallGroups(ref lsWallGroups);

            foreach (GroupingInfo lsWallGroup in lsWallGroups)
            {
                groupings.Add(lsWallGroup.DelegatedIDs[0], lsWallGroup);
            }

            return groupings;
        }

        /// <summary>
        /// make the wall group using the wall line
        /// </summary>
        /// <param name="wallGroups"></param>
        /// <returns></returns>
        protected static bool MakeWallGroupsFromWallLines(out List<GroupingInfo> wallGroups)
        {
            wallGroups = new List<GroupingInfo>();

            GroupingInfo lsTempWallGroup = null;
            int nWallLineKey = 0;
            WallLine wallLine = null;

            int iWallLineKey = DBManager.Instance.GetWallLineStartPosition();
            while (iWallLineKey > 0)
            {
                DBManager.Instance.GetWallLineNextData(
                    ref iWallLineKey,
                    ref nWallLineKey,
                    ref wallLine);

                // Lines without walls are skipped, so no group is ever created empty and
                // DelegatedIDs[0] exists for every group.
                if (wallLine.WallKeyList.Count == 0)
                    continue;

                if (!ExistSameFloorWall(wallLine.WallKeyList))
                {
                    lsTempWallGroup = new GroupingInfo(wallLine.WallKeyList);
                    wallGroups.Add(lsTempWallGroup);

                    continue;
                }

                // Each list produced by the split holds at most one wall per floor, except a final
                // remainder list that may be added as is.
                List<T_Key_List> wallKeysList = new List<T_Key_List>();
                FilterDifferentWallList(wallLine.WallKeyList, ref wallKeysList);
                foreach (T_Key_List wallKeys in wallKeysList)
                {
                    lsTempWallGroup = new GroupingInfo(wallKeys);
                    wallGroups.Add(lsTempWallGroup);
                }
            }

            return wallGroups.Count > 0;
        }

        /// <summary>
        /// Merges every later group that IdentifiedGroupInfo reports as 0 into the current group by
        /// appending its members, and records the absorbed group's first ID so it is not kept on
        /// its own. Example: A on floors 1 and 2, B on floors 1 and 2 with equal thickness and
        /// rebar, C on floor 1 only: A absorbs B, C stays separate. Surviving groups keep their
        /// original order, and the caller's list is replaced through the ref argument.
        /// </summary>
        protected static void MergeWallGroups(ref List<GroupingInfo> wallGroups)
        {
            List<GroupingInfo> TempWallGroups = new List<GroupingInfo>();

            GroupingInfo lsWallGroup;
            GroupingInfo lsTempWallGroup;

            List<int> deleted = new List<int>();
            int j = 0;

            for (int i = 0; i < wallGroups.Count; i++)
            {
                lsWallGroup = wallGroups[i];

                // Groups are identified by their first member ID; one already absorbed by an
                // earlier group is not kept.
                if (deleted.Contains(lsWallGroup.DelegatedIDs[0]))
                    continue;

                for (j = i + 1; j < wallGroups.Count; j++)
                {
                    lsTempWallGroup = wallGroups[j];
                    if (IdentifiedGroupInfo(lsWallGroup, lsTempWallGroup) == 0)
                    {
                        lsWallGroup.DelegatedIDs.AddRange(lsTempWallGroup.DelegatedIDs);
                        deleted.Add(lsTempWallGroup.DelegatedIDs[0]);
                    }
                }

                TempWallGroups.Add(lsWallGroup);
            }

            wallGroups = TempWallGroups;
        }

        /// <summary>
        /// Checks, in this order, the direction of the two groups' first walls, whether both groups
        /// cover the same set of floors, then for each floor whether the walls' thicknesses agree
        /// within the IsZero tolerance and their rebar is equal. Returns the first failing status,
        /// or GROUPING_OK. Example: groups on floors {1, 2} and {1, 3} fail with DIFFERENT_FLOOR
        /// before any thickness is read.
        /// </summary>
        public static UInt16 IdentifiedGroupInfo(GroupingInfo group1, GroupingInfo group2)
        {
            // compare wall direction

            int nFirstID = group1.DelegatedIDs[0];
            Wall firstWall = null;
            DBManager.Instance.GetWall(nFirstID, ref firstWall);


            int nSecondID = group2.DelegatedIDs[0];
            Wall secondWall = null;
            DBManager.Instance.GetWall(nSecondID, ref secondWall);

            // Direction compares only whether each wall kind is an X-direction member, so any two
            // non-X kinds count as the same direction here.
            if (EntityKindFinder.IsXDirMember(firstWall.Kind) != EntityKindFinder.IsXDirMember(secondWall.Kind))
                return (UInt16)GroupingStatus.DIFFERENT_DIRECTION;

            int floor = 0;
            Dictionary<int, int> group1Map = new Dictionary<int, int>();
            foreach (int id in group1.DelegatedIDs)
            {
                // The floor is derived from the wall's unique ID; only the first wall seen on each
                // floor is kept, so later walls on the same floor take no part in the comparison.
                floor = Const.GetFloorFromUniqueID(id);
                if (!group1Map.ContainsKey(floor))
                    group1Map.Add(floor, id);
            }

            Dictionary<int, int> group2Map = new Dictionary<int, int>();
            foreach (int id in group2.DelegatedIDs)
            {
                floor = Const.GetFloorFromUniqueID(id);
                if (!group2Map.ContainsKey(floor))
                    group2Map.Add(floor, id);
            }

            // Equal counts plus every key of the first map being present in the second means both
            // groups cover exactly the same floors.
            if (group1Map.Count != group2Map.Count)
                return (UInt16)GroupingStatus.DIFFERENT_FLOOR;

            foreach (int eachFloor in group1Map.Keys)
                if (!group2Map.ContainsKey(eachFloor))
                    return (UInt16)GroupingStatus.DIFFERENT_FLOOR;


            Thickness thickWall1 = null;
            Thickness thickWall2 = null;
            WallRebar rebarWall1 = null;
            WallRebar rebarWall2 = null;

            foreach (KeyValuePair<int, int> map in group1Map)
            {
                DBManager.Instance.GetWall(map.Value, ref firstWall);
                DBManager.Instance.GetWall(group2Map[map.Key], ref secondWall);

                // compare wall's section thickness
                DBManager.Instance.GetThickness(firstWall.SecID, ref thickWall1);
                DBManager.Instance.GetThickness(secondWall.SecID, ref thickWall2);
                // Thicknesses count as equal when their Data differ by an amount IsZero accepts,
                // not only when they are exactly equal.
                if (!NORBEVIA.MathLib.GMU2D.IsZero(thickWall1.Data - thickWall2.Data))
                {
                    return (UInt16)GroupingStatus.DIFFERENT_WALL_THICK;
                }

                // compare wall's shear rebar
                if (!DBManager.Instance.GetWallRebar(map.Value, ref rebarWall1))
                    rebarWall1 = new WallRebar();
                if (!DBManager.Instance.GetWallRebar(group2Map[map.Key], ref rebarWall2))
                    rebarWall2 = new WallRebar();
                if (!rebarWall1.Equals(rebarWall2))
                    return (UInt16)GroupingStatus.DIFFERENT_WALL_REBAR;
            }

            return (UInt16)GroupingStatus.GROUPING_OK;
        }

        /// <summary>
        /// Builds the same first-wall-per-floor maps as IdentifiedGroupInfo and returns the floors
        /// of group1 whose representative walls' rebar differs from group2's on that floor. group2
        /// must have a wall on every floor of group1, or the dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public static T_Key_List GetDifferentRebarFloor(GroupingInfo group1, GroupingInfo group2)
        {
            // compare floor and shear rebar
            int floor = 0;
            Dictionary<int, int> group1Map = new Dictionary<int, int>();
            foreach (int id in group1.DelegatedIDs)
            {
                floor = Const.GetFloorFromUniqueID(id);
                if (!group1Map.ContainsKey(floor))
                    group1Map.Add(floor, id);
            }

            Dictionary<int, int> group2Map = new Dictionary<int, int>();
            foreach (int id in group2.DelegatedIDs)
            {
                floor = Const.GetFloorFromUniqueID(id);
                if (!group2Map.ContainsKey(floor))
                    group2Map.Add(floor, id);
            }

            T_Key_List differentFloor = new T_Key_List();
            WallRebar rebarWall1 = null;
            WallRebar rebarWall2 = null;
            foreach (KeyValuePair<int, int> map in group1Map)
            {
                // compare wall's shear rebar
                DBManager.Instance.GetWallRebar(map.Value, ref rebarWall1);
                DBManager.Instance.GetWallRebar(group2Map[map.Key], ref rebarWall2);
                if (!rebarWall1.Equals(rebarWall2))
                    differentFloor.Add(Const.GetFloorFromUniqueID(map.Value));
            }

            return differentFloor;
        }

        /// <summary>
        /// Returns true as soon as a floor repeats; for walls on floors 1, 2, 1 it stops at the
        /// third key, and it returns false for an empty list.
        /// </summary>
        protected static bool ExistSameFloorWall(T_Key_List wallKeys)
        {
            T_Key_List floor = new T_Key_List();
            int nFloor = 0;

            foreach (int wallKey in wallKeys)
            {
                nFloor = Const.GetFloorFromUniqueID(wallKey);
                if (floor.Contains(nFloor))
                    return true;
                else
                    floor.Add(nFloor);
            }

            return false;
        }

        /// <summary>
        /// The first wall met on each floor is kept. A later wall on the same floor is compared
        /// with that kept wall: a different thickness or different rebar moves it to the remainder,
        /// while a wall equal in both is dropped and ends up in no list. The kept walls form one
        /// list; the remainder is added as one list if its floors are distinct, or split again
        /// recursively. Example: floors 1, 1, 2 with thicknesses 200, 300, 200 give [w1, w3] and
        /// then [w2].
        /// </summary>
        protected static void FilterDifferentWallList(T_Key_List wallKeys, ref List<T_Key_List> wallKeysList)
        {
            Dictionary<int, int> floorContain = new Dictionary<int, int>();
            T_Key_List remainWallKeys = new T_Key_List();
            int nFloor = 0;
            int nWallKey = 0;

            Wall wall1 = null;
            Wall wall2 = null;
            Thickness thick1 = null;
            Thickness thick2 = null;
            WallRebar rebar1 = null;
            WallRebar rebar2 = null;

            foreach (int wallKey in wallKeys)
            {
                nFloor = Const.GetFloorFromUniqueID(wallKey);
                if (floorContain.ContainsKey(nFloor))
                {
                    nWallKey = floorContain[nFloor];
                    DBManager.Instance.GetWall(nWallKey, ref wall1);
                    DBManager.Instance.GetThickness(wall1.SecID, ref thick1);
                    if (!DBManager.Instance.GetWallRebar(nWallKey, ref rebar1))
                        rebar1 = new WallRebar();

                    DBManager.Instance.GetWall(wallKey, ref wall2);
                    DBManager.Instance.GetThickness(wall2.SecID, ref thick2);
                    if (!DBManager.Instance.GetWallRebar(wallKey, ref rebar2))
                        rebar2 = new WallRebar();
                    if (!NORBEVIA.MathLib.GMU2D.IsZero(thick1.Data - thick2.Data))
                    {
                        remainWallKeys.Add(wallKey);
                        continue;
                    }
                    else if (!rebar1.Equals(rebar2))
                    {
                        remainWallKeys.Add(wallKey);
                        continue;
                    }
                    continue;
                }

                // Recording the wall only when its floor is new keeps exactly one wall per floor
                // in the first list.
                floorContain.Add(nFloor, wallKey);
            }

            T_Key_List sameFloorWallKeys = new T_Key_List();
            foreach (int wallKey in floorContain.Values)
                sameFloorWallKeys.Add(wallKey);

            wallKeysList.Add(sameFloorWallKeys);

            // Each pass removes the first wall of every floor from the remainder, so the recursion
            // works on a strictly smaller list and ends.
            if (remainWallKeys.Count > 0)
            {
                if (!ExistSameFloorWall(remainWallKeys))
                    wallKeysList.Add(remainWallKeys);
                else
                    FilterDifferentWallList(remainWallKeys, ref wallKeysList);
            }
        }
        #endregion

        /// <summary>
        /// Walks the floors in the order GetFloorAllKeys returns them and keeps the first floor
        /// plus each floor that does not match the last kept floor, not the one just before it.
        /// Example: A, B, C where B matches A and C does not gives [A, C]. No floors give an empty
        /// list and one floor gives just that floor.
        /// </summary>
        public T_Key_List GetSimilarFloors()
        {
            T_Key_List similarFloors = new T_Key_List();
            T_Key_List floors = new T_Key_List();


            DBManager.Instance.GetFloorAllKeys(ref floors);

            // set story map
            if (floors.Count == 0)
                return similarFloors;

            similarFloors.Add(floors[0]);
            if (floors.Count == 1)
                return similarFloors;

            int nCurFloorKey = floors[0];
            for (int idx = 1; idx < floors.Count; ++idx)
            {
                int nFloorKey = floors[idx];
                if (CompareFloorWall(nCurFloorKey, nFloorKey) == true)
                {
                    continue;
                }

                similarFloors.Add(nFloorKey);
                nCurFloorKey = nFloorKey;
            }

            return similarFloors;
        }

        #region about Compare walls
        /// <summary>
        /// False if either floor cannot be loaded or the wall counts differ; a current floor with
        /// no walls also gives false, so two empty floors never match. Otherwise each wall on the
        /// compared floor must find a wall on the current floor with the same end-node pair, the
        /// same kind and an equal thickness. Walls that fail to load are skipped on both sides.
        /// </summary>
        private bool CompareFloorWall(int curFloorKey, int compFloorKey)
        {
            bool bCompare = true;
            Floor currentFloor = null;
            Floor compareFloor = null;
            if (!DBManager.Instance.GetFloor(curFloorKey, ref currentFloor))
            {
                return false;
            }

            if (!DBManager.Instance.GetFloor(compFloorKey, ref compareFloor))
            {
                return false;
            }

            // 개수가 틀리면 FALSE
            if (currentFloor.WallKeys.Count == 0 ||
                currentFloor.WallKeys.Count != compareFloor.WallKeys.Count)
            {
                return false;
            }

            string strKey = string.Empty;
            Wall curWall = null;
            Wall compWall = null;
            Dictionary<string, int> wallMap = new Dictionary<string, int>();
            foreach (int wallKey in currentFloor.WallKeys)
            {
                if (!DBManager.Instance.GetWall(wallKey, ref curWall))
                {
                    continue;
                }

                // The key keeps the stored left/right node order, so a wall whose end nodes are
                // stored the other way round produces a different key and does not match.
                strKey = string.Format("{0}/{1}", curWall.NodeIDL, curWall.NodeIDR);
                wallMap.Add(strKey, wallKey);
            }

            foreach (int wallKey in compareFloor.WallKeys)
            {
                if (!DBManager.Instance.GetWall(wallKey, ref compWall))
                {
                    continue;
                }

                strKey = string.Format("{0}/{1}", compWall.NodeIDL, compWall.NodeIDR);
                if (!wallMap.ContainsKey(strKey))
                {
                    bCompare = false;
                    break;
                }

                // The matching wall is reloaded by its key because curWall still holds the last
                // wall from the mapping loop.
                DBManager.Instance.GetWall(wallMap[strKey], ref curWall);
                if (curWall.Kind != compWall.Kind)
                {
                    bCompare = false;
                    break;
                }
                if (!CompareThickness(curWall.SecID, compWall.SecID))
                {
                    bCompare = false;
                    break;
                }
            }


            return bCompare;
        }

        /// <summary>
        /// False when either thickness cannot be loaded; otherwise true when the two Data values
        /// differ by an amount IsZero accepts.
        /// </summary>
        private bool CompareThickness(int curThkId, int compThkId)
        {
            Thickness curThickness = null;
            Thickness compThickness = null;

            if (!DBManager.Instance.GetThickness(curThkId, ref curThickness))
            {
                return false;
            }

            if (!DBManager.Instance.GetThickness(compThkId, ref compThickness))
            {
                return false;
            }

            return NORBEVIA.MathLib.GMU2D.IsZero(curThickness.Data-compThickness.Data);
        }
        #endregion

    }
}
