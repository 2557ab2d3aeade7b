/*
 * Hands out sequential section names per entity-kind prefix, and turns keyed member collections
 * into sorted key lists. Naming state lives in two static fields: GroupingNumbers maps each prefix
 * string to the last number issued, and GroupingCase records which family of kinds was last set
 * up. InitGroupingNumberByPrefixName must run first, registering one family's prefixes with
 * counter 0. GetGroupingName then resolves a kind to its prefix through GetGroupingPrefixName,
 * increments that prefix's counter and stores it back via SetGroupingNumber. ResetGroupingNumber
 * zeroes every registered counter but keeps the set of registered prefixes.
 */
using System;
using System.Collections;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using NORBEVIA.MathLib;

namespace NORBEVIA.Grouping
{
    /// <summary>
    /// All members are static, so the counters are one table shared by every caller in the process.
    /// A second Init call discards whatever numbering a previous family had reached.
    /// </summary>
    public class GroupingUtil
    {


        /// <summary>
        ///  부재 데이터를 정렬 키 리스트로 반환
        /// </summary>
        /// <param name="dataList">소스 데이터 리스트</param>
        /// <returns></returns>
        public static T_Key_List SortedKeyList(Object dataList)
        {
            // A null or unrecognised dataList matches none of the type tests below (is returns
            // false for null), so the caller gets this list back empty rather than an exception.
            T_Key_List retList = new DBMS.AppDB.DataClass.Types.T_Key_List();

            // The type tests run in this order and only the first match is used; each branch
            // copies the keys, and only the keys, never the values.
            if (dataList is Hashtable)
            {
                Hashtable temp = dataList as Hashtable;
                // The foreach casts every Hashtable key to int, so a key that is not a boxed int
                // throws InvalidCastException partway through the loop.
                foreach (int key in temp.Keys)
                {
                    retList.Add(key);
                }
            }
            else if (dataList is T_BemSpan_Map)
            {
                T_BemSpan_Map temp = (T_BemSpan_Map)dataList;
                foreach (int key in temp.Keys)
                {
                    retList.Add(key);
                }
            }
            else if (dataList is T_Brace_Map)
            {
                T_Brace_Map temp = (T_Brace_Map)dataList;
                foreach (int key in temp.Keys)
                {
                    retList.Add(key);
                }
            }
            else if (dataList is T_Wall_Map)
            {
                T_Wall_Map temp = (T_Wall_Map)dataList;
                foreach (int key in temp.Keys)
                {
                    retList.Add(key);
                }
            }
            else if (dataList is T_IsoFooting_Map)
            {
                T_IsoFooting_Map temp = (T_IsoFooting_Map)dataList;
                foreach (int key in temp.Keys)
                {
                    retList.Add(key);
                }
            }

            // Hashtable and map key order is not defined, so the sort gives callers a stable
            // ascending order, e.g. keys enumerated as 7, 2, 5 come back as 2, 5, 7.
            retList.Sort();

            return retList;
        }



        /// <summary>
        /// Entity명 반환
        /// </summary>
        /// <param name="beamKind"></param>
        /// <returns></returns>
        public static string GetGroupingName(EntityKindEnum beamKind)
        {
            // Prefixes are read from ParaManager.Instance on every call, so the prefix
            // configuration must match what it was when InitGroupingNumberByPrefixName registered
            // the keys; otherwise the lookup below misses.
            string name = GetGroupingPrefixName(beamKind);
            // The Hashtable indexer returns null for a prefix that was never registered, and the
            // unboxing cast then throws. So the kind must belong to the family set up by the last
            // InitGroupingNumberByPrefixName call. The stored value is the last number used, so
            // adding one gives the next free number.
            int num = ((int)GroupingNumbers[name]) + 1;

            // If the prefix's counter held 2, the name is the prefix followed by 3, and the
            // counter is stored as 3, so the next call for any kind with that prefix yields 4.
            string ret = string.Format("{0}{1}", name, num);
            SetGroupingNumber(beamKind, num);

            return ret;
        }

