/*
 * Holds a numbered, named set of beam span keys and saves it to or loads it from a binary stream.
 * Every constructor runs Initialize first, so the key list exists before any field is assigned.
 * AddSpanIDs replaces the list's contents with keys that have no duplicates. Read and Write must
 * keep the same field order: number, name, then the key list.
 */
using System;
using System.Linq;
using System.IO;

namespace DBMS.AppDB.DataClass.Model
{
    public class ConBem
    {
        #region Contructor

        public ConBem()
        {
            Initialize();
        }

        public ConBem(int iNum)
        {
            Initialize();

            m_iNum = iNum;
        }

        public ConBem(string strName)
        {
            Initialize();

            m_strName = strName;
        }

        public ConBem(int iNum, string strName)
        {
            Initialize();

            m_iNum = iNum;
            m_strName = strName;
        }
        #endregion

        #region Public function
        /// <summary>
        /// Resets the number and name but keeps any existing key list. A new list is created only
        /// while the field is still null, so keys already in the list are not removed.
        /// </summary>
        public void Initialize()
        {
            m_iNum = 0;
            m_strName = string.Empty;

            // Create list of entity keys
            if (m_listBeamSpanIDs == null)
            {
                m_listBeamSpanIDs = new Types.T_Key_List();
            }
        }
        #endregion

        #region Variable

        protected Int32 m_iNum;
        protected String m_strName = string.Empty;
        protected Types.T_Key_List m_listBeamSpanIDs = null;
        #endregion

        #region Property

        public Int32 Num
        {
            set { m_iNum = value; }
            get { return m_iNum; }
        }

        public String Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        public Types.T_Key_List BeamSpanIDs
        {
            set { m_listBeamSpanIDs = value; }
            get { return m_listBeamSpanIDs; }
        }
        #endregion

        /// <summary>
        /// Clears the current keys, then adds each input key only once: input 5, 3, 5 leaves 5, 3
        /// in that order. It then calls the virtual SortSpanIDs, which a derived class can
        /// override.
        /// </summary>
        public virtual void AddSpanIDs(Types.T_Key_List arrIDs)
        {
            m_listBeamSpanIDs.Clear();
            foreach (int iID in arrIDs)
            {
                if (m_listBeamSpanIDs.Contains(iID) == false) m_listBeamSpanIDs.Add(iID);
            }

            SortSpanIDs();
        }

        public virtual void SortSpanIDs()
        {
            if (m_listBeamSpanIDs.Count == 0) return;
        }
        #region override function

        public override string ToString()
        {
            return string.Format("Num = {0}, Name = {1}, BeamSpanIDs = {2}", m_iNum, m_strName, m_listBeamSpanIDs.ToString());
        }

        /// <summary>
        /// Reads the fields in the order Write emits them. The key list is passed by reference to
        /// Const.ConvertEntityKeyList, which can change or replace it before the object is
        /// returned.
        /// </summary>
        public static ConBem Read(BinaryReader myBinaryReader)
        {
            ConBem ConBem = new ConBem();
            ConBem.m_iNum = myBinaryReader.ReadInt32();
            ConBem.m_strName = myBinaryReader.ReadString();
            ConBem.m_listBeamSpanIDs = DBMS.AppDB.DataClass.Types.T_Key_List.Read(myBinaryReader);
            Const.ConvertEntityKeyList(ref ConBem.m_listBeamSpanIDs);
          
            return ConBem;
        }

        /// <summary>
        /// m_listBeamSpanIDs must not be null here, as it can be after the BeamSpanIDs setter is
        /// given null.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_iNum);
            myBinaryWriter.Write(m_strName);
            m_listBeamSpanIDs.Write(myBinaryWriter);
        }

       #endregion
    }
}
