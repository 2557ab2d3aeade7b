/*
 * Assigns group names to every beam, girder, footing beam and footing girder span in the model,
 * inside one database transaction, after wiping earlier grouping records. In per-span mode, spans
 * are sorted by kind and direction and collected into units by their left/right node pair. Units
 * whose first spans match in steel-ness, length, section and rebar are merged, and each unit gets
 * one name. In continuous mode, continuous rebar beams are regenerated and sorted the same way,
 * and each span along one continuous beam gets that beam's name plus a running suffix.
 * GetSimilarFloors separately lists the floors where the span layout changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Grouping
{
    /// <summary>
    /// Singleton reached through INST. Between calls it keeps only the grouping method of the last
    /// run. The nested map holders are created fresh inside each GroupAllBeams call, so nothing
    /// from an earlier run leaks into the next one.
    /// </summary>
    public class Auto_BemGrouping
    {
        /// <summary>
        /// Holds eight span maps, one per family (beam, girder, footing girder, footing beam) and
        /// direction (X, Y), keyed by span key. AppendGroupedByKindBeamMembers_Floor fills them
        /// across all floors. SetGroupsByEntityKind then reads each map on its own, so spans of
        /// different families or directions are never grouped together.
        /// </summary>
        private class BeamSpanMaps
        {
            //< Span연속그룹핑용 Map
            public T_BemSpan_Map mapBeamsX = new T_BemSpan_Map();
            public T_BemSpan_Map mapGirdersX = new T_BemSpan_Map();
            public T_BemSpan_Map mapFootingGirdersX = new T_BemSpan_Map();
            public T_BemSpan_Map mapFootingBeamsX = new T_BemSpan_Map();

            /// <summary>
            /// The Y maps mirror the X maps. The plain, S and R variants of beams and girders share
            /// one map, while footing kinds have no variants and map one to one.
            /// </summary>
            public T_BemSpan_Map mapBeamsY = new T_BemSpan_Map();
            public T_BemSpan_Map mapGirdersY = new T_BemSpan_Map();
            public T_BemSpan_Map mapFootingGirdersY = new T_BemSpan_Map();
            public T_BemSpan_Map mapFootingBeamsY = new T_BemSpan_Map();
            //>

            public void Clear()
            {
                mapBeamsX.Clear();
                mapGirdersX.Clear();
                mapFootingGirdersX.Clear();
                mapFootingBeamsX.Clear();
                mapBeamsY.Clear();
                mapGirdersY.Clear();
                mapFootingGirdersY.Clear();
                mapFootingBeamsY.Clear();
            }
        }
        /// <summary>
        /// Parallel to BeamSpanMaps and filled with the same keys at the same time. Each entry is
        /// either the rebar stored for the span or a default BeamRebar built from the span's
        /// section shape. The merge test in MergeGroupingUnitsIfEqual reloads rebars from the
        /// database rather than reading these maps.
        /// </summary>
        private class BeamRebarMaps
        {
            //< Span연속그룹핑용 Map
            public T_BeamRebar_Map mapBeamRebarsX = new T_BeamRebar_Map();
            public T_BeamRebar_Map mapGirderRebarsX = new T_BeamRebar_Map();
            public T_BeamRebar_Map mapFootingGirderRebarsX = new T_BeamRebar_Map();
            public T_BeamRebar_Map mapFootingBeamRebarsX = new T_BeamRebar_Map();

            public T_BeamRebar_Map mapBeamRebarsY = new T_BeamRebar_Map();
            public T_BeamRebar_Map mapGirderRebarsY = new T_BeamRebar_Map();
            public T_BeamRebar_Map mapFootingGirderRebarsY = new T_BeamRebar_Map();
            public T_BeamRebar_Map mapFootingBeamRebarsY = new T_BeamRebar_Map();
            //>

            public void Clear()
            {
                mapBeamRebarsX.Clear();
                mapGirderRebarsX.Clear();
                mapFootingGirderRebarsX.Clear();
                mapFootingBeamRebarsX.Clear();
                mapBeamRebarsY.Clear();
                mapGirderRebarsY.Clear();
                mapFootingGirderRebarsY.Clear();
                mapFootingBeamRebarsY.Clear();
            }
        }
        /// <summary>
        /// Continuous rebar beams sorted by family and direction, keyed by continuous beam key, in
        /// the same eight-way split as the span maps. AppendGroupedByKindConBeamMembers fills them,
        /// and the SetGroupNameToConGroupingUnits_* methods walk them.
        /// </summary>
        private class ConRebarBeamMaps
        {
            //< Con 그룹핑용 Map(SortedDictionary는 순서가 보장됨.)
            public T_ContRebarBeam_Map mapConBeamsX = new T_ContRebarBeam_Map();
            public T_ContRebarBeam_Map mapConGirdersX = new T_ContRebarBeam_Map();
            public T_ContRebarBeam_Map mapConFootingGirdersX = new T_ContRebarBeam_Map();
            public T_ContRebarBeam_Map mapConFootingBeamsX = new T_ContRebarBeam_Map();

            public T_ContRebarBeam_Map mapConBeamsY = new T_ContRebarBeam_Map();
            public T_ContRebarBeam_Map mapConGirdersY = new T_ContRebarBeam_Map();
            public T_ContRebarBeam_Map mapConFootingGirdersY = new T_ContRebarBeam_Map();
            public T_ContRebarBeam_Map mapConFootingBeamsY = new T_ContRebarBeam_Map();
            //>

            public void Clear()
            {
                mapConBeamsX.Clear();
                mapConGirdersX.Clear();
                mapConFootingGirdersX.Clear();
                mapConFootingBeamsX.Clear();
                mapConBeamsY.Clear();
                mapConGirdersY.Clear();
                mapConFootingGirdersY.Clear();
                mapConFootingBeamsY.Clear();
            }
        }

        /// <summary>
        /// Set at the start of each GroupAllBeams call, after the overwrite prompt has been
        /// accepted. Inside this class it is read only to choose between continuous and per-span
        /// grouping.
        /// </summary>
        private GroupingMethod _GroupingMethod;
        private static Auto_BemGrouping instance;
        private Auto_BemGrouping()
        {
        }
        /// <summary>
        /// Lazily creates the single instance on first access. The private constructor keeps other
        /// code from making a second one.
        /// </summary>
        public static Auto_BemGrouping INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new Auto_BemGrouping();
                }
                return Auto_BemGrouping.instance;
            }
        }

        /// <summary>
        /// Returns false without touching the database when the user declines to overwrite existing
        /// girder groups. Otherwise every change (deleting old grouping info, regenerating
        /// continuous rebar beams, renaming spans and elements, adding group records) happens in
        /// one transaction. Any exception thrown during those steps rolls the whole transaction
        /// back and yields false; the exception itself is not rethrown.
        /// </summary>
        public bool GroupAllBeams(GroupingMethod Method)
        {
            // Runs before the transaction starts, so declining leaves the model untouched.
            if (ContinueIfAlreadyGrouped() == false)
            {
                return false;
            }

            bool result = false;
            _GroupingMethod = Method;
            // The commit calls sit inside each branch, so the commit is reached only after every
            // grouping step has finished without throwing.
            DBManager.Instance.BeginTransaction("Grouping All Beams Automatically");
            try
            {
                if (_GroupingMethod == GroupingMethod.CONT_BEAM)
                {
                    //Continuous Beam Grouping

                    //Init Previous Grouping Info(Girder, Beam)
                    InitDBGroupingInfo();
                    // Old grouping records are removed first and the prefix numbering is reset to
                    // 0, so the names handed out in this run do not continue an earlier sequence.
                    GroupingUtil.InitGroupingNumberByPrefixName(0);

                    // Continuous rebar beams are rebuilt with steel members included before
                    // classification, so steel spans can receive continuous-beam names too.
                    MakeContRebarBeamDB(true);

                    ConRebarBeamMaps structGroupedConRebarBeamMaps;
                    GetGroupedByConBeamMembers_All(out structGroupedConRebarBeamMaps);
                    // Names spans per continuous beam and records them in the per-floor grouping
                    // info. This must come after the rebuild above, because it reads the
                    // regenerated continuous beams from the database.
                    SetGroupsByEntityKind(ref structGroupedConRebarBeamMaps);

                    // After naming, the continuous rebar beams are rebuilt once more with the flag
                    // false. The stored set left behind after the transaction is therefore the one
                    // generated without steel members.
                    MakeContRebarBeamDB(false);

                    DBManager.Instance.CommitTransaction();
                    result = true;
                }
                else
                {
                    //Each Beam Grouping
                    InitDBGroupingInfo();
                    GroupingUtil.InitGroupingNumberByPrefixName(0);

                    BeamSpanMaps structGroupedSpanMaps;
                    BeamRebarMaps structGroupedRebarMaps;
                    // Per-span mode gathers spans floor by floor into the kind and direction maps.
                    // Grouping then works purely by node pair and member equality, without using
                    // continuous rebar beams.
                    GetGroupedByKindBeamMembers_All(out structGroupedSpanMaps, out structGroupedRebarMaps);

                    SetGroupsByEntityKind(ref structGroupedSpanMaps, ref structGroupedRebarMaps);

                    DBManager.Instance.CommitTransaction();
                    result = true;
                }
            }
            catch (Exception)
            {
                // Rolling back restores the deleted grouping info and the earlier span and element
                // names along with everything else in the transaction.
                DBManager.Instance.RollbackTransaction();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Asks for confirmation only when girder grouping records already exist. A model that has
        /// only beam or footing grouping records proceeds without a prompt, and InitDBGroupingInfo
        /// later wipes those records anyway.
        /// </summary>
        private bool ContinueIfAlreadyGrouped()
        {
            bool result = true;
            if (DBManager.Instance.GetGirderGroupingInfoCount() > 0)
            {
                DialogResult res = MessageBoxEx.Show(
                    TC._K("GirderGroupAlreadyExists"),
                    TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (res == DialogResult.No)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the grouping info of all four families. The grouping steps later add per-floor
        /// records with Add calls, and this wipe gives them an empty table to start from.
        /// </summary>
        private void InitDBGroupingInfo()
        {
            T_Key_List tg1 = new T_Key_List();

            DBManager.Instance.GetGirderGroupingInfoAllKeys(ref tg1);
            DBManager.Instance.DelGirderGroupingInfo(tg1);
            // The shared key list is cleared between families, so each delete receives only the
            // keys fetched just before it.
            tg1.Clear();

            DBManager.Instance.GetBeamGroupingInfoAllKeys(ref tg1);
            DBManager.Instance.DelBeamGroupingInfo(tg1);
            tg1.Clear();

            DBManager.Instance.GetFootingGirderGroupingInfoAllKeys(ref tg1);
            DBManager.Instance.DelFootingGirderGroupingInfo(tg1);
            tg1.Clear();

            DBManager.Instance.GetFootingBeamGroupingInfoAllKeys(ref tg1);
            DBManager.Instance.DelFootingBeamGroupingInfo(tg1);
        }

        /// <summary>
        /// Walks every floor key from the database and appends that floor's spans to the shared
        /// maps. As a result, the X and Y maps hold spans from all floors, which allows units to
        /// span several floors.
        /// </summary>
        private void GetGroupedByKindBeamMembers_All(
            out BeamSpanMaps structGroupedSpanMaps, 
            out BeamRebarMaps structGroupedRebarMaps)
        {
            structGroupedSpanMaps = new BeamSpanMaps();
            structGroupedRebarMaps = new BeamRebarMaps();

            int iFlrID = 0;
            Floor flr = null;
            T_Key_List listFloors = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref listFloors);
            for (int i = 0; i < listFloors.Count; i++)
            {
                iFlrID = listFloors[i];
                DBManager.Instance.GetFloor(iFlrID, ref flr);
                AppendGroupedByKindBeamMembers_Floor(flr, ref structGroupedSpanMaps, ref structGroupedRebarMaps);
            }
        }

        /// <summary>
        /// Reads every continuous rebar beam currently in the database and classifies it. It must
        /// run after MakeContRebarBeamDB has regenerated them.
        /// </summary>
        private void GetGroupedByConBeamMembers_All(
            out ConRebarBeamMaps structGroupedConRebarBeamMaps)
        {
            structGroupedConRebarBeamMaps = new ConRebarBeamMaps();

            T_Key_List listContRebarBeams = new T_Key_List();
            DBManager.Instance.GetContRebarBeamAllKeys(ref listContRebarBeams);

            AppendGroupedByKindConBeamMembers(listContRebarBeams, ref structGroupedConRebarBeamMaps);
        }
        /// <summary>
        /// The beam code parameter decides whether continuity follows frames or floors. Both paths
        /// replace all stored continuous rebar beams.
        /// </summary>
        private void MakeContRebarBeamDB(bool bIncludeSteelMembers)
        {
            if (ParaManager.Instance.BeamCode.IsBeamRebarSectionVeiwStyleByFrame)
            {
                //Generate Cont Rebar Beam by Frame Continuity
                MakeContRebarBeamDBByFrame(bIncludeSteelMembers);
            }
            else
            {
                //Generate Cont Rebar Beam by Floor Continuity
                MakeContRebarBeamDBByFloor(bIncludeSteelMembers);
            }
        }

        /// <summary>
        /// Deletes all stored continuous rebar beams first, then lets GenerateContRebarBeam.Execute
        /// produce the new set. This method does not write any results itself.
        /// </summary>
        private void MakeContRebarBeamDBByFloor(bool bIncludeSteelMembers)
        {
            T_Key_List listContRebarBeams = new T_Key_List();
            DBManager.Instance.GetContRebarBeamAllKeys(ref listContRebarBeams);
            DBManager.Instance.DelContRebarBeam(listContRebarBeams);
            GenerateContRebarBeam.Execute(bIncludeSteelMembers);
        }
        /// <summary>
        /// The frame-based generator returns its results in local maps instead of writing them.
        /// Generation therefore happens before the old records are deleted, and afterwards each
        /// returned beam is added under its generated key. The per-floor key map it also returns is
        /// not stored here.
        /// </summary>
        private void MakeContRebarBeamDBByFrame(bool bIncludeSteelMembers)
        {
            T_ContRebarBeam_Map ret_my_contrebarbem = new T_ContRebarBeam_Map();
            T_KeyList_Map ret_flr_my_contrebarbem = new T_KeyList_Map();
            GenerateContRebarBeamByFrame.Execute(ref ret_my_contrebarbem, ref ret_flr_my_contrebarbem, bIncludeSteelMembers);

            //remove all Continuous Rebar Beam data in DB
            T_Key_List listContRebarBeams = new T_Key_List();
            DBManager.Instance.GetContRebarBeamAllKeys(ref listContRebarBeams);
            DBManager.Instance.DelContRebarBeam(listContRebarBeams);

            //update the results
            foreach (int iID in ret_my_contrebarbem.Keys)
            {
                DBManager.Instance.AddContRebarBeam(iID, ret_my_contrebarbem[iID]);
            }
        }

        /// <summary>
        /// Appends to floor.ConBemKeys every continuous beam key whose unique ID resolves to
        /// iFlrID. Keys already in the list are kept, because the list is not cleared first.
        /// </summary>
        private void FillContBeamKeysInFloor(int iFlrID, ref Floor floor)
        {
            T_Key_List listContRebarBeams = new T_Key_List();
            DBManager.Instance.GetConBemAllKeys(ref listContRebarBeams);

            int iFlrIDFromKey = 0;
            foreach (int iKey in listContRebarBeams)
            {
                iFlrIDFromKey = DBManager.Instance.GetFloorFromUniqueID(iKey);
                if (iFlrIDFromKey == iFlrID)
                {
                    floor.ConBemKeys.Add(iKey);
                }
            }
        }

        /// <summary>
        /// For each span key listed on the floor, loads the span and its section, and falls back to
        /// a fresh BeamRebar of the section's shape when no rebar is stored. It then files the span
        /// and rebar under the same key in the matching kind and direction maps. Spans that fail to
        /// load, and kinds not listed in the switch, are skipped silently.
        /// </summary>
        private static void AppendGroupedByKindBeamMembers_Floor(Floor floor,
            ref BeamSpanMaps structGroupedSpanMaps, ref BeamRebarMaps structGroupedRebarMaps)
        {
            BemSpan bemSpan = null;
            BeamRebar rebarBeam = null;
            BarSection sectionBased = null;
            foreach (int iKey in floor.BemSpanKeys)
            {
                //Gather Data
                if (DBManager.Instance.GetBemSpan(iKey, ref bemSpan))
                {
                    DBManager.Instance.GetBarSection(bemSpan.SecID, ref sectionBased);
                    if (DBManager.Instance.GetBeamRebar(iKey, ref rebarBeam) == false)
                    {
                        rebarBeam = new BeamRebar(sectionBased.Shape);
                    }
                    // Steel (S) and R variants are folded into the plain beam or girder maps.
                    // Whether a span is steel is checked again per unit in
                    // MergeGroupingUnitsIfEqual, so steel and non-steel spans still end up in
                    // separate groups.
                    switch (bemSpan.Kind)
                    {
                        case EntityKindEnum.BX:
                        case EntityKindEnum.SBX:
                        case EntityKindEnum.RBX:
                            structGroupedSpanMaps.mapBeamsX.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapBeamRebarsX.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.BY:
                        case EntityKindEnum.SBY:
                        case EntityKindEnum.RBY:
                            structGroupedSpanMaps.mapBeamsY.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapBeamRebarsY.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.GX:
                        case EntityKindEnum.SGX:
                        case EntityKindEnum.RGX:
                            structGroupedSpanMaps.mapGirdersX.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapGirderRebarsX.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.GY:
                        case EntityKindEnum.SGY:
                        case EntityKindEnum.RGY:
                            structGroupedSpanMaps.mapGirdersY.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapGirderRebarsY.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.FGX:
                            structGroupedSpanMaps.mapFootingGirdersX.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapFootingGirderRebarsX.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.FGY:
                            structGroupedSpanMaps.mapFootingGirdersY.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapFootingGirderRebarsY.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.FBX:
                            structGroupedSpanMaps.mapFootingBeamsX.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapFootingBeamRebarsX.Add(iKey, rebarBeam);
                            break;
                        case EntityKindEnum.FBY:
                            structGroupedSpanMaps.mapFootingBeamsY.Add(iKey, bemSpan);
                            structGroupedRebarMaps.mapFootingBeamRebarsY.Add(iKey, rebarBeam);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Files each loadable continuous rebar beam by its Kind, using the same folding of S and R
        /// variants as the per-span split. Beams whose Kind falls outside the switch are left out
        /// of all maps and receive no name.
        /// </summary>
        private void AppendGroupedByKindConBeamMembers(
            T_Key_List listContRebarBeams,
            ref ConRebarBeamMaps structGroupedConRebarBeamMaps)
        {
            ContRebarBeam conGird = null;
            foreach (int iKey in listContRebarBeams)
            {
                if (DBManager.Instance.GetContRebarBeam(iKey, ref conGird))
                {
                    switch (conGird.Kind)
                    {
                        case EntityKindEnum.BX:
                        case EntityKindEnum.SBX:
                        case EntityKindEnum.RBX:
                            structGroupedConRebarBeamMaps.mapConBeamsX.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.BY:
                        case EntityKindEnum.SBY:
                        case EntityKindEnum.RBY:
                            structGroupedConRebarBeamMaps.mapConBeamsY.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.GX:
                        case EntityKindEnum.SGX:
                        case EntityKindEnum.RGX:
                            structGroupedConRebarBeamMaps.mapConGirdersX.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.GY:
                        case EntityKindEnum.SGY:
                        case EntityKindEnum.RGY:
                            structGroupedConRebarBeamMaps.mapConGirdersY.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.FGX:
                            structGroupedConRebarBeamMaps.mapConFootingGirdersX.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.FGY:
                            structGroupedConRebarBeamMaps.mapConFootingGirdersY.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.FBX:
                            structGroupedConRebarBeamMaps.mapConFootingBeamsX.Add(iKey, conGird);
                            break;
                        case EntityKindEnum.FBY:
                            structGroupedConRebarBeamMaps.mapConFootingBeamsY.Add(iKey, conGird);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the per-span pipeline for each of the eight maps: build node-pair units, merge
        /// equal units, then name and record them. The call order fixes the order in which names
        /// are requested from GroupingUtil for each kind.
        /// </summary>
        private void SetGroupsByEntityKind(
            ref BeamSpanMaps structSpanMaps,
            ref BeamRebarMaps structRebarMaps)
        {
            SetGroupsByEntityKind_Beam(structSpanMaps.mapBeamsX, EntityKindEnum.BX);
            SetGroupsByEntityKind_Girder(structSpanMaps.mapGirdersX, EntityKindEnum.GX);
            SetGroupsByEntityKind_FootingBeam(structSpanMaps.mapFootingBeamsX, EntityKindEnum.FBX);
            SetGroupsByEntityKind_FootingGirder(structSpanMaps.mapFootingGirdersX, EntityKindEnum.FGX);
            SetGroupsByEntityKind_Beam(structSpanMaps.mapBeamsY, EntityKindEnum.BY);
            SetGroupsByEntityKind_Girder(structSpanMaps.mapGirdersY, EntityKindEnum.GY);
            SetGroupsByEntityKind_FootingBeam(structSpanMaps.mapFootingBeamsY, EntityKindEnum.FBY);
            SetGroupsByEntityKind_FootingGirder(structSpanMaps.mapFootingGirdersY, EntityKindEnum.FGY);
        }

        /// <summary>
        /// Continuous mode names one family at a time, doing X and then Y for each family. This
        /// differs from the per-span overload, which does all X maps before all Y maps.
        /// </summary>
        private void SetGroupsByEntityKind(ref ConRebarBeamMaps structGroupedConRebarBeamMaps)
        {
            SetGroupNameToConGroupingUnits_Beam(structGroupedConRebarBeamMaps.mapConBeamsX, EntityKindEnum.BX);
            SetGroupNameToConGroupingUnits_Beam(structGroupedConRebarBeamMaps.mapConBeamsY, EntityKindEnum.BY);
            SetGroupNameToConGroupingUnits_Girder(structGroupedConRebarBeamMaps.mapConGirdersX, EntityKindEnum.GX);
            SetGroupNameToConGroupingUnits_Girder(structGroupedConRebarBeamMaps.mapConGirdersY, EntityKindEnum.GY);
            SetGroupNameToConGroupingUnits_FootingBeam(structGroupedConRebarBeamMaps.mapConFootingBeamsX, EntityKindEnum.FBX);
            SetGroupNameToConGroupingUnits_FootingBeam(structGroupedConRebarBeamMaps.mapConFootingBeamsY, EntityKindEnum.FBY);
            SetGroupNameToConGroupingUnits_FootingGirder(structGroupedConRebarBeamMaps.mapConFootingGirdersX, EntityKindEnum.FGX);
            SetGroupNameToConGroupingUnits_FootingGirder(structGroupedConRebarBeamMaps.mapConFootingGirdersY, EntityKindEnum.FGY);
        }

        /// <summary>
        /// Three steps: MakeNodeKeyGroupingUnitMap gathers spans sharing a node pair per floor;
        /// TryMergeGroupingUnits folds together units whose spans are equal; the naming step gives
        /// each resulting unit one name. The girder and footing variants below differ only in the
        /// naming and record type used in the last step.
        /// </summary>
        private void SetGroupsByEntityKind_Beam(T_BemSpan_Map mapBeams, EntityKindEnum enumEntityKind)
        {
            Dictionary<string, T_KeyList_Map> mapNodeGroupingUnit = MakeNodeKeyGroupingUnitMap(mapBeams);
            List<T_KeyList_Map> listGroupingUnitMaps = TryMergeGroupingUnits(mapNodeGroupingUnit);
            SetGroupNameToGroupingUnits_Beam(enumEntityKind, listGroupingUnitMaps);
        }

        private void SetGroupsByEntityKind_Girder(T_BemSpan_Map mapGirders, EntityKindEnum enumEntityKind)
        {
            Dictionary<string, T_KeyList_Map> mapNodeGroupingUnit = MakeNodeKeyGroupingUnitMap(mapGirders);
            List<T_KeyList_Map> listGroupingUnitMaps = TryMergeGroupingUnits(mapNodeGroupingUnit);
            SetGroupNameToGroupingUnits_Girder(enumEntityKind, listGroupingUnitMaps);
        }

        private void SetGroupsByEntityKind_FootingBeam(T_BemSpan_Map mapBeams, EntityKindEnum enumEntityKind)
        {
            Dictionary<string, T_KeyList_Map> mapNodeGroupingUnit = MakeNodeKeyGroupingUnitMap(mapBeams);
            List<T_KeyList_Map> listGroupingUnitMaps = TryMergeGroupingUnits(mapNodeGroupingUnit);
            SetGroupNameToGroupingUnits_FootingBeam(enumEntityKind, listGroupingUnitMaps);
        }

        private void SetGroupsByEntityKind_FootingGirder(T_BemSpan_Map mapGirders, EntityKindEnum enumEntityKind)
        {
            Dictionary<string, T_KeyList_Map> mapNodeGroupingUnit = MakeNodeKeyGroupingUnitMap(mapGirders);
            List<T_KeyList_Map> listGroupingUnitMaps = TryMergeGroupingUnits(mapNodeGroupingUnit);
            SetGroupNameToGroupingUnits_FootingGirder(enumEntityKind, listGroupingUnitMaps);
        }

        /// <summary>
        /// Each continuous beam gets one base name. Every distinct span along it is renamed
        /// base(1), base(2) and so on in ContBeamList order, and becomes a one-span group in the
        /// beam grouping info of the floor of the beam's first member. For example, members e1 and
        /// e2 on span 40 and e3 on span 41 give span 40 the name "N(1)" and span 41 "N(2)".
        /// </summary>
        private void SetGroupNameToConGroupingUnits_Beam(T_ContRebarBeam_Map mapConBems, EntityKindEnum entityKindEnum)
        {
            // Shared across all continuous beams in this call. A span already named through one
            // continuous beam is never renamed or recorded again through a later one.
            T_Key_List listDataKeysAlreadySearch = new T_Key_List();

            ContRebarBeam conbem = null;
            BemSpan bemspan = null;
            BeamGroupingInfo bginfo = null;
            Floor floor = null;
            string strGroupingName;
            int iFlrID;
            int iCount;
            int iSpanKey;
            BemSpan bemspan_new;
            T_Key_List listNew;
            foreach (int iConBeamKey in mapConBems.Keys)
            {
                // The base name is fetched once per continuous beam, before its members are
                // walked.
                strGroupingName = GroupingUtil.GetGroupingName(entityKindEnum);
                DBManager.Instance.GetContRebarBeam(iConBeamKey, ref conbem);
                // The floor is fixed by the first member of ContBeamList. Any member not found in
                // that floor's element-to-span map is skipped by the check below.
                iFlrID = DBManager.Instance.GetFloorFromUniqueID(conbem.ContBeamList[0]);

                iCount = 1;
                // Several members can map to the same span. The already-searched check keeps the
                // suffix counter from advancing for repeats, so suffixes stay consecutive per
                // span.
                foreach (int iMemKey in mapConBems[iConBeamKey].ContBeamList)
                {
                    DBManager.Instance.GetFloor(iFlrID, ref floor);

                    if (floor.BemEleBemSpanMap.Contains(iMemKey) == false)
                    {
                        continue;
                    }

                    iSpanKey = floor.BemEleBemSpanMap[iMemKey];

                    if (listDataKeysAlreadySearch.Contains(iSpanKey))  // for convenience..
                    {
                        continue;
                    }

                    DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                    // A renamed copy of the span is stored under the same key. ModifyBemEleName
                    // then carries the new name down to the span's elements.
                    bemspan_new = new BemSpan(bemspan);
                    bemspan_new.Name = string.Format("{0}({1})", strGroupingName, iCount++);
                    DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                    ModifyBemEleName(bemspan_new);

                    listNew = new T_Key_List();
                    listNew.Add(iSpanKey);
                    // The group key is the span key itself, with a one-element list, so in
                    // continuous mode each span is its own group. When the floor already has
                    // grouping info, the group is added to the returned object and no Add call
                    // follows.
                    if (DBManager.Instance.GetBeamGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(iSpanKey, listNew);
                    }
                    else
                    {
                        bginfo = new BeamGroupingInfo();
                        bginfo.Groups.Add(iSpanKey, listNew);
                        DBManager.Instance.AddBeamGroupingInfo(iFlrID, bginfo);
                    }

                    listDataKeysAlreadySearch.Add(iSpanKey);
                }
            }
        }

        /// <summary>
        /// Same flow as the beam variant above, but records the groups in the floor's
        /// GirderGroupingInfo.
        /// </summary>
        private void SetGroupNameToConGroupingUnits_Girder(T_ContRebarBeam_Map mapConBems, EntityKindEnum entityKindEnum)
        {
            T_Key_List listDataKeysAlreadySearch = new T_Key_List();

            ContRebarBeam conbem = null;
            BemSpan bemspan = null;
            GirderGroupingInfo bginfo = null;
            Floor floor = null;
            string strGroupingName;
            int iFlrID;
            int iCount;
            int iSpanKey;
            BemSpan bemspan_new;
            T_Key_List listNew;
            foreach (int iConBeamKey in mapConBems.Keys)
            {
                strGroupingName = GroupingUtil.GetGroupingName(entityKindEnum);
                DBManager.Instance.GetContRebarBeam(iConBeamKey, ref conbem);
                iFlrID = DBManager.Instance.GetFloorFromUniqueID(conbem.ContBeamList[0]);

                iCount = 1;
                foreach (int iMemKey in mapConBems[iConBeamKey].ContBeamList)
                {
                    DBManager.Instance.GetFloor(iFlrID, ref floor);

                    if (floor.BemEleBemSpanMap.Contains(iMemKey) == false)
                    {
                        continue;
                    }
                    
                    iSpanKey = floor.BemEleBemSpanMap[iMemKey];

                    if (listDataKeysAlreadySearch.Contains(iSpanKey))  // for convenience..
                    {
                        continue;
                    }

                    DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                    bemspan_new = new BemSpan(bemspan);
                    bemspan_new.Name = string.Format("{0}({1})", strGroupingName, iCount++);
                    DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                    ModifyBemEleName(bemspan_new);

                    listNew = new T_Key_List();
                    listNew.Add(iSpanKey);
                    if (DBManager.Instance.GetGirderGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(iSpanKey, listNew);
                    }
                    else
                    {
                        bginfo = new GirderGroupingInfo();
                        bginfo.Groups.Add(iSpanKey, listNew);
                        DBManager.Instance.AddGirderGroupingInfo(iFlrID, bginfo);
                    }

                    listDataKeysAlreadySearch.Add(iSpanKey);
                }
            }
        }

        /// <summary>
        /// Same flow as the beam variant, but records the groups in the floor's
        /// FootingBeamGroupingInfo.
        /// </summary>
        private void SetGroupNameToConGroupingUnits_FootingBeam(T_ContRebarBeam_Map mapConBems, EntityKindEnum entityKindEnum)
        {
            T_Key_List listDataKeysAlreadySearch = new T_Key_List();

            ContRebarBeam conbem = null;
            BemSpan bemspan = null;
            FootingBeamGroupingInfo bginfo = null;
            Floor floor = null;
            string strGroupingName;
            int iFlrID;
            int iCount;
            int iSpanKey;
            BemSpan bemspan_new;
            T_Key_List listNew;
            foreach (int iConBeamKey in mapConBems.Keys)
            {
                strGroupingName = GroupingUtil.GetGroupingName(entityKindEnum);
                DBManager.Instance.GetContRebarBeam(iConBeamKey, ref conbem);
                iFlrID = DBManager.Instance.GetFloorFromUniqueID(conbem.ContBeamList[0]);

                iCount = 1;
                foreach (int iMemKey in mapConBems[iConBeamKey].ContBeamList)
                {
                    DBManager.Instance.GetFloor(iFlrID, ref floor);

                    if (floor.BemEleBemSpanMap.Contains(iMemKey) == false)
                    {
                        continue;
                    }
                    
                    iSpanKey = floor.BemEleBemSpanMap[iMemKey];

                    if (listDataKeysAlreadySearch.Contains(iSpanKey))  // for convenience..
                    {
                        continue;
                    }

                    DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                    bemspan_new = new BemSpan(bemspan);
                    bemspan_new.Name = string.Format("{0}({1})", strGroupingName, iCount++);
                    DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                    ModifyBemEleName(bemspan_new);

                    listNew = new T_Key_List();
                    listNew.Add(iSpanKey);
                    if (DBManager.Instance.GetFootingBeamGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(iSpanKey, listNew);
                    }
                    else
                    {
                        bginfo = new FootingBeamGroupingInfo();
                        bginfo.Groups.Add(iSpanKey, listNew);
                        DBManager.Instance.AddFootingBeamGroupingInfo(iFlrID, bginfo);
                    }

                    listDataKeysAlreadySearch.Add(iSpanKey);
                }
            }
        }

        /// <summary>
        /// Same flow as the beam variant, but records the groups in the floor's
        /// FootingGirderGroupingInfo.
        /// </summary>
        private void SetGroupNameToConGroupingUnits_FootingGirder(T_ContRebarBeam_Map mapConBems, EntityKindEnum entityKindEnum)
        {
            T_Key_List listDataKeysAlreadySearch = new T_Key_List();

            ContRebarBeam conbem = null;
            BemSpan bemspan = null;
            FootingGirderGroupingInfo bginfo = null;
            Floor floor = null;
            string strGroupingName;
            int iFlrID;
            int iCount;
            int iSpanKey;
            BemSpan bemspan_new;
            T_Key_List listNew;
            foreach (int iConBeamKey in mapConBems.Keys)
            {
                strGroupingName = GroupingUtil.GetGroupingName(entityKindEnum);
                DBManager.Instance.GetContRebarBeam(iConBeamKey, ref conbem);
                iFlrID = DBManager.Instance.GetFloorFromUniqueID(conbem.ContBeamList[0]);

                iCount = 1;
                foreach (int iMemKey in mapConBems[iConBeamKey].ContBeamList)
                {
                    DBManager.Instance.GetFloor(iFlrID, ref floor);

                    if (floor.BemEleBemSpanMap.Contains(iMemKey) == false)
                    {
                        continue;
                    }
                    
                    iSpanKey = floor.BemEleBemSpanMap[iMemKey];

                    if (listDataKeysAlreadySearch.Contains(iSpanKey))  // for convenience..
                    {
                        continue;
                    }

                    DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                    bemspan_new = new BemSpan(bemspan);
                    bemspan_new.Name = string.Format("{0}({1})", strGroupingName, iCount++);
                    DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                    ModifyBemEleName(bemspan_new);

                    listNew = new T_Key_List();
                    listNew.Add(iSpanKey);
                    if (DBManager.Instance.GetFootingGirderGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(iSpanKey, listNew);
                    }
                    else
                    {
                        bginfo = new FootingGirderGroupingInfo();
                        bginfo.Groups.Add(iSpanKey, listNew);
                        DBManager.Instance.AddFootingGirderGroupingInfo(iFlrID, bginfo);
                    }

                    listDataKeysAlreadySearch.Add(iSpanKey);
                }
            }
        }

        /// <summary>
        /// Every span of a unit, on every floor, receives the same name, which is fetched once per
        /// unit. Each floor's span list becomes one group in that floor's beam grouping info, keyed
        /// by the list's first span key. A unit covering 1F [10, 11] and 2F [20] yields one name,
        /// group 10 → [10, 11] on 1F and group 20 → [20] on 2F.
        /// </summary>
        private void SetGroupNameToGroupingUnits_Beam(EntityKindEnum entityKind, List<T_KeyList_Map> listGroupingUnitMaps)
        {
            BemSpan bemspan = null;
            BemSpan bemspan_new;
            BeamGroupingInfo bginfo = null;

            for (int i_unit = 0; i_unit < listGroupingUnitMaps.Count; i_unit++)
            {
                T_KeyList_Map mapGroupingUnit = (T_KeyList_Map)listGroupingUnitMaps[i_unit];
                string strGroupingName = GroupingUtil.GetGroupingName(entityKind);
                foreach (KeyValuePair<int, T_Key_List> kvp in mapGroupingUnit)
                {
                    int iFlrID = kvp.Key;
                    T_Key_List listBeamEleIDs = kvp.Value;
                    foreach (int iSpanKey in listBeamEleIDs)
                    {
                        DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                        bemspan_new = new BemSpan(bemspan);
                        bemspan_new.Name = strGroupingName;
                        DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                        ModifyBemEleName(bemspan_new);
                    }
                    // The list object from the unit map is stored directly as the group, so it
                    // carries any span keys merged into it earlier.
                    if (DBManager.Instance.GetBeamGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(listBeamEleIDs[0], listBeamEleIDs);
                    }
                    else
                    {
                        bginfo = new BeamGroupingInfo();
                        bginfo.Groups.Add(listBeamEleIDs[0], listBeamEleIDs);
                        DBManager.Instance.AddBeamGroupingInfo(iFlrID, bginfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same naming and recording as the beam variant above, but writes into the floor's
        /// GirderGroupingInfo.
        /// </summary>
        private void SetGroupNameToGroupingUnits_Girder(EntityKindEnum entityKind, List<T_KeyList_Map> listGroupingUnitMaps)
        {
            BemSpan bemspan = null;
            BemSpan bemspan_new;
            GirderGroupingInfo bginfo = null;
            for (int i_unit = 0; i_unit < listGroupingUnitMaps.Count; i_unit++)
            {
                T_KeyList_Map mapGroupingUnit = (T_KeyList_Map)listGroupingUnitMaps[i_unit];
                string strGroupingName = GroupingUtil.GetGroupingName(entityKind);
                foreach (KeyValuePair<int, T_Key_List> kvp in mapGroupingUnit)
                {
                    int iFlrID = kvp.Key;
                    T_Key_List listGirderIDs = kvp.Value;
                    foreach (int iSpanKey in listGirderIDs)
                    {
                        DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                        bemspan_new = new BemSpan(bemspan);
                        bemspan_new.Name = strGroupingName;
                        DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                        ModifyBemEleName(bemspan_new);
                    }
                    if (DBManager.Instance.GetGirderGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(listGirderIDs[0], listGirderIDs);
                    }
                    else
                    {
                        bginfo = new GirderGroupingInfo();
                        bginfo.Groups.Add(listGirderIDs[0], listGirderIDs);
                        DBManager.Instance.AddGirderGroupingInfo(iFlrID, bginfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same naming and recording as the beam variant above, but writes into the floor's
        /// FootingBeamGroupingInfo.
        /// </summary>
        private void SetGroupNameToGroupingUnits_FootingBeam(EntityKindEnum entityKind, List<T_KeyList_Map> listGroupingUnitMaps)
        {
            BemSpan bemspan = null;
            BemSpan bemspan_new;
            FootingBeamGroupingInfo bginfo = null;

            for (int i_unit = 0; i_unit < listGroupingUnitMaps.Count; i_unit++)
            {
                T_KeyList_Map mapGroupingUnit = (T_KeyList_Map)listGroupingUnitMaps[i_unit];
                string strGroupingName = GroupingUtil.GetGroupingName(entityKind);
                foreach (KeyValuePair<int, T_Key_List> kvp in mapGroupingUnit)
                {
                    int iFlrID = kvp.Key;
                    T_Key_List listBeamEleIDs = kvp.Value;
                    foreach (int iSpanKey in listBeamEleIDs)
                    {
                        DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                        bemspan_new = new BemSpan(bemspan);
                        bemspan_new.Name = strGroupingName;
                        DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                        ModifyBemEleName(bemspan_new);
                    }
                    if (DBManager.Instance.GetFootingBeamGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(listBeamEleIDs[0], listBeamEleIDs);
                    }
                    else
                    {
                        bginfo = new FootingBeamGroupingInfo();
                        bginfo.Groups.Add(listBeamEleIDs[0], listBeamEleIDs);
                        DBManager.Instance.AddFootingBeamGroupingInfo(iFlrID, bginfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same naming and recording as the beam variant above, but writes into the floor's
        /// FootingGirderGroupingInfo.
        /// </summary>
        private void SetGroupNameToGroupingUnits_FootingGirder(EntityKindEnum entityKind, List<T_KeyList_Map> listGroupingUnitMaps)
        {
            BemSpan bemspan = null;
            BemSpan bemspan_new;
            FootingGirderGroupingInfo bginfo = null;
            for (int i_unit = 0; i_unit < listGroupingUnitMaps.Count; i_unit++)
            {
                T_KeyList_Map mapGroupingUnit = (T_KeyList_Map)listGroupingUnitMaps[i_unit];
                string strGroupingName = GroupingUtil.GetGroupingName(entityKind);
                foreach (KeyValuePair<int, T_Key_List> kvp in mapGroupingUnit)
                {
                    int iFlrID = kvp.Key;
                    T_Key_List listGirderIDs = kvp.Value;
                    foreach (int iSpanKey in listGirderIDs)
                    {
                        DBManager.Instance.GetBemSpan(iSpanKey, ref bemspan);
                        bemspan_new = new BemSpan(bemspan);
                        bemspan_new.Name = strGroupingName;
                        DBManager.Instance.AddBemSpan(iSpanKey, bemspan_new);
                        ModifyBemEleName(bemspan_new);
                    }
                    if (DBManager.Instance.GetFootingGirderGroupingInfo(iFlrID, ref bginfo))
                    {
                        bginfo.Groups.Add(listGirderIDs[0], listGirderIDs);
                    }
                    else
                    {
                        bginfo = new FootingGirderGroupingInfo();
                        bginfo.Groups.Add(listGirderIDs[0], listGirderIDs);
                        DBManager.Instance.AddFootingGirderGroupingInfo(iFlrID, bginfo);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the starting units. Each distinct "left/right" node pair becomes one unit mapping
        /// floor ID to the span keys on that floor with that pair. Spans whose node pair matches
        /// across floors therefore start in the same unit. Spans that fail to load are left out.
        /// </summary>
        private static Dictionary<string, T_KeyList_Map> MakeNodeKeyGroupingUnitMap(T_BemSpan_Map mapSpans)
        {
            BemSpan spanOneOfToBeGrouped = null;
            //좌표별 그룹핑맵(key=string(Ltoright_x/R_x); value=<int>uniqueID>): 
            Dictionary<string, T_KeyList_Map> mapCoorGroupingUnit =
                new Dictionary<string, T_KeyList_Map>(); //<key=Left node ID/right, value=GroupingInfo>:절점네트워크 중첩 정보 관리 맵

            T_KeyList_Map mapNode = null; //[key=층ID, value=key리스트]
            foreach (int iDataKey in mapSpans.Keys)
            {
                if (DBManager.Instance.GetBemSpan(iDataKey, ref spanOneOfToBeGrouped))
                {
                    // The key is direction-sensitive. A span with NodeIDL 12 and NodeIDR 15 gives
                    // "12/15", while a reversed span gives "15/12" and lands in a different unit.
                    string strNodeID = string.Format("{0}/{1}", spanOneOfToBeGrouped.NodeIDL, spanOneOfToBeGrouped.NodeIDR);
                    // The floor is derived from the span's unique key rather than from the floor
                    // being iterated, because the input map mixes spans from all floors.
                    int iFlrID = DBManager.Instance.GetFloorFromUniqueID(iDataKey);

                    if (mapCoorGroupingUnit.TryGetValue(strNodeID, out mapNode))
                    {
                        //이미 좌표가 존재할 경우: 
                        if (mapNode.ContainsKey(iFlrID))
                        {
                            //해당 층이 있을 경우: 리스트 얻어와서 리스트에 추가
                            T_Key_List listBaseNode = mapNode[iFlrID];
                            listBaseNode.Add(iDataKey);
                        }
                        else
                        {
                            //없는 층일 경우:(예: 1F WG1이, 2F의 WG1/(WB1&WB2) 어떤  하나와 그루핑되는 경우)
                            T_Key_List listBaseNode = new T_Key_List();
                            listBaseNode.Add(iDataKey);
                            mapNode.Add(iFlrID, listBaseNode);
                        }
                    }
                    else
                    {
                        //없는 좌표일 경우:
                        mapNode = new T_KeyList_Map(); //<key=frID,value=<int>uniqueID list (bem spans in same node ...)
                        // First span at this node pair: a new unit is started with a single floor
                        // entry.
                        T_Key_List listBemSpanKeySameNode = new T_Key_List();
                        listBemSpanKeySameNode.Add(iDataKey);
                        mapNode.Add(iFlrID, listBemSpanKeySameNode);
                        mapCoorGroupingUnit.Add(strNodeID, mapNode);
                    }
                }
            }
            return mapCoorGroupingUnit;
        }
        /// <summary>
        /// Pairwise merge over the units in dictionary order. Each unit is compared with every
        /// later one, and on a match the later unit's keys are appended to the earlier one and the
        /// later unit is dropped. The result is the list of surviving units, each of which receives
        /// one name.
        /// </summary>
        private List<T_KeyList_Map> TryMergeGroupingUnits(Dictionary<string, T_KeyList_Map> searchGirGrpLnMap)
        {
            List<T_KeyList_Map> listGroupingUnitMaps = new List<T_KeyList_Map>();
            foreach (T_KeyList_Map mapCurNodes in searchGirGrpLnMap.Values)
            {
                listGroupingUnitMaps.Add(mapCurNodes);
            }

            for (int iCur = 0; iCur < listGroupingUnitMaps.Count - 1; iCur++)
            {
                T_KeyList_Map mapCur = listGroupingUnitMaps[iCur];
                for (int iComp = iCur + 1; iComp < listGroupingUnitMaps.Count; iComp++)
                {
                    T_KeyList_Map mapComp = listGroupingUnitMaps[iComp];
                    if (MergeGroupingUnitsIfEqual(ref mapCur, mapComp))
                    {
                        // Removing at iComp and decrementing keeps the scan aligned. With units
                        // [A, B, C], if B merges into A, then C shifts to index 1 and is compared
                        // next instead of being skipped.
                        listGroupingUnitMaps.RemoveAt(iComp--);
                    }
                }
            }
            return listGroupingUnitMaps;
        }
        /// <summary>
        /// Units match only if they cover the same number of floors and the same floor IDs, and if
        /// on every floor the first span of each list agrees in steel-ness, length within the
        /// grouping tolerance, section and, for non-steel spans, rebar. On success, unit2's lists
        /// are appended to unit1's, changing unit1 in place; unit2 itself is left unchanged.
        /// </summary>
        private bool MergeGroupingUnitsIfEqual(ref T_KeyList_Map unitGroup1, T_KeyList_Map unitGroup2)
        {
            // Equal counts, together with every floor of unit1 being found in unit2 below, mean
            // both units cover exactly the same floors.
            if (unitGroup1.Count != unitGroup2.Count)
            {
                return false;
            }
            T_Key_List keyList1;
            T_Key_List keyList2;
            BemSpan span1 = null;
            BemSpan span2 = null;
            BarSection section1 = null;
            BarSection section2 = null;
            BeamRebar rebar1 = null;
            BeamRebar rebar2 = null;

            bool bIsSteelGirderLike1;
            bool bIsSteelGirderLike2;
            foreach (int iFlrID in unitGroup1.Keys)
            {
                keyList1 = unitGroup1[iFlrID];
                if (unitGroup2.TryGetValue(iFlrID, out keyList2) == false)
                {
                    return false;
                }
                if (keyList1.Count == 0 || keyList2.Count == 0)
                {
                    return false;
                }

                // Only the first span of each floor list is compared. Appended keys go to the end,
                // so a grown unit keeps being judged by its original representative span.
                if (DBManager.Instance.GetBemSpan(keyList1[0], ref span1) == false)
                {
                    return false;
                }
                if (DBManager.Instance.GetBemSpan(keyList2[0], ref span2) == false)
                {
                    return false;
                }
                // Steel beams and steel girders count as one class here, so a steel beam and a
                // steel girder pass this check together.
                bIsSteelGirderLike1 = EntityKindFinder.IsSteelBeam(span1.Kind) ||
                    EntityKindFinder.IsSteelGirder(span1.Kind);
                bIsSteelGirderLike2 = EntityKindFinder.IsSteelBeam(span2.Kind) ||
                    EntityKindFinder.IsSteelGirder(span2.Kind);
                if (bIsSteelGirderLike1 != bIsSteelGirderLike2)
                {
                    return false;
                }
                // The length difference must be zero within BeamGroupingLengthTolerance. For
                // example, with a tolerance of 10, lengths 6000 and 6005 pass and 6000 and 6020
                // fail.
                if (GMU2D.IsZero(span1.GetLength() - span2.GetLength(), ParaManager.Instance.BeamCode.BeamGroupingLengthTolerance) == false)
                {
                    return false;
                }
                DBManager.Instance.GetBarSection(span1.SecID, ref section1);
                DBManager.Instance.GetBarSection(span2.SecID, ref section2);
                if (section1.Equals(section2) == false)
                {
                    return false;
                }
                // Rebar is compared only when both spans are non-steel. If both spans have no
                // stored rebar, the check passes.
                if (bIsSteelGirderLike1 == false && bIsSteelGirderLike2 == false)
                {
                    DBManager.Instance.GetBeamRebar(keyList1[0], ref rebar1);
                    DBManager.Instance.GetBeamRebar(keyList2[0], ref rebar2);
                    if ((rebar1 == null && rebar2 != null) ||
                        (rebar1 != null && rebar2 == null))
                    {
                        // such case never happens in the DB in the current version.
                        return false;
                    }
                    else if (rebar1 != null && rebar2 != null)
                    {
                        if (rebar1.Equals(rebar2) == false)
                        {
                            return false;
                        }
                    }
                }
            }
            // The append runs only after every floor has passed, so a failed comparison never
            // leaves a unit partly merged.
            foreach (int iFlrID in unitGroup1.Keys)
            {
                keyList1 = unitGroup1[iFlrID];
                keyList1.AddRange(unitGroup2[iFlrID]);
            }
            return true;
        }
        /// <summary>
        /// Performs the same checks and the same in-place append as MergeGroupingUnitsIfEqual, step
        /// for step.
        /// </summary>
        private bool MergeGroupingUnitsIfEqual_In(ref T_KeyList_Map unitGroup1, T_KeyList_Map unitGroup2)
        {
            if (unitGroup1.Count != unitGroup2.Count)
            {
                return false;
            }
            T_Key_List keyList1;
            T_Key_List keyList2;
            BemSpan span1 = null;
            BemSpan span2 = null;
            BarSection section1 = null;
            BarSection section2 = null;
            BeamRebar rebar1 = null;
            BeamRebar rebar2 = null;

            bool bIsSteelGirderLike1;
            bool bIsSteelGirderLike2;
            foreach (int iFlrID in unitGroup1.Keys)
            {
                keyList1 = unitGroup1[iFlrID];
                if (unitGroup2.TryGetValue(iFlrID, out keyList2) == false)
                {
                    return false;
                }
                if (keyList1.Count == 0 || keyList2.Count == 0)
                {
                    return false;
                }

                if (DBManager.Instance.GetBemSpan(keyList1[0], ref span1) == false)
                {
                    return false;
                }
                if (DBManager.Instance.GetBemSpan(keyList2[0], ref span2) == false)
                {
                    return false;
                }
                bIsSteelGirderLike1 = EntityKindFinder.IsSteelBeam(span1.Kind) ||
                    EntityKindFinder.IsSteelGirder(span1.Kind);
                bIsSteelGirderLike2 = EntityKindFinder.IsSteelBeam(span2.Kind) ||
                    EntityKindFinder.IsSteelGirder(span2.Kind);
                if (bIsSteelGirderLike1 != bIsSteelGirderLike2)
                {
                    return false;
                }
                if (GMU2D.IsZero(span1.GetLength() - span2.GetLength(), ParaManager.Instance.BeamCode.BeamGroupingLengthTolerance) == false)
                {
                    return false;
                }
                DBManager.Instance.GetBarSection(span1.SecID, ref section1);
                DBManager.Instance.GetBarSection(span2.SecID, ref section2);
                if (section1.Equals(section2) == false)
                {
                    return false;
                }
                if (bIsSteelGirderLike1 == false && bIsSteelGirderLike2 == false)
                {
                    DBManager.Instance.GetBeamRebar(keyList1[0], ref rebar1);
                    DBManager.Instance.GetBeamRebar(keyList2[0], ref rebar2);
                    if ((rebar1 == null && rebar2 != null) ||
                        (rebar1 != null && rebar2 == null))
                    {
                        // such case never happens in the DB in the current version.
                        return false;
                    }
                    else if (rebar1 != null && rebar2 != null)
                    {
                        if (rebar1.Equals(rebar2) == false)
                        {
                            return false;
                        }
                    }
                }
            }
            foreach (int iFlrID in unitGroup1.Keys)
            {
                keyList1 = unitGroup1[iFlrID];
                keyList1.AddRange(unitGroup2[iFlrID]);
            }
            return true;
        }

        /// <summary>
        /// For each element ID listed on the span, stores a copy of the loaded element under the
        /// same key, carrying the span's current name. Elements that fail to load are skipped.
        /// Callers rename the span first, so the elements pick up the new name.
        /// </summary>
        public static void ModifyBemEleName(BemSpan bemspan)
        {
            BemEle bemele = null;
            BemEle bemele_new;
            foreach (int iEleKey in bemspan.BeamEleIDs)
            {
                if (DBManager.Instance.GetBemEle(iEleKey, ref bemele))
                {
                    bemele_new = new BemEle(bemele);
                    bemele_new.Name = bemspan.Name;
                    DBManager.Instance.AddBemEle(iEleKey, bemele_new);
                }
            }
        }

        /// <summary>
        /// Returns the first floor plus each floor whose beams differ from the most recently listed
        /// floor. It returns an empty list when there are no floors. With floors [1, 2, 3, 4],
        /// where 2 matches 1, 3 differs from 1, and 4 matches 3, the result is [1, 3].
        /// </summary>
        public T_Key_List GetSimilarFloors()
        {
            T_Key_List listSimilarFloors = new T_Key_List();

            //iFrID로 iFrel 키값 전부 알아 가지고 오기.
            T_Key_List listFloors = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref listFloors);
            if (listFloors.Count == 0)
            {
                return listSimilarFloors;
            }
            listSimilarFloors.Add(listFloors[0]);
            if (listFloors.Count == 1)
            {
                return listSimilarFloors;
            }

            //  iFrel 키값 전부 알아가지고 온거 반복으로 비교...
            int baseKey = listFloors[0];

            // Each floor is compared with the last listed floor, not with its immediate
            // predecessor, so a slow drift across floors is measured from the last change point.
            for (int i = 1; i < listFloors.Count; i++)
            {
                int iCurKey = listFloors[i];
                if (CompareFloorBeams(baseKey, iCurKey) == false)
                {
                    listSimilarFloors.Add(iCurKey);
                    // The base moves only when a floor is added, which keeps later comparisons
                    // against the newest distinct layout.
                    baseKey = iCurKey;
                }
            }
            return listSimilarFloors;
        }

        /// <summary>
        /// True when both floors load, the first floor has at least one span, both floors have the
        /// same number of spans, and every loadable span of the second floor has a span in the
        /// first floor with the same node pair, Kind and an equal section.
        /// </summary>
        private bool CompareFloorBeams(int curFloorKey, int compFloorKey)
        {
            bool result = true;

            Floor curFloor = null;
            Floor compFloor = null;
            if (DBManager.Instance.GetFloor(curFloorKey, ref curFloor) == false)
            {
                return false;
            }
            if (DBManager.Instance.GetFloor(compFloorKey, ref compFloor) == false)
            {
                return false;
            }
            // A first floor with no spans is always reported as different. A floor without beams
            // is therefore never treated as matching.
            if (curFloor.BemSpanKeys.Count == 0 ||
                curFloor.BemSpanKeys.Count != compFloor.BemSpanKeys.Count)
            {
                return false;
            }
            string strNode = string.Empty;
            BemSpan curBeam = null;
            BemSpan compBeam = null;

            // Maps the node-pair key to a span key for the first floor. If two spans share a pair,
            // the later one overwrites the earlier entry.
            Dictionary<string, int> mapBeam = new Dictionary<string, int>();
            foreach (int iBemKey in curFloor.BemSpanKeys)
            {
                if (DBManager.Instance.GetBemSpan(iBemKey, ref curBeam))
                {
                    strNode = string.Format("{0}/{1}", curBeam.NodeIDL, curBeam.NodeIDR);
                    mapBeam[strNode] = iBemKey;
                }
            }
            foreach (int iBemKey in compFloor.BemSpanKeys)
            {
                if (DBManager.Instance.GetBemSpan(iBemKey, ref compBeam))
                {
                    strNode = string.Format("{0}/{1}", compBeam.NodeIDL, compBeam.NodeIDR);
                    // A node pair missing from the first floor ends the comparison at once with
                    // false.
                    if (!mapBeam.ContainsKey(strNode))
                    {
                        result = false;
                        break;
                    }
                    DBManager.Instance.GetBemSpan(mapBeam[strNode], ref curBeam);
                    if (curBeam.Kind != compBeam.Kind)
                    {
                        result = false;
                        break;
                    }
                    if (CompareSection(curBeam.SecID, compBeam.SecID) == false)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false if either section fails to load; otherwise the result is BarSection.Equals
        /// on the two loaded sections.
        /// </summary>
        private bool CompareSection(int curSectId, int compSectId)
        {
            BarSection curSection = null;
            BarSection compSection = null;
            if (DBManager.Instance.GetBarSection(curSectId, ref curSection) == false)
            {
                return false;
            }
            if (DBManager.Instance.GetBarSection(compSectId, ref compSection) == false)
            {
                return false;
            }
            return curSection.Equals(compSection);
        }
    }
}
