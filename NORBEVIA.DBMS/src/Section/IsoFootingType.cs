/*
 * Describes a named footing shape by a kind code and an array of sizes. It formats the leading
 * sizes for display, reports a width taken from the first size, and serializes the name, the kind
 * and a count-prefixed size list. Read and Write share that layout, and Read fills the freshly
 * allocated array from the constructor.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Section
{
    /// <summary>
    /// Union Footing 이라고 하였으나 아이소메트릭 와이즈 타입 개체로 변경
    /// <br/> - 11.0.4
    /// </summary>
    public class IsoFootingType
    {
        protected string m_strName;
        /// <summary>
        /// Union:0, Bended:1, Corner:2
        /// </summary>
        protected int m_iKind;
        /// <summary>
        /// Long Iso: { Bb, Db, T, Sb }
        /// Corner Iso: { B, Bb, Db, T, Sb, Wb }
        /// </summary>
        protected double[] m_Size;

        public IsoFootingType()
        {
            Initialize();
        }

        public void Initialize()
        {
            m_iKind = 0;
            // Sixty slots are allocated whatever the kind, and only the leading entries are used
            // by GetMaxWidth and ToString.
            m_Size = new double[60];
            m_strName = string.Empty;
        }
    
        public int Kind
        {
            get { return m_iKind; }
            set { m_iKind = value; }
        }

        public double[] Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// Kinds 1 and 2 return the first size, while kind 0 or any other value returns 0.
        /// </summary>
        public double GetMaxWidth()
        {
            Double maxWidth = 0;
            switch (m_iKind)
            {
                case 1:
                case 2:
                    maxWidth = m_Size[0];  
                    break;
                default:
                    break;
            }

            return maxWidth;
        }

        /// <summary>
        /// Kind 1 joins three sizes and kind 2 joins four with "x", so 1200, 600, 300 gives
        /// "1200x600x300"; other kinds give an empty string.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;

            int kind = m_iKind;

            switch (kind)
            {
                case 1:
                    str = string.Format("{0}x{1}x{2}", m_Size[0], m_Size[1], m_Size[2]);
                    break;
                case 2:
                    str = string.Format("{0}x{1}x{2}x{3}", m_Size[0], m_Size[1], m_Size[2], m_Size[3]);
                    break;
                default:
                    break;
            }

            return str;
        }

        public static IsoFootingType Read(BinaryReader myBinaryReader)
        {
            IsoFootingType vSec = new IsoFootingType();

            vSec.m_strName = myBinaryReader.ReadString();
            vSec.m_iKind = myBinaryReader.ReadInt32();

            // The stored count must not exceed the 60 slots the constructor allocates, and slots
            // past the count stay 0.
            int num = myBinaryReader.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                vSec.m_Size[i] = myBinaryReader.ReadDouble();
            }

            return vSec;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.m_strName);
            myBinaryWriter.Write(this.m_iKind);

            // The full array length is written, so a default instance writes 60 doubles even when
            // only a few of them are used.
            myBinaryWriter.Write(this.m_Size.Length);
            foreach (double var in this.m_Size)
            {
                double item = var;
                myBinaryWriter.Write(item);
            }
        }
    }

}
