/*
 * Checks the model's design code and materials against what the converter supports, converts them
 * into shared tables, and provides a few geometry and lookup helpers. ReadRebarSize, ReadConcMatl
 * and ReadRebarMatl read the design-code record and the design-material records of type "C". They
 * turn the code strings into ConcreteCode values and store them on ParaManager.Instance as the
 * current rebar size family and the current concrete and rebar material codes. CheckRebarSize and
 * CheckPreferceDataKey read those stored values, so the Read methods must run first. The
 * DataConvert methods rebuild ParaManager's concrete, rebar and rebar-grade tables from the same
 * records, scaled by the class's unit factors. Most failures are reported in a dialog plus a false
 * or zero result.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using DataConverter.Class;
using DataConverter.Struct;
using DataConverter.Record;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using Settings = DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess;

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        /// <summary>
        /// Tests the line through p1 and p2, extended, against each edge formed by consecutive
        /// vertices i and i+1. A closing edge from the last vertex back to the first is tested only
        /// if the list repeats the first point at its end. A region with zero or one point gives an
        /// empty list, because the loop bound Count-1 is then -1 or 0.
        /// </summary>
        private Point2DList GetIntersectPointsFromRegion(Point2DList region, Point2D p1, Point2D p2)
        {
           Point2DList intersectPoints = new Point2DList();

   
         
           
            Point2D p3, p4, crossPoint = new Point2D();
            for(int i=0;i < region.Count-1;i++)
            {
                p3 = region[i];
                p4 = region[i + 1];
               
                // Only edges for which the geometry call reports a crossing add a point, so the
                // result can hold fewer points than there are edges.
                if(Geo2D.GetIntersectPointByExtendedFirstLine(p1, p2, p3,p4, ref crossPoint))
                            intersectPoints.Add(crossPoint);

                
            }

            
            return intersectPoints;
        }
        /// <summary>
        /// Both out values from GetLineCircleCross are added unconditionally, so the returned list
        /// always has exactly two entries. The count therefore says nothing about how many real
        /// crossings exist.
        /// </summary>
        private Point2DList GetIntersectPointsFromCircle(Point2D center, double R, Point2D p1, Point2D p2)
        {

            Point2D crossPoint1, crossPoint2;

           
            Geo2D.GetLineCircleCross(p1, p2, center, R, out crossPoint1, out crossPoint2);
            Point2DList intersectPoints = new Point2DList();
            intersectPoints.Add(crossPoint1);
            intersectPoints.Add(crossPoint2);
                




            return intersectPoints;
            

           
            
        }
        /// <summary>
        /// Looks up the axis for a pair of node IDs in either order. For IDs 12 and 7 it tries the
        /// key "12,7" first and then "7,12". If neither key is present, a message is shown and the
        /// lookup still proceeds with the reversed key.
        /// </summary>
        private int GetAxisIDFromNodeID(int uniqueNodeIDL, int uniqueNodeIDR)
        {
            string strKey = string.Format("{0},{1}", uniqueNodeIDL, uniqueNodeIDR);
            if (!_nodeKeysAxisTable.Contains(strKey))
            {
                 strKey = string.Format("{0},{1}", uniqueNodeIDR, uniqueNodeIDL);
                 if (!_nodeKeysAxisTable.Contains(strKey))
                 {
                     MessageBoxEx.Show(string.Format("Error! this node keys were not contained : {0}", strKey));
                 }
                
            }
           
            // The table value is unboxed with an int cast, so each stored value must be a boxed
            // int.
            return (int)_nodeKeysAxisTable[strKey];
        }

        /// <summary>
        /// Maps a concrete code string to an integer by exact, case-sensitive comparison. Any other
        /// string, including "IS(RC)", shows an error dialog and returns 0, which ReadConcMatl
        /// treats as failure. A null code throws, because Equals is called on it.
        /// </summary>
        private int strMaterialCodeToInt(string code)
        {
            int value=0;
            if (code.Equals("UNI(RC)")) value = 3;
            else if (code.Equals("EN(RC)")) value = 1;
            else if (code.Equals("EN04(RC)")) value = 2;
            else if (code.Equals("NTC08(RC)")) value = 4;
            else if (code.Equals("NTC18(RC)")) value = 8;
            else if (code.Equals("BS(RC)")) value = 5;
            else if (code.Equals("ASTM(RC)")) value = 7;
            else
            {
                string strMsg = string.Format("{0} is not supported.", code);
                MessageBoxEx2.Show(strMsg, TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                value = 0;
            }

            return value;
        }
        /// <summary>
        /// Gives the display text used in the unsupported-combination message of
        /// CheckPreferceDataKey. Only four design codes have names; any other value gives
        /// "Unknown".
        /// </summary>
        private string GetDesignCodeString(Settings.DesignCode eDesignCode)
        {
            string strDesignCode = "";
            switch (eDesignCode)
            {
                case DBMS.AppDB.DataClass.Settings.DesignCode.NTC2008:
                    strDesignCode = "NTC2008";
                    break;
                case DBMS.AppDB.DataClass.Settings.DesignCode.Eurocode2_04:
                    strDesignCode = "Eurocode2:04";
                    break;
                case DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_08:
                    strDesignCode = "ACI318-08";
                    break;
                case DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_11:
                    strDesignCode = "ACI318-11";
                    break;
                default:
                    strDesignCode = "Unknown";
                    break;
            }
            return strDesignCode;
        }

        /// <summary>
        /// Turns a ConcreteCode value into its code string for messages. An unmatched value keeps
        /// the default "This rebar", so CheckMaterialCode's message then reads "This rebar is not
        /// supported." The branches are tested in order, and the first match wins.
        /// </summary>
        private string GetMaterialCodeString(int eCode)
        {
            string strMaterialCode = "This rebar";
            if (eCode == ConcreteCode.UI)
                strMaterialCode = "UNI(RC)";
            else if (eCode == ConcreteCode.EC)
                strMaterialCode = "EN(RC)";
            else if (eCode == ConcreteCode.EC2004)
                strMaterialCode = "EN04(RC)";
            else if (eCode == ConcreteCode.NTC2008)
                strMaterialCode = "NTC08(RC)";
            else if(eCode== ConcreteCode.NTC2018)
                strMaterialCode = "NTC18(RC)";
            else if (eCode == ConcreteCode.BS)
                strMaterialCode = "BS(RC)";
            else if (eCode == ConcreteCode.ASTM)
                strMaterialCode = "ASTM(RC)";
            else if (eCode == ConcreteCode.IS)
                strMaterialCode = "IS(RC)";
            return strMaterialCode;
        }

        /// <summary>
        /// Names the rebar size family for messages. Any value outside the four cases keeps the
        /// default "unknown rebar".
        /// </summary>
        private string GetRebarSizeCodeString(Settings.RebarSizeCode eRebarSize)
        {
            string strRebarSize = "unknown rebar";
            switch(eRebarSize)
            {
                case Settings.RebarSizeCode.kRebarBS_EN:
                    strRebarSize = "BS/EN";
                    break;
                case Settings.RebarSizeCode.kRebarUNI:
                    strRebarSize = "UNI";
                    break;
                case Settings.RebarSizeCode.kRebarIS:
                    strRebarSize = "IS";
                    break;
                case Settings.RebarSizeCode.kRebarASTM:
                    strRebarSize = "ASTM";
                    break;
            }
            return strRebarSize;
        }
      
        /// <summary>
        /// Accepts seven codes and returns the code unchanged when it is one of them. IS is not in
        /// the list, so an IS rebar code is rejected here even though CheckSupportedRebarSize
        /// accepts "IS(RC)". On rejection the code's name is shown in an error dialog and 0 is
        /// returned, which ReadRebarMatl treats as failure.
        /// </summary>
        private int CheckMaterialCode(int eCode)
        {
            List<int> supportedCode = new List<int>();
            supportedCode.Add(ConcreteCode.UI);
            supportedCode.Add(ConcreteCode.EC);
            supportedCode.Add(ConcreteCode.EC2004);
            supportedCode.Add(ConcreteCode.NTC2008);
            supportedCode.Add(ConcreteCode.NTC2018);
            supportedCode.Add(ConcreteCode.BS);
            supportedCode.Add(ConcreteCode.ASTM);

            if (supportedCode.Contains(eCode))
            {
                return eCode;
            }

            //not support code
            string strNotSupportCode = GetMaterialCodeString(eCode);
           
            string strMsg = string.Format("{0} is not supported.", strNotSupportCode);
            MessageBoxEx2.Show(strMsg, TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 0;
        }
        /// <summary>
        /// Converts a rebar material code string to its ConcreteCode value, using an exact-key
        /// dictionary built on each call. Unlike strMaterialCodeToInt, this accepts "IS(RC)" and
        /// shows no message; an unknown string simply returns 0. A null key makes
        /// Dictionary.ContainsKey throw ArgumentNullException.
        /// </summary>
        private int CheckSupportedRebarSize(string code)
        {
            Dictionary<string, int> supportedMaterialCodes = new Dictionary<string,int>() ;
            supportedMaterialCodes.Add("UNI(RC)", ConcreteCode.UI);
            supportedMaterialCodes.Add("EN(RC)", ConcreteCode.EC);
            supportedMaterialCodes.Add("EN04(RC)", ConcreteCode.EC2004);
            supportedMaterialCodes.Add("NTC08(RC)", ConcreteCode.NTC2008);
            supportedMaterialCodes.Add("NTC18(RC)", ConcreteCode.NTC2018);
            supportedMaterialCodes.Add("BS(RC)", ConcreteCode.BS);
            supportedMaterialCodes.Add("ASTM(RC)", ConcreteCode.ASTM);
            supportedMaterialCodes.Add("IS(RC)", ConcreteCode.IS);

            if (supportedMaterialCodes.ContainsKey(code))
                return supportedMaterialCodes[code];
           
            else
                return 0;

        }
        /// <summary>
        /// Sets the current rebar size family from the design-code record's rebar material code. It
        /// then loads the matching rebar reference file and writes the converted rebar and grade
        /// lists back into the record. It returns false only when the code string is not
        /// recognised.
        /// </summary>
        bool ReadRebarSize()
        {
            C_DesignCode cDesignCode = new C_DesignCode();
            S_DesignCode_D sDesignCodeData = new S_DesignCode_D();


            // The record is filled through the ref parameter. Its RebarMaterialCode drives both
            // the size-family choice and the file name below.
            cDesignCode.Get(cDesignCode.GetKey() , ref sDesignCodeData);

            string rebarMaterialCode = sDesignCodeData.RebarMaterialCode;
            int convertedRebarMaterialCode = CheckSupportedRebarSize(rebarMaterialCode);
            // Returning here leaves CurrentRebarSizeCode as it was, so a later CheckRebarSize sees
            // the old family.
            if(convertedRebarMaterialCode==0)
                return false;


            // Every nonzero value CheckSupportedRebarSize can return has a case here. For example,
            // "NTC18(RC)" maps to NTC2018 and sets the UNI family, and "BS(RC)" sets BS/EN.
            switch (convertedRebarMaterialCode)
            {
                case ConcreteCode.ASTM:
                    ParaManager.Instance.CurrentRebarSizeCode = Settings.RebarSizeCode.kRebarASTM;
                    break;
                case ConcreteCode.EC:
                case ConcreteCode.EC2004:
                case ConcreteCode.BS:
                    ParaManager.Instance.CurrentRebarSizeCode = Settings.RebarSizeCode.kRebarBS_EN;
                    break;
                case ConcreteCode.UI:
                case ConcreteCode.NTC2008:
                case ConcreteCode.NTC2018:
                    ParaManager.Instance.CurrentRebarSizeCode = Settings.RebarSizeCode.kRebarUNI;
                    break;
                case ConcreteCode.IS:
                    ParaManager.Instance.CurrentRebarSizeCode = Settings.RebarSizeCode.kRebarIS;
                    break;
            }



            DirectoryInfo assemblyDir = new DirectoryInfo(Application.StartupPath);
            // The data folder is found relative to the application's startup folder: one level up,
            // then data\RebarReference.
            string strFileDir = assemblyDir.FullName + "\\..\\data\\RebarReference\\";
            // The raw code string goes straight into the file name, so "ASTM(RC)" loads
            // Rebar_ASTM(RC).xml.
            string strFileName = strFileDir + "Rebar_" + sDesignCodeData.RebarMaterialCode + ".xml";

            LoadData(strFileName, ref _rebarRef);
            // When LoadData leaves _rebarRef null, the record is not rewritten, but the method
            // still returns true.
            if (_rebarRef != null)
            {
                // The reference data fills the record's RebarList and RebarMatlList through ref.
                // Add then stores the updated record back under the same key it was read from.
                _rebarRef.ConvertUnitCopy(ref sDesignCodeData.RebarList, ref sDesignCodeData.RebarMatlList);
                cDesignCode.Add(cDesignCode.GetKey(), sDesignCodeData);
            }
            return true;
        }

        /// <summary>
        /// Reports the design code name. An "NTC08(RC)" rebar material code overrides the stored
        /// DesignRCCode and forces "NTC2008"; otherwise DesignRCCode is returned unchanged.
        /// </summary>
        public string GetDesignCode()
        {
            C_DesignCode cDesignCode = new C_DesignCode();
            S_DesignCode_D sDesignCodeData = new S_DesignCode_D();


            cDesignCode.Get(cDesignCode.GetKey(), ref sDesignCodeData);

            if (sDesignCodeData.RebarMaterialCode == "NTC08(RC)")
            {
                return "NTC2008";
            }
            return sDesignCodeData.DesignRCCode;

        }
        /// <summary>
        /// Walks every design material of type "C" and sets CurrentConcreteMaterialCode from each
        /// one in turn, so the last record processed decides the value. It stops with false at the
        /// first code that cannot be converted, leaving the value from the previous record in
        /// place. Several distinct code names only trigger a warning, and the method still returns
        /// true.
        /// </summary>
        private bool ReadConcMatl()
        {
            R_DesignMaterial rDesignMaterial = new R_DesignMaterial();

            IEnumerator ie = cDesignMaterial.GetEnumerator();

            List<string> supportedMaterials = new List<string>();

            while (ie.MoveNext())
            {
                rDesignMaterial.Key = (S_DesignMaterial_K)ie.Current;
                cDesignMaterial.Get(rDesignMaterial.Key, ref rDesignMaterial.Data);
                if (rDesignMaterial.Data.Type == "C")
                {
                    string strCode = rDesignMaterial.Data.Data1.CodeName;
                    // Names are collected before conversion, so "None" and "" count as two
                    // distinct names for the warning below.
                    if (!supportedMaterials.Contains(strCode))
                    {
                        supportedMaterials.Add(strCode);
                    }
                    int convertedMaterial = 0;
                    //code = None and fck > 0 => EN04 Material
                    if ((strCode.Equals("None") || strCode.Equals(""))
                        && rDesignMaterial.Data.Data1.Design.C_fc > 0.0)
                    {
                        convertedMaterial = ConcreteCode.EC2004;
                    }
                    else
                    {
                        convertedMaterial = strMaterialCodeToInt(strCode);
                    }


                    if (convertedMaterial == 0)
                    {
                        return false;
                    }
                    ParaManager.Instance.CurrentConcreteMaterialCode = (uint)convertedMaterial;
                }
            }
            // This is only a warning: conversion goes on with the last code set above.
            if(supportedMaterials.Count>1) 
            {
                MessageBoxEx2.Show("Model contatins 2 or more concrete material codes");

            }

            return true;
        }
        /// <summary>
        /// Does the same walk as ReadConcMatl, but for the main rebar material of each "C" record.
        /// The grade name is resolved to a code through ParaManager, then filtered by
        /// CheckMaterialCode, and the last accepted code becomes CurrentRebarMaterialCode.
        /// </summary>
        private bool ReadRebarMatl()
        {
            R_DesignMaterial rDesignMaterial = new R_DesignMaterial();

            IEnumerator ie = cDesignMaterial.GetEnumerator();

            List<int> supportedMaterials = new List<int>();

            while (ie.MoveNext())
            {
                rDesignMaterial.Key = (S_DesignMaterial_K)ie.Current;
                cDesignMaterial.Get(rDesignMaterial.Key, ref rDesignMaterial.Data);
                if (rDesignMaterial.Data.Type == "C")
                {
                    string strCode = rDesignMaterial.Data.MainRebarMatlName;
                    int convertedMaterial = ParaManager.Instance.GetRebarCodeFromRebarMaterial(strCode);
                    // The distinct set is built from codes before CheckMaterialCode filters them.
                    // An unsupported code therefore counts too, but the method returns false
                    // before the warning is reached.
                    if (!supportedMaterials.Contains(convertedMaterial))
                    {
                        supportedMaterials.Add(convertedMaterial);
                    }

                    convertedMaterial =  CheckMaterialCode(convertedMaterial);

                    if (convertedMaterial == 0)
                    {
                        return false;
                    }
                    ParaManager.Instance.CurrentRebarMaterialCode = (uint)convertedMaterial;
                }
            }
            if (supportedMaterials.Count > 1)
            {
                MessageBoxEx2.Show("Model contatins 2 or more concrete material codes");

            }

            return true;
        }

        /// <summary>
        /// Material 이 변경되었으면 false, 아니면 true
        /// 
        /// </summary>
        /// <returns></returns>
        private bool CheckMaterialChanged()
        {

            // Builds two pools of known names. One pool merges concrete and rebar grade names from
            // EC, EC2004, UI, NTC2008, NTC2018 and BS; the other holds only ASTM names. No IS
            // names are added.
            List<string> supportedConcreteName = new List<string>();
            List<string> supportedRebarName = new List<string>();
            IDictionaryEnumerator idenum =  ParaManager.Instance.ConcreteRefMap[ConcreteCode.EC].Datas.GetEnumerator();
            while(idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteName.Add(conc.Name);
            }
            RebarReference matlRef =  ParaManager.Instance.RebarRefMap[ConcreteCode.EC];
            foreach(S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarName.Add(matlD.Name);
            }


            idenum = ParaManager.Instance.ConcreteRefMap[ConcreteCode.EC2004].Datas.GetEnumerator();

            while (idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteName.Add(conc.Name);
            }
            matlRef = ParaManager.Instance.RebarRefMap[ConcreteCode.EC2004];
            foreach (S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarName.Add(matlD.Name);
            }


            idenum = ParaManager.Instance.ConcreteRefMap[ConcreteCode.UI].Datas.GetEnumerator();

            while (idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteName.Add(conc.Name);
            }
            matlRef = ParaManager.Instance.RebarRefMap[ConcreteCode.UI];
            foreach (S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarName.Add(matlD.Name);
            }


            idenum = ParaManager.Instance.ConcreteRefMap[ConcreteCode.NTC2008].Datas.GetEnumerator();

            while (idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteName.Add(conc.Name);
            }
            matlRef = ParaManager.Instance.RebarRefMap[ConcreteCode.NTC2008];
            foreach (S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarName.Add(matlD.Name);
            }

            idenum = ParaManager.Instance.ConcreteRefMap[ConcreteCode.NTC2018].Datas.GetEnumerator();

            while (idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteName.Add(conc.Name);
            }
            matlRef = ParaManager.Instance.RebarRefMap[ConcreteCode.NTC2018];
            foreach (S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarName.Add(matlD.Name);
            }


            idenum = ParaManager.Instance.ConcreteRefMap[ConcreteCode.BS].Datas.GetEnumerator();

            while (idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteName.Add(conc.Name);
            }
            matlRef = ParaManager.Instance.RebarRefMap[ConcreteCode.BS];
            foreach (S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarName.Add(matlD.Name);
            }



            // ASTM names live in separate lists so that an ASTM concrete must be paired with an
            // ASTM rebar grade. Within the merged pool any pairing passes; for example, an EC
            // concrete with an NTC2008 rebar grade is accepted.
            List<string> supportedConcreteASTMName = new List<string>();
            List<string> supportedRebarASTMName = new List<string>();
            idenum = ParaManager.Instance.ConcreteRefMap[ConcreteCode.ASTM].Datas.GetEnumerator();

            while (idenum.MoveNext())
            {
                ConcreteStruc conc = (ConcreteStruc)idenum.Value;
                supportedConcreteASTMName.Add(conc.Name);
            }
            matlRef = ParaManager.Instance.RebarRefMap[ConcreteCode.ASTM];
            foreach (S_REBARMATL_D matlD in matlRef.RebarMatls)
            {
                supportedRebarASTMName.Add(matlD.Name);
            }



            //compare


            R_DesignMaterial rDesignMaterial = new R_DesignMaterial();

            IEnumerator ie = cDesignMaterial.GetEnumerator();
            string concreteMaterialName, rebarMaterialName;
            // Each "C" record is judged by its concrete grade name first. The merged pool is
            // checked before the ASTM pool, so a name present in both is held to the merged rebar
            // list. An unknown concrete name or a mismatched rebar name returns false at once; a
            // model with no "C" records returns true.
            while (ie.MoveNext())
            {
                rDesignMaterial.Key = (S_DesignMaterial_K)ie.Current;
                cDesignMaterial.Get(rDesignMaterial.Key, ref rDesignMaterial.Data);
                if (rDesignMaterial.Data.Type == "C")
                {
                    concreteMaterialName = rDesignMaterial.Data.Data1.CodeMatlName;
                    rebarMaterialName = rDesignMaterial.Data.MainRebarMatlName;
                    if(supportedConcreteName.Contains(concreteMaterialName))
                    {
                        if(!supportedRebarName.Contains(rebarMaterialName))
                        {
                            return false; 
                        }
                    }
                    else if (supportedConcreteASTMName.Contains(concreteMaterialName))
                    {
                        if (!supportedRebarASTMName.Contains(rebarMaterialName))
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
        /// Checks that the current rebar size family fits the current concrete and rebar material
        /// codes. ASTM and IS sizes both require ASTM for both codes. BS/EN and UNI sizes accept
        /// any of six concrete codes, but the rebar code must belong to that family. For example,
        /// NTC2008 concrete with BS rebar passes under BS/EN and fails under UNI.
        /// </summary>
        private bool CheckRebarSize()
        {
            List<int> ASTMcode = new List<int>();
            ASTMcode.Add(ConcreteCode.ASTM);

            List<int> BSENcode = new List<int>();
            BSENcode.Add(ConcreteCode.EC);
            BSENcode.Add(ConcreteCode.EC2004);
            BSENcode.Add(ConcreteCode.BS);

            List<int> UNIcode = new List<int>();
            UNIcode.Add(ConcreteCode.UI);
            UNIcode.Add(ConcreteCode.NTC2008);
            UNIcode.Add(ConcreteCode.NTC2018);

            // Despite the name, this list holds all six non-ASTM concrete codes. It is used only
            // for the concrete side of the BS/EN and UNI checks.
            List<int> ENCode = new List<int>();
            ENCode.Add(ConcreteCode.EC);
            ENCode.Add(ConcreteCode.EC2004);
            ENCode.Add(ConcreteCode.BS);
            ENCode.Add(ConcreteCode.UI);
            ENCode.Add(ConcreteCode.NTC2008);
            ENCode.Add(ConcreteCode.NTC2018);




            bool bIsSupported = false;

            

            Settings.RebarSizeCode eCode =ParaManager.Instance.CurrentRebarSizeCode;
            // A size value outside the listed cases leaves bIsSupported false, so the combination
            // is reported as unsupported.
            switch(eCode)
            {
                case Settings.RebarSizeCode.kRebarASTM:
                case Settings.RebarSizeCode.kRebarIS:

                    if(ASTMcode.Contains((int)ParaManager.Instance.CurrentConcreteMaterialCode)
                        && ASTMcode.Contains((int)ParaManager.Instance.CurrentRebarMaterialCode))
                    {
                        bIsSupported = true;
                    }
                    
                    break;
                case Settings.RebarSizeCode.kRebarBS_EN:
                    
                     if(ENCode.Contains((int)ParaManager.Instance.CurrentConcreteMaterialCode)
                        && BSENcode.Contains((int)ParaManager.Instance.CurrentRebarMaterialCode))
                    {
                        bIsSupported = true;
                    }
                    break;
                case Settings.RebarSizeCode.kRebarUNI:
                    
                     if(ENCode.Contains((int)ParaManager.Instance.CurrentConcreteMaterialCode)
                        && UNIcode.Contains((int)ParaManager.Instance.CurrentRebarMaterialCode))
                    {
                        bIsSupported = true;
                    }
                   
                    break;

            }
            // The message shows the concrete code, rebar code and size family by name, through the
            // helper methods. A code with no name appears as "This rebar".
            if(!bIsSupported)
            {


                string strConcreteCode = GetMaterialCodeString((int)ParaManager.Instance.CurrentConcreteMaterialCode);
                string strRebarCode = GetMaterialCodeString((int)ParaManager.Instance.CurrentRebarMaterialCode);
                string strRebarSize = GetRebarSizeCodeString(eCode);
                string strMsg1 = string.Format("Concrete Code : {0}, RebarCode : {1}, RebarSize : {2}", strConcreteCode, strRebarCode, strRebarSize);
                string strMsg2 = string.Format("{0} \nis not supported.", strMsg1);
                MessageBox.Show(strMsg2);
            }
            return bIsSupported;
        }

        /// <summary>
        /// Requires the current design material key to be present in all six development and splice
        /// maps of the preference data. If any one is missing, a message naming the design code,
        /// concrete code, rebar code and size family is shown, and false is returned.
        /// </summary>
        private bool CheckPreferceDataKey()
        {
            int designKey = ParaManager.Instance.CurrentDesignMaterialKey;
            bool bIsSupported = false;
            if (ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.ContainsKey(designKey)
                && ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.ContainsKey(designKey)
                && ParaManager.Instance.PreferenceDevelopSplice.SplTensionRebarMap.ContainsKey(designKey)
                && ParaManager.Instance.PreferenceDevelopSplice.DevCompressionRebarMap.ContainsKey(designKey)
                && ParaManager.Instance.PreferenceDevelopSplice.SplCompressionRebarMap.ContainsKey(designKey)
                && ParaManager.Instance.PreferenceDevelopSplice.DevTensionHookMap.ContainsKey(designKey)

                )
            {
                bIsSupported = true;

            }

            if (!bIsSupported)
            {
                string strDesignCode = GetDesignCodeString(ParaManager.Instance.CurrentDesignCode);
                string strConcreteCode = GetMaterialCodeString((int)ParaManager.Instance.CurrentConcreteMaterialCode);
                string strRebarCode = GetMaterialCodeString((int)ParaManager.Instance.CurrentRebarMaterialCode);
                string strRebarSize = GetRebarSizeCodeString(ParaManager.Instance.CurrentRebarSizeCode);
                string strMsg1 = string.Format("Design Code : {0}, Concrete Code : {1}, RebarCode : {2}, RebarSize : {3}",strDesignCode ,strConcreteCode, strRebarCode, strRebarSize);
                string strMsg2 = string.Format("{0} \nis not supported.", strMsg1);
                MessageBox.Show(strMsg2);
            }
            return bIsSupported;
            
        }


        

        /// <summary>
        /// Rebuilds ParaManager's concrete table from scratch with one entry per "C" design
        /// material. Each entry is keyed by the material grade name and stores fc multiplied by the
        /// Nm2_Nmm2 factor.
        /// </summary>
        private void DataConvert_Concretes()
        {
            ParaManager.Instance.Concretes.Datas.Clear();

            R_DesignMaterial rDesignMaterial = new R_DesignMaterial();

            IEnumerator ie = cDesignMaterial.GetEnumerator();
           

            while (ie.MoveNext())
            {
                rDesignMaterial.Key = (S_DesignMaterial_K)ie.Current;
                cDesignMaterial.Get(rDesignMaterial.Key, ref rDesignMaterial.Data);
                if (rDesignMaterial.Data.Type == "C")
                {
                    ConcreteStruc conc = new ConcreteStruc(rDesignMaterial.Data.Data1.CodeName,
                                                           rDesignMaterial.Data.Data1.CodeMatlName,
                                                           rDesignMaterial.Data.Data1.Design.C_fc * this.Nm2_Nmm2);
                    ParaManager.Instance.Concretes.Datas.Add(rDesignMaterial.Data.Data1.CodeMatlName, conc);
                    
                }
            
            }
        }
        /// <summary>
        /// Rebuilds the rebar and rebar-grade tables from the design-code record's RebarList and
        /// RebarMatlList. Rebar area is scaled by sqm_mm, weight by _N_kgf and grade Fy by
        /// Nm2_Nmm2.
        /// </summary>
        private void DataConvert_RebarAndMaterial()
        {
            ParaManager.Instance.Rebars.Datas.Clear();
            ParaManager.Instance.RebarGrades.Datas.Clear();
            // Init_Rebars runs after the clear. Any entries it puts back are updated in place by
            // the loop below, so they are not added a second time.
            ParaManager.Instance.Init_Rebars();
            R_DesignCode rDesignCode = new R_DesignCode();

            rDesignCode.Key = cDesignCode.GetKey();

            cDesignCode.Get(rDesignCode.Key, ref rDesignCode.Data);

            //set bars
            for (int i = 0; i < rDesignCode.Data.RebarList.Length; i++)
            {
                
                S_REBAR_D sRebar =rDesignCode.Data.RebarList[i];
                // An existing bar keeps its object and has diameter, area and weight overwritten.
                // A missing bar is created and added under its name.
                if (ParaManager.Instance.Rebars.Datas.Contains(sRebar.Name))
                {
                    RebarObjStruc rebar = ParaManager.Instance.Rebars.Datas[sRebar.Name];
                    rebar.Dia = sRebar.Orb;
                    rebar.As = sRebar.Area * this.sqm_mm;
                    rebar.Weight = sRebar.Weight * this._N_kgf;
                }
                else
                {
                    RebarObjStruc rebar = new RebarObjStruc(sRebar.Name,
                                                            sRebar.Orb,
                                                            sRebar.Area * this.sqm_mm,
                                                            sRebar.Weight * this._N_kgf);
                    ParaManager.Instance.Rebars.Datas.Add(sRebar.Name, rebar);

                }
            }

            
            
            // Grades are added with no existence check, keyed by grade name, and each grade is
            // tagged with the record's RebarMaterialCode.
            for(int i=0;i<rDesignCode.Data.RebarMatlList.Length;i++)
            {
                S_REBARMATL_D rebarMatl = rDesignCode.Data.RebarMatlList[i];
                RebarGradeStruc rebarGrade = new RebarGradeStruc(rDesignCode.Data.RebarMaterialCode,
                                                                rebarMatl.Name,
                                                                rebarMatl.Fy * this.Nm2_Nmm2);
                ParaManager.Instance.RebarGrades.Datas.Add(rebarMatl.Name, rebarGrade);

            }

         

        }

        
        /// <summary>
        /// Records which design material keys are used on each floor, keeping each key once per
        /// floor. For example, calls with (3, 10), (3, 10) and then (3, 11) leave floor 3 with the
        /// list [10, 11]. The list for a floor is created on its first call.
        /// </summary>
        private void SetFloorMaterial(int floorID, int dgnMatlKey)
        {
            if (_flrMaterial.Contains(floorID))
            {
                T_Int_List materials = (T_Int_List)_flrMaterial[floorID];
                if (!materials.Contains(dgnMatlKey))
                {
                    materials.Add(dgnMatlKey);
                }
            }
            else
            {
                T_Int_List materials = new T_Int_List();
                materials.Add(dgnMatlKey);
                _flrMaterial.Add(floorID, materials);
            }
        }



    }
}
