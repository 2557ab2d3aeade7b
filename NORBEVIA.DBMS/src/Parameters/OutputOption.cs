/*
 * Holds drawing-output settings (a CAD option, a folder path and three output-item lists for
 * floors, axes and others) and moves them to and from a binary stream. Read builds a fresh
 * instance, then overwrites each field in the exact order Write emits them, so the two methods
 * must change in step. Each record ends with two integers that Write sets to zero and Read
 * discards. Only the floor and axis lists have properties; the third list is touched only by
 * Initialize, Read and Write.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 노드를 그림으로 출력할때 출력할 정보의 종류를 나타내는 정보 
    /// </summary>
    public class OutputOption
    {
        # region OutputOption Fields

        private DBMS.AppDB.DataClass.Parameters.Enums.OutCADOption m_CADOption;
        private string m_strAutoCADFolder;
        private T_OutItemStruc_List m_listOutFloors;        // STP Save parmeter로 추가함.
        private T_OutItemStruc_List m_listOutAxises;        // STP Save parmeter로 추가함.
        private T_OutItemStruc_List m_listOutOthers;        // STP Save parmeter로 추가함.
        #endregion

        #region OutputOption Constructor

        public OutputOption()
        {
            Initialize();
        }
        
        public void Initialize()
        {
            m_strAutoCADFolder = string.Empty;

            // On a repeat call the existing lists are cleared, not replaced, so a list a caller
            // got earlier from OutFloors or OutAxises is the same object and is now empty.
            if (m_listOutFloors == null) m_listOutFloors = new T_OutItemStruc_List();
            else m_listOutFloors.Clear();
            
            if (m_listOutAxises == null) m_listOutAxises = new T_OutItemStruc_List();
            else m_listOutAxises.Clear();
            
            if (m_listOutOthers == null) m_listOutOthers = new T_OutItemStruc_List();
            else m_listOutOthers.Clear();
        }
        
        #endregion

        #region OutputOption Properties
        /// <summary>
        /// Cad 출력 옵션
        /// </summary>
        public DBMS.AppDB.DataClass.Parameters.Enums.OutCADOption CADOption
        {
            set { m_CADOption = value; }
            get { return m_CADOption; }
        }
        
        /// <summary>
        /// Cad 파일이 있는 폴더 
        /// </summary>
        public string Folder
        {
            set { m_strAutoCADFolder = value; }
            get { return m_strAutoCADFolder; }
        }

        // 층 내용 출력 옵션.
        public T_OutItemStruc_List OutFloors
        {
            get { return m_listOutFloors; }
            set { m_listOutFloors = value; }
        }

        // Axis 내용 출력 옵션.
        public T_OutItemStruc_List OutAxises
        {
            get { return m_listOutAxises; }
            set { m_listOutAxises = value; }
        }
        #endregion

        #region OutputOption Static Method
        public static OutputOption Read(BinaryReader myBinaryReader)
        {
            OutputOption outOpt = new OutputOption();
            // The enum travels as its Int32 value, matching the int cast in Write.
            outOpt.m_CADOption = (DBMS.AppDB.DataClass.Parameters.Enums.OutCADOption)myBinaryReader.ReadInt32();
            outOpt.m_strAutoCADFolder = myBinaryReader.ReadString();

            // 층 내용 출력 옵션.
            outOpt.m_listOutFloors = T_OutItemStruc_List.Read(myBinaryReader);
            outOpt.m_listOutAxises = T_OutItemStruc_List.Read(myBinaryReader);
            outOpt.m_listOutOthers = T_OutItemStruc_List.Read(myBinaryReader);

            // These two reads consume the trailing integers from Write; without them the reader
            // would stop eight bytes early and the next record would be misread.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();

            return outOpt;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write((int)m_CADOption);
            // BinaryWriter writes the string with a length prefix, which ReadString in Read
            // expects.
            myBinaryWriter.Write(m_strAutoCADFolder);

            // 층 내용 출력 옵션.
            m_listOutFloors.Write(myBinaryWriter);
            m_listOutAxises.Write(myBinaryWriter);
            m_listOutOthers.Write(myBinaryWriter);
            // Two zero integers close the record, matching the two reads Read discards.
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
        }
        #endregion
    }
}
