/*
 * Holds general-note drawing settings: on/off flags paired with the lists, string pairs and string
 * triples they govern, plus two read-only properties that turn stored rebar texts into the current
 * rebar notation. The constructor calls Initialize, so a new object has non-null lists and structs
 * for Write to use. Read and Write move the fields through a BinaryReader and BinaryWriter in one
 * fixed order that ends with a reserved string, so the two must be changed together or saved data
 * will no longer read back. The property getters check the ParaManager singleton's drawing
 * preference each time they are read.
 */
using System;
using DBMS.AppDB.DataClass;
using System.IO;
using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
    public class GeneralRules
    {
        #region variables

        public bool m_bDesigner;
        public string m_strDesigner;

        //codes
        public bool m_bCodes;
        public T_CodeItemStruc_List listCodeItems;

        //materials
        public bool m_bMaterials;
        public T_MaterialInAFlrStruc_List listMaterialInFloor;

        //marks
        public bool m_bMarkPrint;
        public bool m_bRebarMark;
        public bool m_bSRCMark;
        
        //conections
        public bool m_bRebarConection;
        public TwoStringStruc m_rebarLap;
        public TwoStringStruc m_rebarWelding;
        
        public bool m_bSteelConection;
        public T_ThreeStringStruc_List m_listSteelConection;
        
        //isolated footings
        public bool m_bIsoFooting;
        public ThreeStringStruc m_isofootingStyle;
        public T_FourStringStruc_List m_listIsoFooting;
        #endregion

        #region Property

        /// <summary>
        /// Returns the lap text with its rebar size in the current notation when String1 matches a
        /// form that the active rebar series recognises; otherwise it returns String1 as stored.
        /// String1 must be non-empty, because its first or last character is indexed.
        /// </summary>
        public string RebarLapDia
        {
            get
            {
                string retString = m_rebarLap.String1;
                // The series number decides which prefixes and suffixes count as a recognised
                // size; a value outside 0 to 3 matches no case and leaves the text unchanged.
                uint type = ParaManager.GetRebarSeries(ParaManager.Instance.PreferenceDrawing.ExpressRebarSize);
                string currentTconvertString = string.Empty;
                switch (type)
                {
                    // Series 0 accepts a leading '#' or a trailing 'Ø'. Every matching branch cuts
                    // off the last two characters before conversion, so a five-character String1
                    // keeps its first three.
                    case 0:
                        if (m_rebarLap.String1[0].Equals('#'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        else if (m_rebarLap.String1[m_rebarLap.String1.Length - 1].Equals('Ø'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        break;
                    // Series 1 accepts a leading 'P' or a trailing 'Ø'.
                    case 1:
                        if (m_rebarLap.String1[0].Equals('P'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        else if (m_rebarLap.String1[m_rebarLap.String1.Length - 1].Equals('Ø'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        break;
                    // Series 2 accepts a leading '#' or a leading 'P'.
                    case 2:
                        if (m_rebarLap.String1[0].Equals('#'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        else if (m_rebarLap.String1[0].Equals('P'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        break;
                    // Series 3 accepts text that begins with the full-width 'Ｒ' or with 'P'.
                    case 3:
                        if (m_rebarLap.String1.IndexOf("Ｒ").Equals(0))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        else if (m_rebarLap.String1[0].Equals('P'))
                        {
                            currentTconvertString = m_rebarLap.String1.Substring(0, m_rebarLap.String1.Length - 2);
                        }
                        break;
                }

                // Only a recognised form is converted: GetCurrentRebar maps the trimmed size, then
                // the localized LESS_ text is appended.
                if (currentTconvertString.Length > 0)
                    retString = ParaManager.Instance.GetCurrentRebar(currentTconvertString) + TC._K("LESS_");
                return retString;
            }
        }
        /// <summary>
        /// Unlike RebarLapDia, this checks the raw ExpressRebarSize setting rather than the rebar
        /// series: zero expects a leading '#', any other value a leading 'D'. A match drops the
        /// last two characters, converts them through GetCurrentRebar and appends the localized
        /// MORE_ text. Any other text is returned as stored, and String1 must be non-empty.
        /// </summary>
        public string RebarWeldingDia
        {
            get
            {
                string retString = m_rebarWelding.String1;
                if (ParaManager.Instance.PreferenceDrawing.ExpressRebarSize == 0)
                {
                    if (m_rebarWelding.String1[0] == '#')
                    {
                        string currntString = m_rebarWelding.String1.Substring(0, m_rebarWelding.String1.Length - 2);
                        retString = ParaManager.Instance.GetCurrentRebar(currntString) + TC._K("MORE_"); //"이상"
                    }
                }
                else
                {
                    if (m_rebarWelding.String1[0] == 'D')
                    {
                        string currntString = m_rebarWelding.String1.Substring(0, m_rebarWelding.String1.Length - 2);
                        retString = ParaManager.Instance.GetCurrentRebar(currntString) + TC._K("MORE_"); //"이상"    
                    }
                }
                return retString;
            }
        }
        #endregion

        public GeneralRules()
        {
            Initialize();
        }

        /// <summary>
        /// Resets the settings to defaults and can be called again on a live object. Existing lists
        /// are cleared in place rather than replaced, so references held elsewhere stay valid,
        /// while the string structs are replaced with new ones.
        /// </summary>
        public void Initialize()
        {
            m_bDesigner = true;
            m_strDesigner = string.Empty;

            m_bCodes = true;
            if (listCodeItems == null)
            {
                listCodeItems = new T_CodeItemStruc_List();
            }
            else
            {
                listCodeItems.Clear();
            }

            m_bMaterials = true;
            if (listMaterialInFloor == null)
            {
                listMaterialInFloor = new T_MaterialInAFlrStruc_List();
            }
            else
            {
                listMaterialInFloor.Clear();
            }

            m_bRebarMark = true;
            m_bSRCMark = true;

            m_bRebarConection = true;
            m_rebarLap = new TwoStringStruc();
            m_rebarWelding = new TwoStringStruc();
            m_bSteelConection = true;
            if (m_listSteelConection == null)
                m_listSteelConection = new T_ThreeStringStruc_List();
            else
                m_listSteelConection.Clear();

            m_bIsoFooting = true;
            m_isofootingStyle = new ThreeStringStruc();
            if (m_listIsoFooting == null)
                m_listIsoFooting = new T_FourStringStruc_List();
            else
                m_listIsoFooting.Clear();
        }

        /// <summary>
        /// Builds a new instance through the constructor, so all containers exist, then overwrites
        /// each field in turn. The order must match Write exactly, because the stream carries no
        /// field names.
        /// </summary>
        public static GeneralRules Read(BinaryReader myBinaryReader)
        {
            GeneralRules genRule = new GeneralRules();

            genRule.m_bDesigner = myBinaryReader.ReadBoolean();
            genRule.m_strDesigner = myBinaryReader.ReadString();

            genRule.m_bCodes = myBinaryReader.ReadBoolean();
            genRule.listCodeItems = T_CodeItemStruc_List.Read(myBinaryReader);

            genRule.m_bMaterials = myBinaryReader.ReadBoolean();
            genRule.listMaterialInFloor = T_MaterialInAFlrStruc_List.Read(myBinaryReader);

            genRule.m_bMarkPrint = myBinaryReader.ReadBoolean();

            genRule.m_bRebarMark = myBinaryReader.ReadBoolean();
            genRule.m_bSRCMark = myBinaryReader.ReadBoolean();

            genRule.m_bRebarConection = myBinaryReader.ReadBoolean();
            genRule.m_rebarLap = TwoStringStruc.Read(myBinaryReader);
            genRule.m_rebarWelding = TwoStringStruc.Read(myBinaryReader);

            genRule.m_bSteelConection = myBinaryReader.ReadBoolean();
            genRule.m_listSteelConection = T_ThreeStringStruc_List.Read(myBinaryReader);

            genRule.m_bIsoFooting = myBinaryReader.ReadBoolean();
            genRule.m_isofootingStyle = ThreeStringStruc.Read(myBinaryReader);
            genRule.m_listIsoFooting = T_FourStringStruc_List.Read(myBinaryReader);

            // Reads and discards the reserved string that Write emits, so the reader ends just
            // past this object's data.
            myBinaryReader.ReadString(); //reserved

            return genRule;
        }

        /// <summary>
        /// Writes the fields in the order Read expects. The lists and structs must be non-null,
        /// which the constructor and Initialize ensure unless a caller replaces them.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_bDesigner);
            myBinaryWriter.Write(m_strDesigner);

            myBinaryWriter.Write(m_bCodes);
            listCodeItems.Write(myBinaryWriter);

            myBinaryWriter.Write(m_bMaterials);
            listMaterialInFloor.Write(myBinaryWriter);

            myBinaryWriter.Write(m_bMarkPrint);

            myBinaryWriter.Write(m_bRebarMark);
            myBinaryWriter.Write(m_bSRCMark);

            myBinaryWriter.Write(m_bRebarConection);
            m_rebarLap.Write(myBinaryWriter);
            m_rebarWelding.Write(myBinaryWriter);

            myBinaryWriter.Write(m_bSteelConection);
            m_listSteelConection.Write(myBinaryWriter);

            myBinaryWriter.Write(m_bIsoFooting);
            m_isofootingStyle.Write(myBinaryWriter);
            m_listIsoFooting.Write(myBinaryWriter);

            // Fills the reserved slot with an empty string, keeping the layout that Read consumes.
            myBinaryWriter.Write("");
        }
    }
}
