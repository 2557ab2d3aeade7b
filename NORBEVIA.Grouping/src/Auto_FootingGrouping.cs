/*
 * Groups isolated footings automatically by matching their section and, when asked, their rebar.
 * GroupingFooting asks for confirmation if groupings already exist, walks the footing table into a
 * footing map and a rebar map, and deletes all existing grouping records inside one transaction.
 * It then calls GroupingIsoFooting, which reads the method stored in the static field, so that
 * field must be set first. For each resulting group, it saves a grouping record under the seed
 * footing's ID and re-saves the seed and each delegated footing as copies under one shared name.
 * Any exception rolls back the transaction and returns false.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DBMS;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;


using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.Grouping
{
    public class Auto_FootingGrouping
    {
        /// <summary>
        /// Shared by every call; GroupingFooting sets it and GroupingIsoFooting reads it when
        /// deciding whether rebar must match.
        /// </summary>
        static GroupingMethod GroupingMethod;

        private static Auto_FootingGrouping instance;

        public Auto_FootingGrouping()
        { }

        /// <summary>
        /// Creates one shared instance on first access.
        /// </summary>
        public static Auto_FootingGrouping INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new Auto_FootingGrouping();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns false when the user declines to replace existing groupings or when any step
        /// inside the transaction throws, and true otherwise.
        /// </summary>
        public static bool GroupingFooting(GroupingMethod Method)
        {
            if (DBManager.Instance.GetIsoFootingGroupingInfoCount() > 0)
            {
                if (MessageBoxEx.Show(TC._K("FootingGroupAlreadyExists"), TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
            }

            GroupingMethod = Method;

            T_IsoFooting_Map mapIsoFootings = new T_IsoFooting_Map();
            T_IsoFootingRebar_Map mapIsoFootingRebars = new T_IsoFootingRebar_Map();

            int pos = DBManager.Instance.GetIsoFootingStartPosition();
            IsoFooting isofooting = null;
            IsoFootingRebar isofootingrebar = null;
            int id = 0;
            // GetIsoFootingNextData advances pos by reference, and the loop stops once pos is no
            // longer positive. A start position of zero means no footings, so both maps stay
            // empty.
            while (pos > 0)
            {
                DBManager.Instance.GetIsoFootingNextData(ref pos, ref id, ref isofooting);
                mapIsoFootings.Add(id, isofooting);

                // Footings without stored rebar get a new empty IsoFootingRebar, so the rebar map
                // holds an entry for every footing key that GroupingIsoFooting indexes directly.
                if (!DBManager.Instance.GetIsoFootingRebar(id, ref isofootingrebar))
                {
                    isofootingrebar = new IsoFootingRebar();
                }
                mapIsoFootingRebars.Add(id, isofootingrebar);
            }

            GroupingUtil.InitGroupingNumberByPrefixName(4);

            DBManager.Instance.BeginTransaction("Grouping IsoFooting Automatically");
            try
            {
                string sName;
                IsoFooting tempisofooting;
                GroupingInfo GpInfo;
                Hashtable hashGroupingInfo;
                IsoFootingGroupingInfo tempInfo;

                T_Key_List GroupIDs = new T_Key_List();

                DBManager.Instance.GetIsoFootingGroupingInfoAllKeys(ref GroupIDs);
                // Old groupings are removed even when there are no footings, so after a commit
                // only the groups made in this run remain.
                DBManager.Instance.DelIsoFootingGroupingInfo(GroupIDs);

                if (mapIsoFootings.Count != 0)
                {
                    hashGroupingInfo = GroupingIsoFooting(mapIsoFootings, mapIsoFootingRebars);
                    GroupIDs = GroupingUtil.SortedKeyList(hashGroupingInfo);
                    foreach (int nGroupID in GroupIDs)
                    {
                        GpInfo = (GroupingInfo)hashGroupingInfo[nGroupID];

                        tempInfo = new IsoFootingGroupingInfo(GpInfo.DelegatedIDs);
                        DBManager.Instance.AddIsoFootingGroupingInfo(nGroupID, tempInfo);

                        // The seed footing is reloaded from the database, overwriting the
                        // isofooting variable left over from the loading loop.
                        DBManager.Instance.GetIsoFooting(nGroupID, ref isofooting);

                        // One name is generated per group and given to the seed and all its
                        // delegated footings, so every footing in the group ends up with the same
                        // Name.
                        sName = GroupingUtil.GetGroupingName(isofooting.Kind);
                        tempisofooting = new IsoFooting(isofooting);
                        tempisofooting.Name = sName;

                        DBManager.Instance.AddIsoFooting(nGroupID, tempisofooting);

                        foreach (int nDelegatedID in tempInfo.DelegatedIDs)
                        {

                            DBManager.Instance.GetIsoFooting(nDelegatedID, ref isofooting);

                            tempisofooting = new IsoFooting(isofooting);
                            tempisofooting.Name = sName;

                            DBManager.Instance.AddIsoFooting(nDelegatedID, tempisofooting);
                        }
                    }
                }

                DBManager.Instance.CommitTransaction();
                mapIsoFootings.Clear();
                mapIsoFootingRebars.Clear();
            }
            catch
            {
                DBManager.Instance.RollbackTransaction();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds groups greedily in sorted key order: each key not yet assigned seeds a group and
        /// claims every later unassigned key with the same SecID and, under SEC_REBAR, equal rebar.
        /// For example, IDs 1, 2, 3 with SecIDs A, B, A give group 1 holding 1 and 3, and group 2
        /// holding 2. Each footing joins exactly one group.
        /// </summary>
        protected static Hashtable GroupingIsoFooting(T_IsoFooting_Map mapIsoFootings,
                                            T_IsoFootingRebar_Map mapIsoFootingRebars)
        {
            if (mapIsoFootings.Count < 0)
            {
                return null;
            }

            T_Key_List IDs = GroupingUtil.SortedKeyList(mapIsoFootings);

            IsoFooting groupisofooting = null;
            IsoFootingRebar isofootingrebar = null;
            IsoFootingRebar isofootingrebar2 = null;

            Hashtable hashGroups = new Hashtable();

            IsoFooting isofooting2 = null;
            int key;
            T_Key_List countedkeys = new T_Key_List();
            T_Key_List keylist = new T_Key_List();

            for (int i = 0; i < IDs.Count; i++)
            {
                key = IDs[i];

                if (countedkeys.Contains(key))
                {
                    continue;
                }

                keylist.Clear();

                countedkeys.Add(key);
                keylist.Add(key);

                groupisofooting = mapIsoFootings[key];
                isofootingrebar2 = mapIsoFootingRebars[key];
                for (int j = i + 1; j < IDs.Count; j++)
                {
                    int key2 = IDs[j];
                    if (countedkeys.Contains(key2))
                    {
                        continue;
                    }

                    isofooting2 = mapIsoFootings[key2];
                    isofootingrebar = mapIsoFootingRebars[key2];

                    if (isofooting2.SecID != groupisofooting.SecID)
                    {
                        continue;
                    }

                    // Later footings are compared with the seed's rebar, not with other members'.
                    // Any other method groups by section alone.
                    if (GroupingMethod == GroupingMethod.SEC_REBAR && isofootingrebar.Equals(isofootingrebar2) == false)
                    {
                        continue;
                    }

                    countedkeys.Add(key2);
                    keylist.Add(key2);
                }

                GroupingInfo GpHelper = new GroupingInfo(key, keylist);
                hashGroups.Add(key, GpHelper);
            }

            return hashGroups;
        }
    }
}
