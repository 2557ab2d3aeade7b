/*
 * Holds the settings for drawing sections: general direction options plus where member names are
 * placed for girders, beams, walls, braces, columns and isolated footings. Construction fills
 * every slot with a default object, and the properties can swap any of them afterwards. Read and
 * Write move the seven parts through a binary stream in one fixed order, followed by two reserved
 * 32-bit integers. Both methods must keep that order, or a saved stream will load into the wrong
 * slots.
 */
using System;

namespace DBMS.AppDB.DataClass.Parameters {

    /// <summary>
    /// 단면도작성 환결설정
    /// </summary>
    public class SectionStyle {
        private  SectionDirecEtcStruc m_DirectionEtc;
        private  HzEntityNameLocStruc m_GirderNameLocation;
        private  HzEntityNameLocStruc m_BeamNameLocation;
        private VtEntityNameLocStrucInSection m_BraceNameLocation;
        private VtEntityNameLocStrucInSection m_ColumnNameLocation;
        private WallNameLocStrucInSection m_WallNameLocation;
        private WallNameLocStrucInSection m_IsoFootingNameLocation;

        public SectionStyle() {
            Initialize();
        }

        /// <summary>
        /// Creates a default object only for a slot that is null, so calling this again keeps any
        /// settings already assigned.
        /// </summary>
        public void Initialize() {
            if (m_DirectionEtc == null)
                m_DirectionEtc = new SectionDirecEtcStruc();


            if (m_GirderNameLocation == null)
                m_GirderNameLocation = new HzEntityNameLocStruc();

            if (m_BeamNameLocation == null)
                m_BeamNameLocation = new HzEntityNameLocStruc();

            if (m_WallNameLocation == null)
                m_WallNameLocation = new WallNameLocStrucInSection();

            if (m_BraceNameLocation == null)
                m_BraceNameLocation = new VtEntityNameLocStrucInSection();

            if (m_ColumnNameLocation == null)
                m_ColumnNameLocation = new VtEntityNameLocStrucInSection();

            if (m_IsoFootingNameLocation == null)
                m_IsoFootingNameLocation = new WallNameLocStrucInSection();
        }

        /// <summary>
        /// 일반사항
        /// </summary>
        public SectionDirecEtcStruc DirectionEtc {
            get { return m_DirectionEtc; }
            set { m_DirectionEtc = value; }
        }

        /// <summary>
        /// 부재명위치 : 거더
        /// </summary>
        public HzEntityNameLocStruc GirderNameLocation {
            get { return m_GirderNameLocation; }
            set { m_GirderNameLocation = value; }
        }

        /// <summary>
        /// 부재명위치 : 보
        /// </summary>
        public HzEntityNameLocStruc BeamNameLocation {
            get { return m_BeamNameLocation; }
            set { m_BeamNameLocation = value; }
        }

        public WallNameLocStrucInSection WallNameLocation {
            get { return m_WallNameLocation; }
            set { m_WallNameLocation = value; }
        }

         /// <summary>
        /// 부재명위치 : 기초
        /// </summary>
        public WallNameLocStrucInSection IsoFootingNameLocation {
            get { return m_IsoFootingNameLocation; }
            set { m_IsoFootingNameLocation = value; }
        }

         /// <summary>
        /// 부재명위치 :가새
        /// </summary>
        public VtEntityNameLocStrucInSection BraceNameLocation {
            get { return m_BraceNameLocation; }
            set { m_BraceNameLocation = value; }
        }

        /// <summary>
        /// 부재명위치 :기둥
        /// </summary>
        public VtEntityNameLocStrucInSection ColumnNameLocation {
            get { return m_ColumnNameLocation; }
            set { m_ColumnNameLocation = value; }
        }

        /// <summary>
        /// Fields are read in the same order Write emits them: direction, girder, beam, wall,
        /// brace, column, footing. The defaults made by the constructor are all replaced.
        /// </summary>
        public static SectionStyle Read(System.IO.BinaryReader myBinaryReader) {
            SectionStyle sectionSetting = new SectionStyle();
            sectionSetting.m_DirectionEtc = SectionDirecEtcStruc.Read(myBinaryReader);
            sectionSetting.m_GirderNameLocation = HzEntityNameLocStruc.Read(myBinaryReader);
            sectionSetting.m_BeamNameLocation = HzEntityNameLocStruc.Read(myBinaryReader);
            sectionSetting.m_WallNameLocation = WallNameLocStrucInSection.Read(myBinaryReader);
            sectionSetting.m_BraceNameLocation =VtEntityNameLocStrucInSection.Read(myBinaryReader);
            sectionSetting.m_ColumnNameLocation = VtEntityNameLocStrucInSection.Read(myBinaryReader);
            sectionSetting.m_IsoFootingNameLocation = WallNameLocStrucInSection.Read(myBinaryReader);
            // Two reserved Int32 values are read and discarded so the stream ends up past the
            // eight bytes that Write appends.
            Int32 imsi01 = myBinaryReader.ReadInt32();
            imsi01 = myBinaryReader.ReadInt32();
            return sectionSetting;
        }
        /// <summary>
        /// Every field must be non-null here, since each one writes itself. Setting a property to
        /// null and then saving would throw a NullReferenceException.
        /// </summary>
        public void Write(System.IO.BinaryWriter myBinaryWriter) {
            m_DirectionEtc.Write(myBinaryWriter);
            m_GirderNameLocation.Write(myBinaryWriter);
            m_BeamNameLocation.Write(myBinaryWriter);
            m_WallNameLocation.Write(myBinaryWriter);
            m_BraceNameLocation.Write(myBinaryWriter);
            m_ColumnNameLocation.Write(myBinaryWriter);
            m_IsoFootingNameLocation.Write(myBinaryWriter);
            // The literal 0 is an int, so each call writes a 4-byte Int32 that matches a ReadInt32
            // in Read.
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
        }
    }
}
