/*
 * Holds the plan-drawing style settings and saves them to or loads them from a binary stream: one
 * PlanDirecEtcStruc block, plus name-location settings for girders, beams, walls and braces
 * (horizontal type) and for columns and isolated footings (vertical type). Read and Write handle
 * the seven parts in the same fixed order, followed by two 32-bit integers that Write sets to zero
 * and Read discards. Initialize creates a default object for any part that is null, so a new
 * instance can be written right away.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class PlanStyle
    {
        PlanDirecEtcStruc m_DirectionEtc;
        HzEntityNameLocStruc m_GirderNameLocation;
        HzEntityNameLocStruc m_BeamNameLocation;
        HzEntityNameLocStruc m_WallNameLocation;
        HzEntityNameLocStruc m_BraceNameLocation;
        VtEntityNameLocStrucInPlan m_ColumnNameLocation;
        VtEntityNameLocStrucInPlan m_IsoFootingNameLocation;

        public PlanStyle()
        {
            Initialize();
        }

        /// <summary>
        /// Only null fields get a new default object, so calling this again keeps any existing
        /// settings and only restores parts that were set to null.
        /// </summary>
        public void Initialize()
        {
            if (m_DirectionEtc == null)
                m_DirectionEtc = new PlanDirecEtcStruc();
            if (m_GirderNameLocation == null)
                m_GirderNameLocation = new HzEntityNameLocStruc();
            if (m_BeamNameLocation == null)
                m_BeamNameLocation = new HzEntityNameLocStruc();
            if (m_WallNameLocation == null)
                m_WallNameLocation = new HzEntityNameLocStruc();
            if (m_BraceNameLocation == null)
                m_BraceNameLocation = new HzEntityNameLocStruc();
            if (m_ColumnNameLocation == null)
                m_ColumnNameLocation = new VtEntityNameLocStrucInPlan();
            if (m_IsoFootingNameLocation == null)
                m_IsoFootingNameLocation = new VtEntityNameLocStrucInPlan();
        }

        public PlanDirecEtcStruc DirectionEtc
        {
            get { return m_DirectionEtc; }
            set { m_DirectionEtc = value; }
        }

        public HzEntityNameLocStruc GirderNameLocation
        {
            get { return m_GirderNameLocation; }
            set { m_GirderNameLocation = value; }
        }

        public HzEntityNameLocStruc BeamNameLocation
        {
            get { return m_BeamNameLocation; }
            set { m_BeamNameLocation = value; }
        }

        public HzEntityNameLocStruc WallNameLocation
        {
            get { return m_WallNameLocation; }
            set { m_WallNameLocation = value; }
        }

        public HzEntityNameLocStruc BraceNameLocation
        {
            get { return m_BraceNameLocation; }
            set { m_BraceNameLocation = value; }
        }

        public VtEntityNameLocStrucInPlan ColumnNameLocation
        {
            get { return m_ColumnNameLocation; }
            set { m_ColumnNameLocation = value; }
        }

        public VtEntityNameLocStrucInPlan IsoFootingNameLocation
        {
            get { return m_IsoFootingNameLocation; }
            set { m_IsoFootingNameLocation = value; }
        }

        /// <summary>
        /// The constructor's default parts are replaced by the parsed ones, so the order of these
        /// reads must match Write exactly or every later field is parsed from the wrong bytes.
        /// </summary>
        public static PlanStyle Read(BinaryReader myBinaryReader)
        {
            PlanStyle myPlanStyle = new PlanStyle();

            myPlanStyle.m_DirectionEtc = PlanDirecEtcStruc.Read(myBinaryReader);
            myPlanStyle.m_GirderNameLocation = HzEntityNameLocStruc.Read(myBinaryReader);
            myPlanStyle.m_BeamNameLocation = HzEntityNameLocStruc.Read(myBinaryReader);
            myPlanStyle.m_WallNameLocation = HzEntityNameLocStruc.Read(myBinaryReader);
            myPlanStyle.m_BraceNameLocation = HzEntityNameLocStruc.Read(myBinaryReader);
            myPlanStyle.m_ColumnNameLocation = VtEntityNameLocStrucInPlan.Read(myBinaryReader);
            myPlanStyle.m_IsoFootingNameLocation = VtEntityNameLocStrucInPlan.Read(myBinaryReader);
            // The two trailing Int32 values (8 bytes) are read and dropped, which leaves the
            // reader positioned just after this record.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();
            return myPlanStyle;
        }

        /// <summary>
        /// Each part's own Write is called directly, so all seven properties must be non-null at
        /// this point.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            m_DirectionEtc.Write(myBinaryWriter);
            m_GirderNameLocation.Write(myBinaryWriter);
            m_BeamNameLocation.Write(myBinaryWriter);
            m_WallNameLocation.Write(myBinaryWriter);
            m_BraceNameLocation.Write(myBinaryWriter);
            m_ColumnNameLocation.Write(myBinaryWriter);
            m_IsoFootingNameLocation.Write(myBinaryWriter);
            // These two zero Int32s are the 8 bytes that Read skips; leaving them out would shift
            // every record read after this one.
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
        }

    }
}
