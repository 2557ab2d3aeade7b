/*
 * Converts the model's design-material and design-code records into the shared
 * ParaManager.Instance settings and tables, and checks that the concrete code, rebar code and
 * rebar size system form a supported combination. Code strings such as "EN04(RC)" are mapped to
 * ConcreteCode integers and back, with 0 standing for an unsupported code after a message box has
 * been shown. ReadConcMatl, ReadRebarMatl and ReadRebarSize set the Current* codes on
 * ParaManager.Instance, and CheckRebarSize and CheckPreferceDataKey read those same fields, so the
 * read methods must run first. DataConvert_Concretes and DataConvert_RebarAndMaterial then rebuild
 * ParaManager's concrete, rebar and grade tables from the records. A few geometric and lookup
 * helpers for intersections, axes and floor material groups sit alongside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using NORBEVIA;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;

namespace DataConverter
{
    public partial class NeutralData_IT
    {
        #region Private Member Functions
        /// <summary>
        /// Treats region as a polyline and tests the line through p1 and p2 against each segment
        /// between consecutive vertices, so n points give n-1 segments. The edge from the last
        /// vertex back to the first is tested only if that vertex is repeated at the end. A region
        /// with fewer than two points returns an empty list. Each hit from
        /// Geo2D.GetIntersectPointByExtendedFirstLine, with p1-p2 passed as the first line, is
        /// appended in segment order.
        /// </summary>
        private Point2DList GetIntersectPointsFromRegion(Point2DList region, Point2D p1, Point2D p2)
        {
            Point2DList ret = new Point2DList();
            Point2D r1, r2, intS = new Point2D();

            for (int i = 0; i < region.Count - 1; i++)
            {
                r1 = region[i];
                r2 = region[i + 1];

                if (Geo2D.GetIntersectPointByExtendedFirstLine(p1, p2, r1, r2, ref intS))
                {
                    ret.Add(intS);
                }
            }

            return ret;
        }
        /// <summary>
        /// Adds both outputs of Geo2D.GetLineCircleCross, interS first and then interE, so the list
        /// always has exactly two entries. The call's own result is not checked here.
        /// </summary>
        private Point2DList GetIntersectPointsFromCircle(Point2D center, double R, Point2D p1, Point2D p2)
        {
            Point2D interS, interE;
            Geo2D.GetLineCircleCross(p1, p2, center, R, out interS, out interE);
            Point2DList ret = new Point2DList();
            ret.Add(interS);
            ret.Add(interE);

            return ret;
        }

        /// <summary>
        /// Axis lookup does not depend on node order. The key is first built as "L,R" and then as
        /// "R,L". For example, nodes 12 and 7 try "12,7" and then "7,12". The value stored under
        /// the matching key is cast to int.
        /// </summary>
        private int GetAxisIDFromNodeID(int uniqueNodeIDL, int uniqueNodeIDR)
        {
            string nodekeys = string.Format("{0},{1}", uniqueNodeIDL, uniqueNodeIDR);

            if (!_nodeKeysAxisTable.Contains(nodekeys))
            {
                nodekeys = string.Format("{0},{1}", uniqueNodeIDR, uniqueNodeIDL);
                if (!_nodeKeysAxisTable.Contains(nodekeys))
                {
                    MessageBoxEx.Show(string.Format("Error! this node keys were not contained : {0}", nodekeys));
                }
            }

            return (int)_nodeKeysAxisTable[nodekeys];
        }
        #endregion

        #region Private Member Functions For Rebar Area Design
        /// <summary>
        /// Case-sensitive exact match of the seven supported concrete code labels to their
        /// ConcreteCode constants. Any other string, including "IS(RC)" and "", shows an error box
        /// and returns 0. ReadConcMatl and ReadRebarMatl treat 0 as failure.
        /// </summary>
        private int strMaterialCodeToInt(string code)
        {
            int i = 0;
            if (code.Equals("UNI(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.UI;
            }
            else if (code.Equals("EN(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.EC;
            }
            else if (code.Equals("EN04(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004;
            }
            else if (code.Equals("NTC08(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008;
            }
            else if (code.Equals("NTC18(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018;
            }
            else if (code.Equals("BS(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.BS;
            }
            else if (code.Equals("ASTM(RC)"))
            {
                i = DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM;
            }
            else
            {
                string errorMsg = string.Format("{0} is not supported.",code);
                MessageBoxEx2.Show(errorMsg, NORBEVIA.Resource.TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                i = 0;
            }

            return i;
        }
        /// <summary>
        /// Produces labels for the error text in CheckPreferceDataKey. Only the four listed
        /// DesignCode values have a label, and every other value becomes "Unknown".
        /// </summary>
        private string GetDesignCodeString(DBMS.AppDB.DataClass.Settings.DesignCode eDesignCode)
        {
            string code = "";
            switch (eDesignCode)
            {
                case DBMS.AppDB.DataClass.Settings.DesignCode.NTC2008:
                    code = "NTC2008";
                    break;
                case DBMS.AppDB.DataClass.Settings.DesignCode.Eurocode2_04:
                    code = "Eurocode2:04";
                    break;
                case DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_08:
                    code = "ACI318-08";
                    break;
                case DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_11:
                    code = "ACI318-11";
                    break;
                default:
                    code = "Unknown";
                    break;
            }

            return code;
        }
        /// <summary>
        /// Inverse of strMaterialCodeToInt, and it also knows IS. An unmatched code keeps the
        /// default "This rebar", so the message in CheckMaterialCode then reads "This rebar is not
        /// supported."
        /// </summary>
        private string GetMaterialCodeString(int eCode)
        {
            string code = "This rebar";
            if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.UI)
            {
                code = "UNI(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.EC)
            {
                code = "EN(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004)
            {
                code = "EN04(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008)
            {
                code = "NTC08(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018)
            {
                code = "NTC18(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.BS)
            {
                code = "BS(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM)
            {
                code = "ASTM(RC)";
            }
            else if (eCode == DBMS.AppDB.DataClass.Codes.ConcreteCode.IS)
            {
                code = "IS(RC)";
            }

            return code;
        }

        /// <summary>
        /// Label for the rebar size system in error messages. Any value not listed falls through
        /// the empty default and returns "unknown rebar".
        /// </summary>
        private string GetRebarSizeCodeString(DBMS.AppDB.DataClass.Settings.RebarSizeCode eRebarSize)
        {
            string code = "unknown rebar";
            switch (eRebarSize)
            {
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarBS_EN:
                    code = "BS/EN";
                    break;
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarUNI:
                    code = "UNI";
                    break;
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarIS:
                    code = "IS";
                    break;
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarASTM:
                    code = "ASTM";
                    break;
                default:
                    break;
            }

            return code;
        }

        /// <summary>
        /// Accepts the same seven codes as strMaterialCodeToInt, with IS excluded, and returns the
        /// code unchanged. Otherwise it reports the code's label and returns 0. For example,
        /// passing ConcreteCode.IS shows "IS(RC) is not supported.".
        /// </summary>
        private int CheckMaterialCode(int eCode)
        {
            List<int> supportCodes = new List<int>();
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.UI);
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.EC);
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004);
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008);
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018);
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.BS);
            supportCodes.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM);

            if (supportCodes.Contains(eCode))
            {
                return eCode;
            }
            else
            {
                string strCode = GetMaterialCodeString(eCode);
                string errorMsg = string.Format("{0} is not supported.", strCode);
                MessageBoxEx2.Show(errorMsg, NORBEVIA.Resource.TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
        }

        /// <summary>
        /// Maps a rebar material code string to its ConcreteCode constant. It accepts eight labels,
        /// IS(RC) among them, so it is wider than strMaterialCodeToInt. An unknown string returns 0
        /// without any message. The map is rebuilt on every call.
        /// </summary>
        private int CheckSupportedRebarSize(string code)
        {
            Dictionary<string, int> supportedRebarSizeMap = new Dictionary<string, int>();
            supportedRebarSizeMap.Add("UNI(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.UI);
            supportedRebarSizeMap.Add("EN(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.EC);
            supportedRebarSizeMap.Add("EN04(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004);
            supportedRebarSizeMap.Add("NTC08(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008);
            supportedRebarSizeMap.Add("NTC18(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018);
            supportedRebarSizeMap.Add("BS(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.BS);
            supportedRebarSizeMap.Add("ASTM(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM);
            supportedRebarSizeMap.Add("IS(RC)", DBMS.AppDB.DataClass.Codes.ConcreteCode.IS);

            if (supportedRebarSizeMap.ContainsKey(code))
            {
                return supportedRebarSizeMap[code];
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// Reads the single design-code record, derives the rebar size system from its
        /// RebarMaterialCode, then loads the matching rebar reference XML and writes the converted
        /// lists back into the record. Returns false only when the code string is unknown. The
        /// outcome of the XML load does not change the return value.
        /// </summary>
        private bool ReadRebarSize()
        {
            Class.C_DesignCode cdc = new Class.C_DesignCode();
            Struct.S_DesignCode_D dcd;
            dcd = new Struct.S_DesignCode_D();
            Struct.S_DesignCode_K key = cdc.GetKey();
            cdc.Get(key, ref dcd);
            string matlstring = dcd.RebarMaterialCode;
            int icode = CheckSupportedRebarSize(matlstring);
            // A result of 0 is CheckSupportedRebarSize's marker for a string missing from its map,
            // so nothing on ParaManager is changed in that case.
            if (icode == 0)
            {
                return false;
            }
            // Several material codes share one size system. ASTM maps to ASTM sizes; EC, EC2004
            // and BS map to BS/EN; UI, NTC2008 and NTC2018 map to UNI; IS maps to IS.
            // CheckRebarSize later tests against this choice.
            switch (icode)
            {
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM:
                    DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarASTM;
                    break;
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.EC:
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004:
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.BS:
                    DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarBS_EN;
                    break;
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.UI:
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008:
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018:
                    DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarUNI;
                    break;
                case DBMS.AppDB.DataClass.Codes.ConcreteCode.IS:
                    DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarIS;
                    break;
                default:
                    break;
            }

            // The data folder is resolved as a sibling of the startup folder. With
            // RebarMaterialCode "EN04(RC)", the file read is
            // <startup>\..\data\RebarReference\Rebar_EN04(RC).xml.
            DirectoryInfo DLLPath = new DirectoryInfo(Application.StartupPath);
            string dataPath = DLLPath.FullName + "\\..\\data\\RebarReference\\";
            string rebarrefDataFile = dataPath + "Rebar_" + dcd.RebarMaterialCode + ".xml";
            LoadData(rebarrefDataFile, ref _rebarRef);

            if (_rebarRef != null)
            {
                // RebarList and RebarMatlList are passed by ref, so the converted lists replace
                // the fields on dcd. cdc.Add then stores the record back under the same key that
                // Get used.
                _rebarRef.ConvertUnitCopy(ref dcd.RebarList, ref dcd.RebarMatlList);
                cdc.Add(key, dcd);
            }

            return true;
        }

        /// <summary>
        /// Returns DesignRCCode from the design-code record. The exception is a rebar material code
        /// of exactly "NTC08(RC)", which returns "NTC2008" whatever DesignRCCode holds.
        /// </summary>
        public string GetDesignCode()
        {
            Class.C_DesignCode cdc = new Class.C_DesignCode();
            Struct.S_DesignCode_D dcd;
            dcd = new Struct.S_DesignCode_D();
            Struct.S_DesignCode_K key = cdc.GetKey();
            cdc.Get(key, ref dcd);
            string matlstring = dcd.RebarMaterialCode;

            if (matlstring == "NTC08(RC)")
            {
                return "NTC2008";
            }
            return dcd.DesignRCCode;
        }
        /// <summary>
        /// Only records of Type "C" are considered. Each one overwrites
        /// CurrentConcreteMaterialCode, so after the loop the field holds the code of the last
        /// concrete record enumerated. It returns false at the first unsupported code, with fields
        /// from earlier records already set. With no concrete records, nothing is changed and the
        /// result is true.
        /// </summary>
        private bool ReadConcMatl()
        {
            Record.R_DesignMaterial r = new Record.R_DesignMaterial();
            IEnumerator enu = this.cDesignMaterial.GetEnumerator();
            List<string> nameList = new List<string>();

            while (enu.MoveNext())
            {
                r.Key = (Struct.S_DesignMaterial_K)enu.Current;
                this.cDesignMaterial.Get(r.Key, ref r.Data);
                if (r.Data.Type == "C")
                {
                    string strCode = r.Data.Data1.CodeName;

                    if(!nameList.Contains(strCode))
                        nameList.Add(strCode);

                    int i = 0;
                    // A blank or "None" code name is accepted as EC2004 only when the record has a
                    // positive C_fc. With C_fc of 0 or less, the name goes to
                    // strMaterialCodeToInt, which shows an error and yields 0, and the method
                    // returns false.
                    if((strCode.Equals("None") || strCode.Equals("")) && r.Data.Data1.Design.C_fc > 0)
                    {
                        i = DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004;
                    }
                    else
                        i = strMaterialCodeToInt(strCode);
                    

                    if (i == 0)
                    {
                        return false;
                    }
                    DBMS.AppDB.DataClass.ParaManager.Instance.CurrentConcreteMaterialCode = (uint)i;
                }
            }

            // Mixed code names only produce a warning. The method still returns true, and the code
            // of the last record stays current.
            if (nameList.Count > 1)
                MessageBoxEx2.Show("Model contatins 2 or more concrete material codes");
            return true;
        }
        /// <summary>
        /// Same walk over Type "C" records as ReadConcMatl, but it sets CurrentRebarMaterialCode
        /// from the record's CodeName. Only "None" defaults to EC2004, and there is no C_fc
        /// condition. An empty name therefore goes to strMaterialCodeToInt and fails.
        /// </summary>
        private bool ReadRebarMatl()
        {
            Record.R_DesignMaterial r = new Record.R_DesignMaterial();
            IEnumerator enu = this.cDesignMaterial.GetEnumerator();
            List<string> nameList = new List<string>();

            while (enu.MoveNext())
            {
                r.Key = (Struct.S_DesignMaterial_K)enu.Current;
                this.cDesignMaterial.Get(r.Key, ref r.Data);
                if (r.Data.Type == "C")
                {
                    string strCode = r.Data.Data1.CodeName;

                    if (!nameList.Contains(strCode))
                        nameList.Add(strCode);

                    int i = 0;
                    if(strCode.Equals("None"))
                    {
                        i = DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004;
                    }
                    else
                        i = strMaterialCodeToInt(strCode);

                    if (i == 0)
                    {
                        return false;
                    }
                    DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarMaterialCode = (uint)i;
                }
            }

            if (nameList.Count > 1)
                MessageBoxEx2.Show("Model contatins 2 or more rebar material codes");
            return true;
        }

        /// <summary>
        /// Builds two groups of allowed names from ParaManager's reference maps. One group pools
        /// the concrete grades and rebar materials of EC, EC2004, UI, NTC2008, NTC2018 and BS; the
        /// other holds ASTM alone. Each concrete record's CodeMatlName and MainRebarMatlName must
        /// then both belong to the same group. Returns false at the first record that fails, and
        /// true otherwise, including when there are no concrete records.
        /// </summary>
        private bool CheckMaterialChanged()
        {
            List<string> supported_concList = new List<string>();

            List<string> supported_rebarMaterialList = new List<string>();

            // Concrete grade names come from the Datas enumerator's values cast to ConcreteStruc.
            // Rebar material names come from the RebarMatls of the RebarRefMap entry for the same
            // code. Duplicates across codes are simply added again, which does not affect the
            // Contains checks below.
            IDictionaryEnumerator concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.EC].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concList.Add(concItem.Name);
            }

            DBMS.AppDB.DataClass.Parameters.RebarReference temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.EC];

            foreach(DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarMaterialList.Add(rebarMatlD.Name);
            }
            

            concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concList.Add(concItem.Name);
            }

            temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004];

            foreach (DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarMaterialList.Add(rebarMatlD.Name);
            }


            concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.UI].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concList.Add(concItem.Name);
            }

            temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.UI];

            foreach (DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarMaterialList.Add(rebarMatlD.Name);
            }

            concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concList.Add(concItem.Name);
            }

            temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008];

            foreach (DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarMaterialList.Add(rebarMatlD.Name);
            }

            concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concList.Add(concItem.Name);
            }

            temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018];

            foreach (DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarMaterialList.Add(rebarMatlD.Name);
            }


            concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.BS].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concList.Add(concItem.Name);
            }

            temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.BS];

            foreach (DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarMaterialList.Add(rebarMatlD.Name);
            }

            // The ASTM names go into separate lists, so an ASTM concrete paired with a rebar found
            // only in the pooled list fails the check.
            List<string> supported_concSteelList = new List<string>();

            List<string> supported_rebarSteelMaterialList = new List<string>();

            concEnu = DBMS.AppDB.DataClass.ParaManager.Instance.ConcreteRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM].Datas.GetEnumerator();
            while (concEnu.MoveNext())
            {
                DBMS.AppDB.DataClass.Codes.ConcreteStruc concItem = (DBMS.AppDB.DataClass.Codes.ConcreteStruc)concEnu.Value;
                supported_concSteelList.Add(concItem.Name);
            }

            temprebarRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap[DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM];

            foreach (DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatlD in temprebarRef.RebarMatls)
            {
                supported_rebarSteelMaterialList.Add(rebarMatlD.Name);
            }

            Record.R_DesignMaterial r = new Record.R_DesignMaterial();
            IEnumerator enu = this.cDesignMaterial.GetEnumerator();
            while (enu.MoveNext())
            {
                r.Key = (Struct.S_DesignMaterial_K)enu.Current;
                this.cDesignMaterial.Get(r.Key, ref r.Data);

                if (r.Data.Type != "C")
                    continue;
                string concString = r.Data.Data1.CodeMatlName;
                string rebarString = r.Data.MainRebarMatlName;

                // Example: a concrete name found in the pooled list with a rebar name found only
                // in the ASTM rebar list returns false. A concrete name found in neither concrete
                // list also returns false, whatever its rebar is.
                if (supported_concList.Contains(concString))
                {
                    if (!supported_rebarMaterialList.Contains(rebarString))
                    {
                        return false;
                    }
                }
                else
                {
                    if (supported_concSteelList.Contains(concString))
                    {
                        if (!supported_rebarSteelMaterialList.Contains(rebarString))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Validates the three Current* codes set by ReadConcMatl, ReadRebarMatl and ReadRebarSize.
        /// Each size system allows a set of concrete codes and a set of rebar codes. Any size value
        /// outside the four cases leaves result false. On failure, a message naming all three
        /// labels is shown.
        /// </summary>
        private bool CheckRebarSize()
        {
            List<int> aSTMConcCode = new List<int>();
            aSTMConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.ASTM);
            List<int> aSTMRebarCode = new List<int>();
            aSTMRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.EC);
            aSTMRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004);
            aSTMRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.BS);
            aSTMRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018);
            List<int> ISRebarCode = new List<int>();
            ISRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.UI);
            ISRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008);
            ISRebarCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018);
            List<int> ISConcCode = new List<int>();
            ISConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.UI);
            ISConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.EC);
            ISConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.BS);
            ISConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2008);
            ISConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.EC2004);
            ISConcCode.Add(DBMS.AppDB.DataClass.Codes.ConcreteCode.NTC2018);

            bool result = false;
            DBMS.AppDB.DataClass.Settings.RebarSizeCode curRebarSizeCode = DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarSizeCode;
            switch (curRebarSizeCode)
            {
                // For both the ASTM and the IS size systems, the concrete code and the rebar code
                // must each be ASTM.
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarASTM:
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarIS:
                    if (aSTMConcCode.Contains((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentConcreteMaterialCode) &&
                        aSTMConcCode.Contains((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarMaterialCode))
                    {
                        result = true;
                    }
                    break;
                // BS/EN sizes accept any of the six non-ASTM concrete codes, held in ISConcCode.
                // The rebar code must be EC, EC2004, BS or NTC2018.
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarBS_EN:
                    if (ISConcCode.Contains((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentConcreteMaterialCode) &&
                        aSTMRebarCode.Contains((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarMaterialCode))
                    {
                        result = true;
                    }
                    break;
                // UNI sizes accept the same six concrete codes, with a rebar code of UI, NTC2008
                // or NTC2018. For example, UNI with concrete NTC2018 and rebar EC fails and shows
                // "Concrete Code : NTC18(RC), RebarCode : EN(RC), RebarSize : UNI", followed by
                // "is not supported." on a new line.
                case DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarUNI:
                    if (ISConcCode.Contains((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentConcreteMaterialCode) &&
                        ISRebarCode.Contains((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarMaterialCode))
                    {
                        result = true;
                    }
                    break;
                default:
                    break;
            }

            if (!result)
            {
                string concMessage = GetMaterialCodeString((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentConcreteMaterialCode);
                string rebarMessage = GetMaterialCodeString((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarMaterialCode);
                string sizeMessage = GetRebarSizeCodeString(curRebarSizeCode);

                string temp = string.Format("Concrete Code : {0}, RebarCode : {1}, RebarSize : {2}", concMessage, rebarMessage, sizeMessage);

                string errorMsg = string.Format("{0} \nis not supported.", temp);
                System.Windows.Forms.MessageBox.Show(errorMsg);
            }

            return result;
        }

        /// <summary>
        /// Requires CurrentDesignMaterialKey to be present in all six development and splice maps
        /// of PreferenceDevelopSplice. The &amp;&amp; chain stops at the first map that lacks it.
        /// On failure, the message also carries the design code label from GetDesignCodeString.
        /// </summary>
        private bool CheckPreferceDataKey()
        {
            int nCurKey = DBMS.AppDB.DataClass.ParaManager.Instance.CurrentDesignMaterialKey;
            bool result = false;
            if (DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.ContainsKey(nCurKey) &&
                DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.ContainsKey(nCurKey) &&
                DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.SplTensionRebarMap.ContainsKey(nCurKey) &&
                DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.DevCompressionRebarMap.ContainsKey(nCurKey) &&
                DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.SplCompressionRebarMap.ContainsKey(nCurKey) &&
                DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.DevTensionHookMap.ContainsKey(nCurKey))
            {
                result = true;
            }

            if (!result)
            {
                string code = GetDesignCodeString(DBMS.AppDB.DataClass.ParaManager.Instance.CurrentDesignCode);
                string concMessage = GetMaterialCodeString((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentConcreteMaterialCode);
                string rebarMessage = GetMaterialCodeString((int)DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarMaterialCode);
                string sizeMessage = GetRebarSizeCodeString(DBMS.AppDB.DataClass.ParaManager.Instance.CurrentRebarSizeCode);

                string temp = string.Format("Design Code : {0}, Concrete Code : {1}, RebarCode : {2}, RebarSize : {3}", code, concMessage, rebarMessage, sizeMessage);

                string errorMsg = string.Format("{0} \nis not supported.", temp);
                System.Windows.Forms.MessageBox.Show(errorMsg);
            }

            return result;
        }
        
        /// <summary>
        /// Rebuilds ParaManager's Concretes table from scratch. It adds one ConcreteStruc per Type
        /// "C" record, keyed by CodeMatlName and carrying CodeName, with C_fc multiplied by the
        /// class's Nm2_Nmm2 factor. Records of other types are skipped.
        /// </summary>
        private void DataConvert_Concretes()
        {
            DBMS.AppDB.DataClass.ParaManager.Instance.Concretes.Datas.Clear();
            Record.R_DesignMaterial r = new Record.R_DesignMaterial();
            IEnumerator enu = this.cDesignMaterial.GetEnumerator();
            while (enu.MoveNext())
            {
                r.Key = (Struct.S_DesignMaterial_K)enu.Current;
                this.cDesignMaterial.Get(r.Key, ref r.Data);
                if (r.Data.Type == "C")
                {
                    DBMS.AppDB.DataClass.Codes.ConcreteStruc cs = new DBMS.AppDB.DataClass.Codes.ConcreteStruc(r.Data.Data1.CodeName, r.Data.Data1.CodeMatlName, r.Data.Data1.Design.C_fc * Nm2_Nmm2);
                    DBMS.AppDB.DataClass.ParaManager.Instance.Concretes.Datas.Add(r.Data.Data1.CodeMatlName, cs);
                }
            }
        }
        /// <summary>
        /// Clears the Rebars and RebarGrades tables, then calls Init_Rebars before reading the
        /// design-code record through this.cDesignCode. Rebar areas are scaled by sqm_mm, weights
        /// by _N_kgf and yield strengths by Nm2_Nmm2. Each grade is tagged with the record's
        /// RebarMaterialCode.
        /// </summary>
        private void DataConvert_RebarAndMaterial()
        {
            DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas.Clear();
            DBMS.AppDB.DataClass.ParaManager.Instance.RebarGrades.Datas.Clear();
            DBMS.AppDB.DataClass.ParaManager.Instance.Init_Rebars();
            Record.R_DesignCode r = new Record.R_DesignCode();
            r.Key = this.cDesignCode.GetKey();
            this.cDesignCode.Get(r.Key, ref r.Data);
            for (int i = 0; i < r.Data.RebarList.Length; i++)
            {
                DBMS.AppDB.DataClass.Parameters.S_REBAR_D rebar = r.Data.RebarList[i];

                // When a rebar name is already in Rebars, either from Init_Rebars or from an
                // earlier entry of RebarList, no new entry is added. Instead the stored entry is
                // fetched and its Dia, As and Weight are set from this rebar.
                if (!DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas.Contains(rebar.Name))
                {
                    DBMS.AppDB.DataClass.Codes.RebarObjStruc rs = new DBMS.AppDB.DataClass.Codes.RebarObjStruc(rebar.Name, rebar.Orb, rebar.Area * sqm_mm, rebar.Weight * _N_kgf);
                    DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas.Add(rebar.Name, rs);
                }
                else
                {
                    DBMS.AppDB.DataClass.Codes.RebarObjStruc change_rs = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rebar.Name];
                    change_rs.Dia = rebar.Orb;
                    change_rs.As = rebar.Area * sqm_mm;
                    change_rs.Weight = rebar.Weight * _N_kgf;
                }
            }
            for (int i = 0; i < r.Data.RebarMatlList.Length; i++)
            {
                DBMS.AppDB.DataClass.Parameters.S_REBARMATL_D rebarMatl = r.Data.RebarMatlList[i];
                DBMS.AppDB.DataClass.Codes.RebarGradeStruc rgs = new DBMS.AppDB.DataClass.Codes.RebarGradeStruc(r.Data.RebarMaterialCode, rebarMatl.Name, rebarMatl.Fy * Nm2_Nmm2);
                DBMS.AppDB.DataClass.ParaManager.Instance.RebarGrades.Datas.Add(rebarMatl.Name, rgs);
            }
        }

        #endregion

        #region Section Floor
        /// <summary>
        /// _flrMaterial maps a floor ID to a T_Int_List of design-material keys without repeats.
        /// For example, the calls (3,10), (3,10) and (3,12) leave floor 3 holding [10, 12].
        /// </summary>
        private void SetFloorMaterial(int floorID, int dgnMatlKey)
        {
            //flr에 mat1가 없으면 group을 생성해서 추가.
            //flr에 mat1가 있으면 pass
            //mat2, 3, 4.....동일.
            if (_flrMaterial.Contains(floorID))
            {
                DBMS.AppDB.DataClass.Types.T_Int_List tl = (DBMS.AppDB.DataClass.Types.T_Int_List)_flrMaterial[floorID];
                if(!tl.Contains(dgnMatlKey))
                {
                    tl.Add(dgnMatlKey);
                }
            }
            else
            {
                DBMS.AppDB.DataClass.Types.T_Int_List newTl = new DBMS.AppDB.DataClass.Types.T_Int_List();
                newTl.Add(dgnMatlKey);
                _flrMaterial.Add(floorID, newTl);
            }
        }
        #endregion
    }
}