        /// <summary>
        /// 그룹핑 시 단면 번호를 최초 초기화할 때에만 호출
        /// </summary>
        public static void ResetGroupingNumber()
        {
            // The new values are collected into a separate table because assigning through
            // GroupingNumbers while this enumerator is live would invalidate it.
            IDictionaryEnumerator ie = GroupingNumbers.GetEnumerator();
            Hashtable dic = new Hashtable();

            while (ie.MoveNext())
            {
                // Every existing key is carried over with 0, so registered prefixes survive and
                // only their counters restart; numbering then begins again at 1.
                dic.Add(ie.Key, 0);
            }

            // The old table object is emptied before the field is pointed at the rebuilt one.
            GroupingNumbers.Clear();
            GroupingNumbers = dic;

        }

        /// <summary>
        /// Selects a family of entity kinds by groupingCase and replaces the whole counter table
        /// with that family's prefixes, each at 0. Any other case value adds no prefixes, which
        /// leaves the table empty, so every later GetGroupingName call would fail its lookup.
        /// </summary>
        public static void InitGroupingNumberByPrefixName(int groupingCase)
        {
            StringList groupingPrefixList = new StringList();

            // The case is recorded before the switch, which reads it back from the field rather
            // than from the parameter.
            SetGroupingCase(groupingCase);

            switch (GroupingCase)
            {
                // Case 0 covers every girder and beam prefix: concrete, steel, SRC and footing,
                // cantilevered or not, in both X and Y directions.
                case 0:
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.GirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.GirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.CantGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.CantGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelCantGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelCantGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCCantGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCCantGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.BeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.BeamY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.CantBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.CantBeamY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelBeamY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelCantBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelCantBeamY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCBeamY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCCantBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCCantBeamY);

                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingCantGirderX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingCantGirderY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingBeamY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingCantBeamX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.FootingCantBeamY);

