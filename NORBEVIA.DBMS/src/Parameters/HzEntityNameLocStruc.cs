/*
 * Holds a name location enum, a percent and a distance, stored as an int, two doubles and two
 * reserved ints.
 */
using DEF = DBMS.AppDB.DataClass.Parameters.Enums;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class HzEntityNameLocStruc
    {
        #region Constructors and Destructors

        /// <summary>
        /// All three fields keep their defaults: enum value 0 and both doubles 0.
        /// </summary>
        public HzEntityNameLocStruc()
        {
        }

        #endregion

        #region Properties

        public DEF.HzEntityNameLocation NameLocation
        {
            get { return m_iNameLocation; }
            set { m_iNameLocation = value; }
        }

        public double LocPercent
        {
            get { return m_dLocPercent; }
            set { m_dLocPercent = value; }
        }

        public double Distance
        {
            get { return m_dDistance; }
            set { m_dDistance = value; }
        }

        #endregion

        #region Private Variables

        private DEF.HzEntityNameLocation m_iNameLocation;
        private double m_dLocPercent;
        private double m_dDistance;

        #endregion

        #region Functions

        public static HzEntityNameLocStruc Read(System.IO.BinaryReader myBinaryReader)
        {
            HzEntityNameLocStruc data = new HzEntityNameLocStruc();
            // Casts without range checking, so a stored number with no named enum member still
            // loads.
            data.m_iNameLocation = (DEF.HzEntityNameLocation)myBinaryReader.ReadInt32();
            data.m_dLocPercent = myBinaryReader.ReadDouble();
            data.m_dDistance = myBinaryReader.ReadDouble();

            // Skips the two reserved ints that Write emits, so the next read starts after this
            // record.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();

            return data;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            // Saved as the enum's int value, so renumbering the enum changes how existing data
            // reads back.
            myBinaryWriter.Write((int)m_iNameLocation);
            myBinaryWriter.Write(m_dLocPercent);
            myBinaryWriter.Write(m_dDistance);
            myBinaryWriter.Write(0); //for reserved
            myBinaryWriter.Write(0); //for reserved
        }

        #endregion
    }
}
