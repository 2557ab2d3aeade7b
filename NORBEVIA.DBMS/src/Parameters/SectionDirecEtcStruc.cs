/*
 * Holds display options for a section view: the section direction, where column, girder and wall
 * names sit, whether brace names and opening cross lines show, and a scale. Fields are set either
 * through the properties or by the static Read. Write emits them in exactly the order Read
 * consumes them, so a change to one must be mirrored in the other. Scale has no setter, so from
 * outside it only changes by reading a file.
 */
using System.IO;
using DBMS.AppDB.File;
using DBMS.AppDB.DataClass.Parameters.Enums;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class SectionDirecEtcStruc
    {
        private HzEntityNameLocation    m_SectionDirection;
        private NameLocInSectionViw     m_ColumnNameLoc;
        private NameLocInSectionViw     m_GirderNameLoc;
        private NameLocInSectionViw     m_WallNameLoc;
        private bool                    m_bBraceNameVisable;
        private bool                    m_bOpeningXLineVisable;
        private double                  m_dScale;
        
        /// <summary>
        /// A new instance starts with scale 1.0; every other field keeps its default of zero or
        /// false.
        /// </summary>
        public SectionDirecEtcStruc()
        {
            m_dScale = 1.0;// Used to Save and Read file
        }

        public HzEntityNameLocation SectionDirection
        {
            get { return m_SectionDirection; }
            set { m_SectionDirection = value; }
        }
        public NameLocInSectionViw ColumnNameLoc
        {
            get { return m_ColumnNameLoc; }
            set { m_ColumnNameLoc = value; }
        }
        public NameLocInSectionViw GirderNameLoc
        {
            get { return m_GirderNameLoc; }
            set { m_GirderNameLoc = value; }
        }
        public NameLocInSectionViw WallNameLoc
        {
            get { return m_WallNameLoc; }
            set { m_WallNameLoc = value; }
        }
        public bool BraceNameVisable
        {
            get { return m_bBraceNameVisable; }
            set { m_bBraceNameVisable = value; }
        }
        public bool OpeningXLineVisable
        {
            get { return m_bOpeningXLineVisable; }
            set { m_bOpeningXLineVisable = value; }
        }
        public double Scale
        {
            get { return m_dScale; }
        }

        #region File I/O        
        /// <summary>
        /// Casting each stored Int32 to its enum does not validate it, so an undefined number is
        /// kept unchanged.
        /// </summary>
        public static SectionDirecEtcStruc Read(BinaryReader myBinaryReader)
        {
            SectionDirecEtcStruc res = new SectionDirecEtcStruc();
            res.m_SectionDirection = (HzEntityNameLocation)myBinaryReader.ReadInt32();
            res.m_ColumnNameLoc = (NameLocInSectionViw)myBinaryReader.ReadInt32();
            res.m_GirderNameLoc = (NameLocInSectionViw)myBinaryReader.ReadInt32();
            res.m_WallNameLoc = (NameLocInSectionViw)myBinaryReader.ReadInt32();
            res.m_bBraceNameVisable = myBinaryReader.ReadBoolean();
            res.m_bOpeningXLineVisable = myBinaryReader.ReadBoolean();

            res.m_dScale = myBinaryReader.ReadDouble();
            // Two Int32 values follow the scale in the stream; they are read and discarded so the
            // reader ends at the start of the next record.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();
            return res;
        }
        
        /// <summary>
        /// The record is 34 bytes: four 4-byte enum values, two 1-byte booleans, an 8-byte double
        /// and two 4-byte zeros.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write((int)m_SectionDirection);
            myBinaryWriter.Write((int)m_ColumnNameLoc);
            myBinaryWriter.Write((int)m_GirderNameLoc);
            myBinaryWriter.Write((int)m_WallNameLoc);
            myBinaryWriter.Write(m_bBraceNameVisable);
            myBinaryWriter.Write(m_bOpeningXLineVisable);
            myBinaryWriter.Write(m_dScale);
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
        }
        #endregion
    }
}
