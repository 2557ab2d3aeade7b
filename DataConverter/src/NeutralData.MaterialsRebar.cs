/*
 * Moves a model's design data into the application's parameter and database stores. The material
 * codes and the rebar reference table set ParaManager's current codes first. Concretes, rebar
 * sizes and grades, project information, floors and materials are then rebuilt from the record
 * tables such as cDesignMaterial, cDesignCode and cFloor. Per-floor material use gathered through
 * SetFloorMaterial into _flrMaterial feeds the general-note material lists. Beam helpers turn one
 * section's design result into bar layers, stirrups, side bars and required areas, snapping
 * spacings to preference lists when _isChangeRebarSpace is set. Node and axis helpers order member
 * ends and look up axes in _nodeKeysAxisTable, which DataCreate_AxisDB builds through GenElems
 * beside the other member-data reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using GeneralNote = DBMS.AppDB.DataClass.Parameters.GeneralNote;

using NORBEVIA.Code;
using NORBEVIA.DesgnRebar;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using IntList = NORBEVIA.MathLib.IntList;

using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter
{
    /// <summary>
    /// The steps of the base converter that its partial files call and do not hold: the
    /// material codes and the rebar reference, floors, materials, project information, node
    /// ordering, beam areas and bars, the spacing snap and the shape tests, as the IT converter
    /// has them; and the axes and member data read from the analysis elements (GenElems).
    /// </summary>
    public partial class NeutralData
    {
        /// <summary>
        /// The concrete and rebar material codes ParaManager knows (its RebarReference files are
        /// Rebar_&lt;name&gt;.xml): 0 for any other name.
        /// </summary>
        private static int MaterialCodeOf(string name)
        {
            // Exact, case-sensitive match on the full name including the "(RC)" suffix, so "EN"
            // and "EN04" are different codes.
            switch (name)
            {
                case "EN(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.EC;
                case "EN04(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004;
                case "UNI(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.UI;
                case "NTC08(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008;
                case "BS(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.BS;
                case "IS(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.IS;
                case "ASTM(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM;
                case "NTC18(RC)": return DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018;
            }
            // Both ReadConcMatl and ReadRebarRefence treat 0 as unsupported and stop the import
            // with a message.
            return 0;
        }

        /// <summary>
        /// Sets CurrentConcreteMaterialCode from the concrete materials (a blank or "None" code
        /// with a design fc is taken as EN04, as the IT converter does); an unknown code stops
        /// the import with a message.
        /// </summary>
        private bool ReadConcMatl()
        {
            R_DesignMaterial r = new R_DesignMaterial();
            // Enumerates keys only; the data for each key is fetched with Get into the one reused
            // record r.
            IEnumerator enu = this.cDesignMaterial.GetEnumerator();
            while (enu.MoveNext())
            {
                r.Key = (S_DesignMaterial_K)enu.Current;
                this.cDesignMaterial.Get(r.Key, ref r.Data);
                // Steel, SRC and other types are skipped, so a model with no concrete leaves the
                // current concrete code untouched and still returns true.
                if (r.Data.Type != "C") continue;

                string code = r.Data.Data1.CodeName;
                // Example: code "" with fc 30e6 gives EC2004, while code "" with fc 0 goes to
                // MaterialCodeOf, which returns 0 and fails the import.
                int i = ((code == "None" || code == "") && r.Data.Data1.Design.C_fc > 0)
                    ? DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004 : MaterialCodeOf(code);
                if (i == 0)
                {
                    MessageBoxEx2.Show(string.Format("{0} is not supported.", code), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Each concrete material overwrites this value, so with several concrete materials
                // the last one enumerated sets it.
                ParaManager.Instance.CurrentConcreteMaterialCode = (uint)i;
            }
            return true;
        }

        /// <summary>
        /// Sets CurrentRebarMaterialCode from the design code's rebar material and reads its
        /// reference table ..\data\RebarReference\Rebar_&lt;code&gt;.xml beside the program;
        /// the converted bar and grade lists are written back into the design code record. A
        /// missing table is skipped, as the IT and ACI converters do.
        /// </summary>
        private bool ReadRebarRefence()
        {
            R_DesignCode r = new R_DesignCode();
            // The design code table is read through its single key.
            r.Key = this.cDesignCode.GetKey();
            this.cDesignCode.Get(r.Key, ref r.Data);
            int code = MaterialCodeOf(r.Data.RebarMaterialCode);
            if (code == 0)
            {
                MessageBoxEx2.Show(string.Format("{0} is not supported.", r.Data.RebarMaterialCode), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            ParaManager.Instance.CurrentRebarMaterialCode = (uint)code;

            // The path is relative to the executable's folder, one level up, and the file name
            // uses the raw code name; "EN04(RC)" gives Rebar_EN04(RC).xml.
            string file = new DirectoryInfo(Application.StartupPath).FullName
                + "\\..\\data\\RebarReference\\Rebar_" + r.Data.RebarMaterialCode + ".xml";
            // Cleared first, so a missing file leaves _rebarRef null rather than a table left from
            // an earlier read.
            _rebarRef = null;
            if (File.Exists(file))
            {
                using (StreamReader reader = new StreamReader(file))
                    _rebarRef = (RebarReference)new XmlSerializer(typeof(RebarReference)).Deserialize(reader);
                // Converts the reference's bars and grades into the record's RebarList and
                // RebarMatlList. Add then writes the record back under the same key, so
                // DataConvert_RebarAndMaterial, which reads these lists from the table, sees the
                // converted ones when it runs after this.
                _rebarRef.ConvertUnitCopy(ref r.Data.RebarList, ref r.Data.RebarMatlList);
                this.cDesignCode.Add(r.Key, r.Data);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds ParaManager's concrete list from scratch, with one entry per concrete material
        /// keyed by its grade name and fc scaled by Nm2_Nmm2.
        /// </summary>
        private void DataConvert_Concretes()
        {
            ParaManager.Instance.Concretes.Datas.Clear();
            R_DesignMaterial r = new R_DesignMaterial();
            IEnumerator enu = this.cDesignMaterial.GetEnumerator();
            while (enu.MoveNext())
            {
                r.Key = (S_DesignMaterial_K)enu.Current;
                this.cDesignMaterial.Get(r.Key, ref r.Data);
                if (r.Data.Type == "C")
                {
                    DBMS.AppDB.DataClass.Codes.ConcreteStruc cs = new DBMS.AppDB.DataClass.Codes.ConcreteStruc(r.Data.Data1.CodeName, r.Data.Data1.CodeMatlName, r.Data.Data1.Design.C_fc * Nm2_Nmm2);
                    ParaManager.Instance.Concretes.Datas.Add(r.Data.Data1.CodeMatlName, cs);
                }
            }
        }

        private void DataConvert_RebarAndMaterial()
        {
            ParaManager.Instance.Rebars.Datas.Clear();
            ParaManager.Instance.RebarGrades.Datas.Clear();
            // After clearing, Init_Rebars refills the default set; the loop below updates entries
            // of the same name or adds new ones.
            ParaManager.Instance.Init_Rebars();
            R_DesignCode r = new R_DesignCode();
            r.Key = this.cDesignCode.GetKey();
            this.cDesignCode.Get(r.Key, ref r.Data);
            for (int i = 0; i < r.Data.RebarList.Length; i++)
            {
                S_REBAR_D rebar = r.Data.RebarList[i];
                // For an existing name, its diameter, area and weight are replaced in place rather
                // than re-added.
                if (!ParaManager.Instance.Rebars.Datas.Contains(rebar.Name))
                {
                    // Area is scaled by sqm_mm and weight by _N_kgf into the units ParaManager
                    // stores.
                    DBMS.AppDB.DataClass.Codes.RebarObjStruc rs = new DBMS.AppDB.DataClass.Codes.RebarObjStruc(rebar.Name, rebar.Orb, rebar.Area * sqm_mm, rebar.Weight * _N_kgf);
                    ParaManager.Instance.Rebars.Datas.Add(rebar.Name, rs);
                }
                else
                {
                    DBMS.AppDB.DataClass.Codes.RebarObjStruc change_rs = ParaManager.Instance.Rebars.Datas[rebar.Name];
                    change_rs.Dia = rebar.Orb;
                    change_rs.As = rebar.Area * sqm_mm;
                    change_rs.Weight = rebar.Weight * _N_kgf;
                }
            }
            for (int i = 0; i < r.Data.RebarMatlList.Length; i++)
            {
                S_REBARMATL_D rebarMatl = r.Data.RebarMatlList[i];
                // Grades are added without the presence check the bars get; yield strength is
                // scaled by Nm2_Nmm2.
                DBMS.AppDB.DataClass.Codes.RebarGradeStruc rgs = new DBMS.AppDB.DataClass.Codes.RebarGradeStruc(r.Data.RebarMaterialCode, rebarMatl.Name, rebarMatl.Fy * Nm2_Nmm2);
                ParaManager.Instance.RebarGrades.Datas.Add(rebarMatl.Name, rgs);
            }
        }

        /// <summary>
        /// Copies project information record 1 into ParaManager.ProjectInformation; each two-string
        /// field gets an empty second string.
        /// </summary>
        private void DataConvert_ProjectInfo()
        {
            R_ProjectInfo rProjectInfo = new R_ProjectInfo();
            rProjectInfo.Key = cProjectInfo.GetKey(1);
            cProjectInfo.Get(rProjectInfo.Key, ref rProjectInfo.Data);

            ProjectInformation projectInfo = ParaManager.Instance.ProjectInformation;
            projectInfo.ProjName = new TwoStringStruc(rProjectInfo.Data.ProjectName, "");
            projectInfo.Designer = new TwoStringStruc(rProjectInfo.Data.UserName, "");
            projectInfo.Company = new TwoStringStruc(rProjectInfo.Data.Client, "");
            projectInfo.Address = new TwoStringStruc(rProjectInfo.Data.Address, "");
            projectInfo.Telephone = new TwoStringStruc(rProjectInfo.Data.Telephone, "");
            projectInfo.Fax = new TwoStringStruc(rProjectInfo.Data.Fax, "");
            projectInfo.Email = new TwoStringStruc(rProjectInfo.Data.EMail, "");
            projectInfo.Comment = rProjectInfo.Data.Comments;
        }

        /// <summary>Floors by story level; each is as high as the gap to the next one (the top one 0).</summary>
        private void DataConvert_Floor()
        {
            R_Floor rFloorFrom = new R_Floor();
            R_Floor rFloorTo = new R_Floor();
            // Pairs each floor's story level with its key, so sorting orders the floors by level,
            // lowest first.
            DoubleObjList sortedFloorIDs = new DoubleObjList();
            IDictionaryEnumerator iDE = cFloor.GetDicEnumerator();
            while (iDE.MoveNext())
                sortedFloorIDs.Add(((S_Floor_D)iDE.Value).StoryLevel, iDE.Key);
            sortedFloorIDs.Sort();

            for (int i = 0; i < sortedFloorIDs.Count; i++)
            {
                rFloorFrom.Key = (S_Floor_K)sortedFloorIDs.GetObject(i);
                cFloor.Get(rFloorFrom.Key, ref rFloorFrom.Data);
                double floorHeight = 0;
                // Example: levels 0, 3.5 and 7 give the three floors heights of 3.5, 3.5 and 0.
                if (i + 1 < sortedFloorIDs.Count)
                {
                    rFloorTo.Key = (S_Floor_K)sortedFloorIDs.GetObject(i + 1);
                    cFloor.Get(rFloorTo.Key, ref rFloorTo.Data);
                    floorHeight = rFloorTo.Data.StoryLevel - rFloorFrom.Data.StoryLevel;
                }
                Floor floor = new Floor(rFloorFrom.Data.StoryName, floorHeight, rFloorFrom.Data.StoryLevel);
                // The record key is reused as the floor's database key and as every member kind's
                // reference floor, so each floor refers to itself.
                int uniqueKey = rFloorFrom.Key.Value;
                floor.ReferenceBeamFloorKey = uniqueKey;
                floor.ReferenceColumnFloorKey = uniqueKey;
                floor.ReferenceBraceFloorKey = uniqueKey;
                floor.ReferenceWallFloorKey = uniqueKey;
                DBManager.Instance.AddFloor(uniqueKey, floor);
            }
        }

        /// <summary>
        /// Concrete, steel and composite materials. A product licensed for RC only (or steel only)
        /// stops at the first material of the other kind.
        /// </summary>
        private bool DataConvert_Material()
        {
            R_DesignMaterial rMaterial = new R_DesignMaterial();
            IDictionaryEnumerator iDE = cDesignMaterial.GetDicEnumerator();
            while (iDE.MoveNext())
            {
                rMaterial.Key = (S_DesignMaterial_K)iDE.Key;
                rMaterial.Data = (S_DesignMaterial_D)iDE.Value;
                Material material = new Material();
                // The database key is the same as the design material key.
                material.Num = (int)rMaterial.Key.Value;
                material.Name = rMaterial.Data.Name;
                material.Type = rMaterial.Data.Type;

                // When both flags are true or both are false, any material passes; only a single
                // set flag restricts. Example: an RC-only licence meeting a steel material shows
                // ERROR_RC_ONLY and returns false, and materials added before it stay in
                // DBManager.
                if ((_isPossibleRCOnly && !_isPossibleSOnly && material.Type != "C")
                    || (!_isPossibleRCOnly && _isPossibleSOnly && material.Type != "S"))
                {
                    MessageBoxEx.ShowError(TC._K(_isPossibleRCOnly ? "ERROR_RC_ONLY" : "ERROR_STEEL_ONLY"));
                    return false;
                }

                // All four strings start empty, so the kind not filled below is empty rather than
                // null.
                material.ConcreteCode = string.Empty;
                material.ConcreteGrade = string.Empty;
                material.StlCode = string.Empty;
                material.StlGrade = string.Empty;
                if (rMaterial.Data.Type.Equals("C"))
                {
                    material.ConcreteCode = rMaterial.Data.Data1.CodeName;
                    material.ConcreteGrade = rMaterial.Data.Data1.CodeMatlName;
                }
                else if (rMaterial.Data.Type.Equals("S"))
                {
                    material.StlCode = rMaterial.Data.Data1.CodeName;
                    material.StlGrade = rMaterial.Data.Data1.CodeMatlName;
                    material.SteelDensity = rMaterial.Data.Data1.Analysis.Density;
                }
                else
                {
                    // Any type other than C or S is treated as composite, with the concrete taken
                    // from Data2 and the steel from Data1.
                    material.ConcreteCode = rMaterial.Data.Data2.CodeName;
                    material.ConcreteGrade = rMaterial.Data.Data2.CodeMatlName;
                    material.StlCode = rMaterial.Data.Data1.CodeName;
                    material.StlGrade = rMaterial.Data.Data1.CodeMatlName;
                    material.SteelDensity = rMaterial.Data.Data1.Analysis.Density;
                }
                DBManager.Instance.AddMaterial((int)rMaterial.Key.Value, material);
            }
            return true;
        }

        /// <summary>
        /// The materials used on each floor, highest floor first, for the general notes; a
        /// material listed once per floor and kind.
        /// </summary>
        private void DataConvert_ListMaterialFloor()
        {
            // The force factor over the square of the m-to-mm length factor; this scale is applied
            // to fc before it is printed.
            double factor = UnitReference.GetForceFactor("N", "N")
                / (UnitReference.GetLengthFactor("m", "mm") * UnitReference.GetLengthFactor("m", "mm"));
            IntList keys = new IntList();
            IDictionaryEnumerator enumerator = _flrMaterial.GetEnumerator();
            while (enumerator.MoveNext()) keys.Add((int)enumerator.Key);
            // Floor keys are sorted descending, and the notes list follows that order.
            keys.SortReverse();

            // The list is rebuilt, not appended to.
            ParaManager.Instance.GeneralNotes.listMaterialInFloor.Clear();
            Floor flr = null;
            R_DesignMaterial dgnMatlData = new R_DesignMaterial();
            for (int i = 0; i < keys.Count; i++)
            {
                int floor = keys[i];
                T_Int_List T_matl = (T_Int_List)_flrMaterial[floor];
                GeneralNote.MaterialInAFlrStruc structure = new GeneralNote.MaterialInAFlrStruc();
                // A floor key not found in DBManager still gets an entry, labelled with the prefix
                // and the A26_FL text.
                if (DBManager.Instance.GetFloor(floor, ref flr)) structure.strFloor = this.GetPrefixFloorString(floor) + "}}}" + flr.Name;
                else structure.strFloor = this.GetPrefixFloorString(floor) + TC._K("A26_FL");
                for (int j = 0; j < T_matl.Count; j++)
                {
                    // Reuses one record; keys not present in cDesignMaterial are skipped silently.
                    dgnMatlData.Key.Value = (uint)T_matl[j];
                    if (!this.cDesignMaterial.Get(dgnMatlData.Key, ref dgnMatlData.Data)) continue;
                    S_DesignMaterial_D d = dgnMatlData.Data;
                    GeneralNote.MaterialItemStruc item = new GeneralNote.MaterialItemStruc();
                    bool steel = d.Type.Equals("S"), src = d.Type.Equals("SRC");
                    // Only C, S and SRC materials enter the notes; every other type is skipped.
                    if (!steel && !src && !d.Type.Equals("C")) continue;
                    // For SRC the concrete part is held in Data2 and the steel in Data1; for plain
                    // concrete Data1 holds the concrete.
                    S_MATD_ALL conc = src ? d.Data2 : d.Data1;
                    item.Concrete = steel ? "-" : conc.CodeMatlName;
                    // F0 rounds the scaled fc to a whole number, so 23.6 prints as "24".
                    item.Fc = steel ? "-" : string.Format("{0:F0}", conc.Design.C_fc * factor);
                    // The SRC column shows the steel grade for steel and SRC materials, and "-"
                    // for concrete.
                    item.SRC = steel || src ? d.Data1.CodeMatlName : "-";
                    item.MainRebar = steel ? "-" : d.MainRebarMatlName;
                    item.SubRebar = steel ? "-" : d.SubRebarMatlName;

                    // Steel, SRC and concrete items go to separate lists of the floor's structure.
                    var list = steel ? structure.listSteelMat : src ? structure.listSRCMat : structure.listConcMat;
                    bool isAdd = true;
                    // The duplicate test compares all five displayed strings, so two materials
                    // that print the same appear only once.
                    foreach (GeneralNote.MaterialItemStruc one in list)
                        if (one.Concrete.Equals(item.Concrete) && one.Fc.Equals(item.Fc) && one.SRC.Equals(item.SRC)
                            && one.MainRebar.Equals(item.MainRebar) && one.SubRebar.Equals(item.SubRebar))
                            isAdd = false;
                    if (isAdd) list.Add(item);
                }
                ParaManager.Instance.GeneralNotes.listMaterialInFloor.Add(structure);
            }
        }

        /// <summary>Records each design material used on a floor once.</summary>
        private void SetFloorMaterial(int floorID, int dgnMatlKey)
        {
            // Creates the floor's list on first use; the same key on one floor is stored only
            // once.
            if (!_flrMaterial.Contains(floorID))
                _flrMaterial.Add(floorID, new T_Int_List());
            T_Int_List tl = (T_Int_List)_flrMaterial[floorID];
            if (!tl.Contains(dgnMatlKey))
                tl.Add(dgnMatlKey);
        }

        /// <summary>
        /// Looks the axis up by the "left,right" key text and then by the reversed order, so a pair
        /// is found whichever way it was stored.
        /// </summary>
        private int GetAxisIDFromNodeID(int uniqueNodeIDL, int uniqueNodeIDR)
        {
            string nodekeys = string.Format("{0},{1}", uniqueNodeIDL, uniqueNodeIDR);
            if (!_nodeKeysAxisTable.Contains(nodekeys))
            {
                nodekeys = string.Format("{0},{1}", uniqueNodeIDR, uniqueNodeIDL);
                // If neither order is present, a message shows the reversed key, and the final
                // lookup then runs with that reversed key.
                if (!_nodeKeysAxisTable.Contains(nodekeys))
                    MessageBoxEx.Show(string.Format("Error! this node keys were not contained : {0}", nodekeys));
            }
            return (int)_nodeKeysAxisTable[nodekeys];
        }

        /// <summary>Orders the two nodes left to right (then bottom to top); the floor of the first.</summary>
        private void SortingNodeDir(S_Node_K[] nKeys, ref int floor, ref int node1, ref int node2)
        {
            // _nodeKeyTable maps record node keys to the unique node IDs returned in node1 and
            // node2.
            int id1 = (int)_nodeKeyTable[nKeys[0].Value];
            int id2 = (int)_nodeKeyTable[nKeys[1].Value];
            S_Node_D n1 = new S_Node_D();
            S_Node_D n2 = new S_Node_D();
            cNode.Get(nKeys[0], ref n1);
            cNode.Get(nKeys[1], ref n2);
            // Example: n1 at (5,0) and n2 at (2,0) give keep false, so node1 is n2's ID and the
            // floor is n2's. With equal X the Y values decide, and coincident points are swapped.
            bool keep = n2.X - n1.X > 0 || (GMU2D.IsZero(n2.X - n1.X) && n2.Y - n1.Y > 0);
            floor = keep ? n1.FloorKey.Value : n2.FloorKey.Value;
            node1 = keep ? id1 : id2;
            node2 = keep ? id2 : id1;
        }

        /// <summary>
        /// As SortingNodeDir, with the floor of a beam element whose nodes lie on two floors (the
        /// one whose level its node is on; the higher when both are), the slope and the end
        /// levels.
        /// </summary>
        private void SortingNodeDirNGetFloorForBemEle(S_Node_K[] nKeys, ref int floor, ref int node1, ref int node2,
            ref bool isSlope, ref double nodeLZ, ref double nodeRZ)
        {
            int id1 = (int)_nodeKeyTable[nKeys[0].Value];
            int id2 = (int)_nodeKeyTable[nKeys[1].Value];
            S_Node_D n1 = new S_Node_D();
            S_Node_D n2 = new S_Node_D();
            cNode.Get(nKeys[0], ref n1);
            cNode.Get(nKeys[1], ref n2);
            // Unlike SortingNodeDir, an X difference that IsZero accepts counts as equal here, so
            // the Y test decides; with equal X and Y the nodes are swapped.
            bool keep = (!GMU2D.IsZero(n2.X - n1.X) && n2.X - n1.X > 0)
                || (GMU2D.IsZero(n2.X - n1.X) && !GMU2D.IsZero(n2.Y - n1.Y) && n2.Y - n1.Y > 0);
            node1 = keep ? id1 : id2;
            node2 = keep ? id2 : id1;

            // When both nodes share a floor it is used directly; otherwise each node's Z is
            // checked against its own floor's elevation.
            if (n1.FloorKey.Value == n2.FloorKey.Value)
                floor = n1.FloorKey.Value;
            else
            {
                Floor tmpfloor = null;
                DBManager.Instance.GetFloor(n1.FloorKey.Value, ref tmpfloor);
                bool isEqualOne = GMU2D.IsZero(tmpfloor.Elevation - n1.Z);
                DBManager.Instance.GetFloor(n2.FloorKey.Value, ref tmpfloor);
                bool isEqualTwo = GMU2D.IsZero(tmpfloor.Elevation - n2.Z);
                // Example: n1 on floor key 3 and n2 on floor key 4, both at their floor levels,
                // give 4. Only n2 at its level also gives 4, and when neither is at its level n2's
                // floor is used, since isEqualOne is false.
                if (isEqualOne && isEqualTwo) floor = Math.Max(n1.FloorKey.Value, n2.FloorKey.Value);
                else floor = isEqualOne ? n1.FloorKey.Value : n2.FloorKey.Value;
            }
            // Any non-zero level difference counts as a slope; the end levels follow the
            // left-to-right order chosen above.
            isSlope = !GMU.IsZero(n1.Z - n2.Z);
            nodeLZ = keep ? n1.Z : n2.Z;
            nodeRZ = keep ? n2.Z : n1.Z;
        }

        private void SortingDoubleList(DoubleList values, ref T_Key_List keys)
        {
            // Delegates to GenElems, which reorders keys by the values.
            GenElems.SortByValues(values, ref keys);
        }

        private int GetRebartDia(string rebarDia)
        {
            // Falls back to 10 when the bar name is not in ParaManager's rebar list.
            return ParaManager.Instance.Rebars.Contains(rebarDia) ? ParaManager.Instance.Rebars[rebarDia].Dia : 10;
        }

        /// <summary>
        /// Bars of one beam section (left, centre or right) from the design result: corner and
        /// middle top bars, bottom bars split into two corners and the rest, the stirrup, and for
        /// concrete the side bars the section needs.
        /// </summary>
        private void Convert_BeamRebar(S_RCBEAMDESIGN_BASE_D posRebar, S_DesignMaterial_D matl, BemSpan bemSpan, BarSection barSect,
                                       bool isGeneralBeam, ref BemSecRebar rebar)
        {
            BemSecRebarRec rebarRec = new BemSecRebarRec();
            // With second-layer method 3, layers after the first that hold one bar become two
            // bars, on top and bottom alike.
            bool topFlag = ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod == 3;
            int cover1 = ParaManager.Instance.BeamCode.Cover_Inner;
            int cover2 = ParaManager.Instance.BeamCode.Cover_Outer;

            for (int i = 0; i < posRebar.TopCornerBar.Length; i++)
            {
                // Layers with an empty bar name are dropped, so list indices can differ from the
                // design result's layer index.
                if (posRebar.TopCornerBar[i].RebarName.Length == 0) continue;
                RebarStruc rebarStruc = new RebarStruc();
                rebarStruc.Dia = posRebar.TopCornerBar[i].RebarName;
                rebarStruc.Num = posRebar.TopCornerBar[i].Number;
                if (topFlag && i > 0 && rebarStruc.Num == 1) rebarStruc.Num = 2;
                rebarStruc.Grade = matl.MainRebarMatlName;
                rebarRec.CornerBar_Top.Add(rebarStruc);
                // The spacing of each layer is the code minimum for that bar's diameter, looked up
                // by name in ParaManager.Rebars.
                rebarRec.TopBarSpace.Add((int)RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.Rebars[rebarStruc.Dia].Dia));
            }
            // One middle entry per kept corner layer, possibly with zero bars, so MiddleBar_Top
            // stays index-aligned with CornerBar_Top.
            for (int i = 0; i < posRebar.TopCornerBar.Length; i++)
            {
                if (posRebar.TopCornerBar[i].RebarName.Length == 0) continue;
                RebarStruc rebarStruc = new RebarStruc();
                rebarStruc.Dia = posRebar.TopCornerBar[i].RebarName;
                // A layer with no middle entry, or an index beyond TopMiddleBar, keeps the corner
                // bar name and RebarStruc's default count.
                if (i < posRebar.TopMiddleBar.Length && posRebar.TopMiddleBar[i].RebarName.Length > 0)
                {
                    rebarStruc.Dia = posRebar.TopMiddleBar[i].RebarName;
                    rebarStruc.Num = posRebar.TopMiddleBar[i].Number;
                }
                rebarStruc.Grade = matl.MainRebarMatlName;
                rebarRec.MiddleBar_Top.Add(rebarStruc);
            }
            for (int i = 0; i < posRebar.BottomBar.Length; i++)
            {
                if (posRebar.BottomBar[i].RebarName.Length == 0) continue;
                int number = posRebar.BottomBar[i].Number;
                if (topFlag && i > 0 && number == 1) number = 2;
                RebarStruc corner = new RebarStruc();
                RebarStruc middle = new RebarStruc();
                // Example: 5 bars give 2 corner and 3 middle bars, 2 give 2 and 0, and 1 gives 1
                // and 0 before the regrouping below.
                corner.Num = number > 2 ? 2 : number;
                middle.Num = number > 2 ? number - 2 : 0;
                corner.Dia = middle.Dia = posRebar.BottomBar[i].RebarName;
                corner.Grade = middle.Grade = matl.MainRebarMatlName;
                rebarRec.CornerBar_Bot.Add(corner);
                rebarRec.MiddleBar_Bot.Add(middle);
                rebarRec.BotBarSpace.Add((int)RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.Rebars[corner.Dia].Dia));
            }
            // A corner layer of one bar becomes one middle bar of the same layer.
            for (int i = 0; i < rebarRec.CornerBar_Top.Count; i++)
                if (rebarRec.CornerBar_Top[i].Num == 1)
                {
                    rebarRec.CornerBar_Top[i].Num = 0;
                    // An existing middle count is kept, and the single corner bar is dropped from
                    // the count.
                    if (rebarRec.MiddleBar_Top[i].Num == 0) rebarRec.MiddleBar_Top[i].Num = 1;
                }
            for (int i = 0; i < rebarRec.CornerBar_Bot.Count; i++)
                if (rebarRec.CornerBar_Bot[i].Num == 1)
                {
                    rebarRec.CornerBar_Bot[i].Num = 0;
                    if (rebarRec.MiddleBar_Bot[i].Num == 0) rebarRec.MiddleBar_Bot[i].Num = 1;
                }

            rebarRec.StirrupBar.Dia = posRebar.StirrupBar.RebarName;
            rebarRec.StirrupBar.Grade = matl.SubRebarMatlName;
            // Steel sections get no legs set here, and SRC sections always get two.
            if (matl.Type.Equals("C")) rebarRec.StirrupBar.Legs = posRebar.StirrupBar.Number;
            else if (matl.Type.Equals("SRC")) rebarRec.StirrupBar.Legs = 2;
            // The spacing goes from metres to mm by M_mm and is truncated to an int; ValidOrZero
            // is applied to the raw value.
            int iSpaceStr = (int)(ValidOrZero(posRebar.StirrupBar.Space) * M_mm);
            // The spacing is snapped to the beam preference list when the option is on.
            if (_isChangeRebarSpace) iSpaceStr = GetChangedRebarSpace_Beam(iSpaceStr);
            rebarRec.StirrupBar.Space = iSpaceStr;

            // Side bars are set only for concrete and SRC; steel sections leave SideBar at its
            // default.
            if (matl.Type.Equals("C") || matl.Type.Equals("SRC"))
            {
                double dBarRange = barSect.GetMaxWidth();
                double dSectionHeight = barSect.GetMaxHeight();
                // With no corner layer, the name D10 is used, and GetRebartDia resolves it or
                // falls back to 10.
                string topDia = rebarRec.CornerBar_Top.Count > 0 ? rebarRec.CornerBar_Top[0].Dia : "D10";
                string botDia = rebarRec.CornerBar_Bot.Count > 0 ? rebarRec.CornerBar_Bot[0].Dia : "D10";
                int iMainDia1 = this.GetRebartDia(topDia);
                int iMainDia2 = this.GetRebartDia(botDia);
                int iMainDia = Math.Max(iMainDia1, iMainDia2);
                // On equal diameters the bottom bar's name is used for the bar area.
                string strMainDia = iMainDia1 > iMainDia2 ? topDia : botDia;
                int iStirrupDia = ParaManager.Instance.Rebars[rebarRec.StirrupBar.Dia].Dia;
                string strSideBarDia = ParaManager.Instance.BeamCode.BeamSideBarDia;
                int iSideBarDia = ParaManager.Instance.Rebars[strSideBarDia].Dia;

                // Outer cover plus stirrup diameter plus half the main diameter gives the depth to
                // the main bar centre. With GetBarDia giving 10 and 20 and a cover of 40, that is
                // 40 + 10 + 10 = 60.
                double dCc2 = cover2 + RebarCode_IT.INST.GetBarDia(iStirrupDia) + RebarCode_IT.INST.GetBarDia(iMainDia) / 2;
                double dMainRebarMinSpace = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainDia);
                double dBarArea = ParaManager.Instance.Rebars[strMainDia].As;
                // Takes the smaller of the top and bottom bar counts that fit the width.
                int iMax = Math.Min(RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainDia1, iStirrupDia, dBarRange, cover1, cover2),
                                    RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainDia2, iStirrupDia, dBarRange, cover1, cover2));
                double dApartTensBar = BeamDesigner_IT.INST.GetTensMainRebarArea(rebarRec);
                // The effective depth comes from the section height and the tension bar area,
                // using the larger bar's area and minimum spacing for both layers.
                double dEffH = BeamDesigner_IT.INST.GetEffectiveHeight(dSectionHeight, dApartTensBar, dBarArea, dBarArea, iMax, iMax, dCc2, dMainRebarMinSpace, dMainRebarMinSpace);
                double spcSubRebar = RebarCode_IT.INST.SideBarArrangementRange(dSectionHeight, rebarRec);
                int iSubMain = RebarCode_IT.INST.SideBarMinNum(iSideBarDia, dSectionHeight, dEffH, spcSubRebar, dApartTensBar);

                // More than 10 side bars: the next larger bar of the list, up to 13.
                uint useRebarAreaDis = ParaManager.Instance.RebarDisplayType;
                // The display type is forced to 0 while the list is fetched and restored after the
                // loop, so the caller's setting is kept.
                ParaManager.Instance.RebarDisplayType = 0;
                ArrayList numList = ParaManager.Instance.GetCurrentRebarList();
                while (iSideBarDia < 13 && iSubMain > 10)
                {
                    // Steps to the following entry of the list and recomputes the count for that
                    // diameter.
                    strSideBarDia = (string)numList[numList.IndexOf(strSideBarDia) + 1];
                    iSideBarDia = ParaManager.Instance.Rebars[strSideBarDia].Dia;
                    iSubMain = RebarCode_IT.INST.SideBarMinNum(iSideBarDia, dSectionHeight, dEffH, spcSubRebar, dApartTensBar);
                }
                ParaManager.Instance.RebarDisplayType = useRebarAreaDis;

                rebarRec.SideBar.Grade = matl.SubRebarMatlName;
                rebarRec.SideBar.Dia = strSideBarDia;
                rebarRec.SideBar.Num = iSubMain;
            }
            // The result is handed back through the ref argument.
            rebar = rebarRec;
        }

        /// <summary>Required areas (mm²) of one beam section; for steel and SRC those of the bars placed.</summary>
        private void Convert_BeamAs(S_RCBEAMDESIGN_BASE_D sBase, S_DesignMaterial_D matl, ref BemSecAs bSectAs)
        {
            // Concrete uses the design's required areas converted by sqm_mm, torsion included.
            if (matl.Type == "C")
                bSectAs = new BemSecAsRec(sBase.ReqAsTopMiddle * sqm_mm, sBase.ReqAsBottom * sqm_mm,
                                          sBase.ReqAsTorsion * sqm_mm, sBase.ReqAsStirrup * sqm_mm);
            else
            {
                // Steel and SRC use the areas of the bars actually placed, with torsion set to 0.
                double top = 0, bot = 0;
                foreach (S_REBAR_NUMBERTYPE_D b in sBase.TopCornerBar) top += this.GetRebarArea(b.RebarName, b.Number);
                foreach (S_REBAR_NUMBERTYPE_D b in sBase.TopMiddleBar) top += this.GetRebarArea(b.RebarName, b.Number);
                foreach (S_REBAR_NUMBERTYPE_D b in sBase.BottomBar) bot += this.GetRebarArea(b.RebarName, b.Number);
                // The stirrup spacing goes from metres to mm by 1000 before the area per spacing
                // is taken.
                double stirrupAs = this.GetRebarArea(sBase.StirrupBar.RebarName, sBase.StirrupBar.Number, ValidOrZero(sBase.StirrupBar.Space) * 1000);
                bSectAs = new BemSecAsRec(top, bot, 0, stirrupAs);
            }
            // The grades are set on both branches.
            bSectAs.MainBarGrade = matl.MainRebarMatlName;
            bSectAs.StirrupGrade = matl.SubRebarMatlName;
        }

        /// <summary>
        /// Snaps a spacing to the preference list: the largest listed value not above it, or
        /// outside the list range down to a multiple of 10.
        /// </summary>
        private int GetChangedRebarSpace(int spc, T_Int_List spcList)
        {
            // An empty list leaves the spacing unchanged.
            if (spcList.Count == 0) return spc;
            // At or beyond either end of the list, the spacing rounds down to a multiple of 10:
            // 263 gives 260 and 80 gives 80.
            if (spc <= spcList[0] || spc >= spcList[spcList.Count - 1])
                return (int)(Math.Floor(spc / 10.0) * 10);
            // Inside the range, with the list ascending, returns the largest entry not above spc.
            // Example: list 100, 150, 200, 250 with 175 gives 150, and 150 gives 150. The loop
            // ends because spc is below the last entry.
            int i = 0;
            while (spc >= spcList[i]) i++;
            return spcList[i - 1];
        }
        private int GetChangedRebarSpace_Beam(int spc) { return GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.BeamSpaceList); }
        private int GetChangedRebarSpace_Column(int spc) { return GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList); }
        /// <summary>
        /// Braces use the column spacing list.
        /// </summary>
        private int GetChangedRebarSpace_Brace(int spc) { return GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList); }
        private int GetChangedRebarSpace_WallVertical(int spc) { return GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.WallVertSpaceList); }
        private int GetChangedRebarSpace_WallHorizontal(int spc) { return GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.WallHorzSpaceList); }

        /// <summary>
        /// Shape-code tests that sort sections into rectangular or circular, plain or SRC, for
        /// rebar layout.
        /// </summary>
        private bool IsRectRegShapeForRebar(string shape) { return shape == "SB" || shape == "B"; }
        private bool IsRectSRCShapeForRebar(string shape)
        {
            return shape == "RBC" || shape == "RBO" || shape == "RH2T" || shape == "RHT" || shape == "RHB" || shape == "RPC" || shape == "RPO";
        }
        private bool IsCircleRegShapeForRebar(string shape) { return shape == "P" || shape == "SR"; }
        private bool IsCircleSRCShapeForRebar(string shape)
        {
            return shape == "CBC" || shape == "CBO" || shape == "CHB" || shape == "CPC" || shape == "CPO";
        }

        #region Axes and member data from the analysis elements (GenElems)
        private void DataCreate_AxisDB()
        {
            // A new table replaces any earlier one and GenElems fills it from the element and
            // member tables; GetAxisIDFromNodeID and the brace read look axes up in it.
            _nodeKeysAxisTable = new Hashtable();
            GenElems.CreateAxes(cElement, cBeamMember, cBraceMember, cWallMember, _nodeKeyTable, _nodeKeysAxisTable);
        }

        private bool GetBemSpanDataFromGenElems(S_Element_K[] elemKeys, bool isAlignTopSection, ref int axisID, ref int floor,
            ref T_Key_List bemEleKeys, ref int nodeL, ref int nodeR, ref int secKey, ref int matKey, ref double ec,
            ref double elvL, ref double elvR, ref double angle, ref bool[] isFix, ref bool isSlope, ref double nodeLZ,
            ref double nodeRZ, ref bool isFlip)
        {
            // Passes the converter's element, end-release and node key tables to GenElems; the
            // returned value tells whether span data was found.
            return GenElems.GetBemSpanData(elemKeys, cElement, cBeamEndRls, _nodeKeyTable, ref axisID, ref floor, ref bemEleKeys,
                ref nodeL, ref nodeR, ref secKey, ref matKey, ref ec, ref elvL, ref elvR, ref angle, ref isFix, ref isSlope,
                ref nodeLZ, ref nodeRZ, ref isFlip);
        }

        private void GetColumnDataFromGenElems(S_Element_K[] elemKeys, ref S_Floor_K[] floors, ref int nodeI, ref int sec,
            ref int mat, ref double ex, ref double ey, ref double angle, ref bool isSlope, ref int topNode, ref double nodeLZ,
            ref double nodeRZ, ref bool fixI, ref bool fixJ)
        {
            // The ref parameters are passed as out, so GenElems assigns every one of them whatever
            // they held before.
            GenElems.GetColumnData(elemKeys, cElement, cBeamEndRls, cNode, _nodeKeyTable, out floors, out nodeI, out sec, out mat,
                out ex, out ey, out angle, out isSlope, out topNode, out nodeLZ, out nodeRZ, out fixI, out fixJ);
        }

        private void GetBraceDataFromGenElems(S_Element_K[] elemKeys, ref BraceData data)
        {
            GenElems.Ends e = GenElems.GetBraceData(elemKeys, cElement, cBeamEndRls, cNode, _nodeKeyTable, _nodeKeysAxisTable, out data.axisId);
            // Missing floors become an empty array, so callers can iterate without a null check.
            data.floorKeys = e.Floors ?? new S_Floor_K[0];
            data.nodeIDL = e.NodeL; data.nodeIDR = e.NodeR;
            data.sectID = e.SecID; data.matlID = e.MatID;
            data.ec = e.Ec; data.elL = e.ElvL; data.elR = e.ElvR;
            data.nodeLZ = e.NodeLZ; data.nodeRZ = e.NodeRZ;
            data.isFixedI = e.FixedL; data.isFixedJ = e.FixedR;
            data.betaAngle = e.Angle;
        }

        private void GetWallDataFromGenElems(S_WallMember_D member, ref int axisID, ref int floor, ref T_Key_List wallEleIDs,
            ref int nodeL, ref int nodeR, ref int secID, ref int matID, ref double ec, ref double elvL, ref double elvR)
        {
            // Wall data comes from the member record itself; wallEleIDs is passed by ref and
            // GenElems assigns the rest.
            GenElems.GetWallData(member, out axisID, out floor, ref wallEleIDs, out nodeL, out nodeR, out secID, out matID,
                out ec, out elvL, out elvR);
        }
        #endregion
    }
}