                    break;
                // Case 1 covers the plain and B columns in concrete, steel and SRC.
                case 1:
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.Column);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.BColumn);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelColumn);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelBColumn);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCColumn);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCBColumn);

                    break;
                // Case 2 covers the concrete, steel and SRC braces.
                case 2:
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.Brace);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SteelBrace);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.SRCBrace);
                    break;
                // Case 3 covers the EW and W walls in X and Y.
                case 3:
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.EWX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.EWY);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.WX);
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.WY);
                    break;
                // Case 4 registers only the isolated footing prefix. Pile, slab and footing-slab
                // prefixes appear in no case here, so their kinds get a number only if their
                // prefix equals one registered by the current case.
                case 4:
                    groupingPrefixList.Add(ParaManager.Instance.EntityPrefixName.IsoFooting);
                    break;

            }

            // Clearing drops the previous family's prefixes, so names for kinds outside the new
            // family throw in GetGroupingName until Init is called again for them.
            GroupingNumbers.Clear();

            // Using the indexer rather than Add means a prefix listed twice simply overwrites its
            // 0 instead of throwing ArgumentException.
            for (int i = 0; i < groupingPrefixList.Count; i++)
            {
                // Kinds that share a prefix (the defaults give BeamX and BeamY both "J") share one
                // counter, so their names stay distinct.
                GroupingNumbers[groupingPrefixList[i]] = 0;
            }

        }

        /// <summary>
        /// Stores groupingLastNum as the last number used for the kind's prefix. Because the
        /// Hashtable indexer adds missing keys, this also registers a prefix that Init did not
        /// list.
        /// </summary>
        protected static void SetGroupingNumber(EntityKindEnum beamKind, int groupingLastNum)
        {
            GroupingNumbers[GetGroupingPrefixName(beamKind)] = groupingLastNum;
        }

        /// <summary>
        /// Only InitGroupingNumberByPrefixName calls this here. The value is kept for later reads,
        /// and no range check is made.
        /// </summary>
        protected static void SetGroupingCase(int groupingCase)
        {
            GroupingCase = groupingCase;
        }


        /// <summary>
        /// 엔티티명 Prefix 반환
        /// </summary>
        /// <param name="entityKind"></param>
        /// <returns></returns>
        protected static string GetGroupingPrefixName(EntityKindEnum entityKind)
        {
            // The local copy holds the same value as entityKind; the switch below depends only on
            // that value.
            EntityKindEnum _entityKind = new DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum();
            _entityKind = entityKind;

            // Each case returns the prefix configured in ParaManager for that kind. Different
            // kinds may be configured with the same prefix, and then they draw on one counter in
            // GroupingNumbers.
            switch (_entityKind)
            {
                case EntityKindEnum.P:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.Pile;
                case EntityKindEnum.F:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.IsoFooting;
                case EntityKindEnum.FGX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingGirderX;
                case EntityKindEnum.FGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingGirderY;
                case EntityKindEnum.CFGX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingCantGirderX;
                case EntityKindEnum.CFGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingCantGirderY;
                case EntityKindEnum.FBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingBeamX;
                case EntityKindEnum.FBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingBeamY;
                case EntityKindEnum.CFBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingCantBeamX;
                case EntityKindEnum.CFBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingCantBeamY;
                case EntityKindEnum.FS:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingSlab;
                case EntityKindEnum.CFS:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.FootingCantSlab;
                case EntityKindEnum.C:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.Column;
                case EntityKindEnum.BC:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.BColumn;
                case EntityKindEnum.GX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.GirderX;
                case EntityKindEnum.GY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.GirderY;
                case EntityKindEnum.CGX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.CantGirderX;
                case EntityKindEnum.CGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.CantGirderY;
                case EntityKindEnum.BX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.BeamX;
                case EntityKindEnum.BY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.BeamY;
                case EntityKindEnum.CBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.CantBeamX;
                case EntityKindEnum.CBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.CantBeamY;
                case EntityKindEnum.S:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.Slab;
                case EntityKindEnum.CS:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.CantSlab;
                case EntityKindEnum.EWX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.EWX;
                case EntityKindEnum.EWY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.EWY;
                case EntityKindEnum.WX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.WX;
                case EntityKindEnum.WY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.WY;
                case EntityKindEnum.BR:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.Brace;
                case EntityKindEnum.SC:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelColumn;
                case EntityKindEnum.SBC:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelBColumn;
                case EntityKindEnum.SGX:                    
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelGirderX;
                case EntityKindEnum.SGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelGirderY;
                case EntityKindEnum.SCGX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelCantGirderX;
                case EntityKindEnum.SCGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelCantGirderY;
                case EntityKindEnum.SBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelBeamX;
                case EntityKindEnum.SBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelBeamY;
                case EntityKindEnum.SCBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelCantBeamX;
                case EntityKindEnum.SCBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelCantBeamY;
                case EntityKindEnum.SBR:                    
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SteelBrace;
                case EntityKindEnum.RC:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCColumn;
                case EntityKindEnum.RBC:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCBColumn;
                case EntityKindEnum.RGX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCGirderX;
                case EntityKindEnum.RGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCGirderY;
                case EntityKindEnum.RCGX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCCantGirderX;
                case EntityKindEnum.RCGY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCCantGirderY;
                case EntityKindEnum.RBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCBeamX;
                case EntityKindEnum.RBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCBeamY;
                case EntityKindEnum.RCBX:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCCantBeamX;
                case EntityKindEnum.RCBY:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCCantBeamY;
                case EntityKindEnum.RBR:
                    return DBMS.AppDB.DataClass.ParaManager.Instance.EntityPrefixName.SRCBrace;
                // Any kind not listed falls back to string.Empty, which GetGroupingName can only
                // find if that key was stored in GroupingNumbers.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Holds the groupingCase from the last InitGroupingNumberByPrefixName call; it starts at
        /// 0, the girder and beam family.
        /// </summary>
        protected static int GroupingCase = 0;

        /// <summary>
        /// Keys are prefix strings and values are boxed ints holding the last number issued for
        /// that prefix. Start with an empty table, so GetGroupingName fails until Init or
        /// SetGroupingNumber adds keys. ResetGroupingNumber replaces this reference with a new
        /// table.
        /// </summary>
        protected static Hashtable GroupingNumbers = new Hashtable();
    }
}
