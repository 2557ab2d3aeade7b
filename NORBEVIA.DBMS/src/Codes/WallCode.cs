/*
 * Holds the wall design settings: outer and inner cover, minimum and maximum rebar diameter
 * strings, horizontal and vertical rebar ratio limits, an automatic diameter map, a rebar grouping
 * ratio, a zigzag flag and a grouping method byte. It also moves these settings to and from a
 * binary stream. The constructor runs Initialize, so every new instance, including the one Read
 * builds, starts from those defaults. Read and Write must list the fields in the same order. Read
 * also checks the global file header version to decide whether the grouping method byte is
 * present.
 */
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Codes
{
    /// <summary>
    /// 벽식구조 설계코드
    /// </summary>
    public class WallCode
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public WallCode()
        {
            this.Initialize();
        }

        /// <summary>
        /// Resets the covers, diameter strings and horizontal ratio limits. The vertical ratios,
        /// grouping ratio, zigzag flag and grouping method are not touched here.
        /// </summary>
        public void Initialize()
        {
            m_iCover_Outer
                = m_iCover_Inner = 0 ;

            m_iReBarDia_Min
                = m_iReBarDia_Max =  string.Empty ;

            m_dReBarRo_H_Min
                = m_dReBarRo_H_Max =  0.0 ;

            // The map is only created when missing, so calling Initialize again keeps an existing
            // map and its entries.
            if (this.Diameters_Auto == null)
            {
                this.Diameters_Auto = new T_TwoDiaStruc_Map();
            }
        }




        private int m_iCover_Outer ; //피복두께 외측
        private int m_iCover_Inner ; //피복두께 내측

        private string m_iReBarDia_Min ; //철근지름 최소
        private string m_iReBarDia_Max ; //철근지름 최대

        private double m_dReBarRo_H_Min ; //수평철근비 최소
        private double m_dReBarRo_H_Max ; //수평철근비 최대
        private double m_dReBarRo_V_Min ; //수직철근비 최소
        private double m_dReBarRo_V_Max ; //수직철근비 최대

        /// <summary>
        /// 벽길이 자동구분 Map
        /// </summary>
        public T_TwoDiaStruc_Map Diameters_Auto ;

        /// <summary>
        /// 철근 슬래브 끝점이 같이 움직일 비율
        /// </summary>
        public double GroupingRatio_Rebar ;

        public bool ZigZag ;

        #region ATTRIBUTE

        /// <summary>
        /// 피복두께 외측
        /// </summary>
        public int Cover_Outer
        {
            get { return m_iCover_Outer; }
            set { m_iCover_Outer = value; }
        }
        /// <summary>
        /// 피복두께 내측
        /// </summary>
        public int Cover_Inner
        {
            get { return m_iCover_Inner; }
            set { m_iCover_Inner = value; }
        }

        /// <summary>
        /// 철근지름 최소
        /// </summary>
        public string ReBarDia_Min
        {
            get { return m_iReBarDia_Min; }
            set { m_iReBarDia_Min = value; }
        }
        /// <summary>
        /// 철근지름 최대
        /// </summary>
        public string ReBarDia_Max
        {
            get { return m_iReBarDia_Max; }
            set { m_iReBarDia_Max = value; }
        }

        /// <summary>
        /// 수평철근비 최소
        /// </summary>
        public double ReBarRo_H_Min
        {
            get { return m_dReBarRo_H_Min; }
            set { m_dReBarRo_H_Min = value; }
        }
        /// <summary>
        /// 수평철근비 최대
        /// </summary>
        public double ReBarRo_H_Max
        {
            get { return m_dReBarRo_H_Max; }
            set { m_dReBarRo_H_Max = value; }
        }
        /// <summary>
        /// 수직철근비 최소
        /// </summary>
        public double ReBarRo_V_Min
        {
            get { return m_dReBarRo_V_Min; }
            set { m_dReBarRo_V_Min = value; }
        }
        /// <summary>
        /// 수직철근비 최대
        /// </summary>
        public double ReBarRo_V_Max
        {
            get { return m_dReBarRo_V_Max; }
            set { m_dReBarRo_V_Max = value; }
        }

        private byte m_tWallGroupingMethod ;
        /// <summary>
        /// Scale단에서의 벽 양생체로서의 Grouping 방법
        /// </summary>
        public byte WallGroupingMethod
        {
            get { return m_tWallGroupingMethod; }
            set { m_tWallGroupingMethod = value; }
        }

        #endregion//ATTRIBUTE
        /// <summary>
        /// Read
        /// </summary>
        /// <param name="myBinaryReader"></param>
        /// <returns></returns>
        public static WallCode Read( BinaryReader myBinaryReader )
        {
            // The constructor has already run Initialize, so every field below is overwritten in
            // stream order, and the default map is replaced by the one read from the stream.
            WallCode pThisItem = new WallCode() ;

            pThisItem.m_iCover_Outer
                = myBinaryReader.ReadInt32() ;

            pThisItem.m_iCover_Inner
                = myBinaryReader.ReadInt32() ;

            // BinaryReader.ReadString reads a length-prefixed string, matching what
            // BinaryWriter.Write(string) produces in Write.
            pThisItem.m_iReBarDia_Min
                = myBinaryReader.ReadString() ;

            pThisItem.m_iReBarDia_Max
                = myBinaryReader.ReadString() ;

            pThisItem.m_dReBarRo_H_Min
                = myBinaryReader.ReadDouble() ;

            pThisItem.m_dReBarRo_H_Max
                = myBinaryReader.ReadDouble() ;

            pThisItem.m_dReBarRo_V_Min
                = myBinaryReader.ReadDouble() ;

            pThisItem.m_dReBarRo_V_Max
                = myBinaryReader.ReadDouble() ;

            // The map reads its own block from the current stream position. Its size is not stored
            // here, so it must consume exactly what its Write produced.
            pThisItem.Diameters_Auto = T_TwoDiaStruc_Map.Read( myBinaryReader );

            pThisItem.GroupingRatio_Rebar = myBinaryReader.ReadDouble() ;

            pThisItem.ZigZag = myBinaryReader.ReadBoolean() ;

            // Files whose header version is below this threshold have no grouping method byte. In
            // that case the field keeps its default of 0.
            if ( MGDFile.INST.FileHeader.FileVersion >= 2006070500 )
            {
                pThisItem.m_tWallGroupingMethod = myBinaryReader.ReadByte() ;
            }

            // Two doubles that Write fills with zeros are read and discarded. This keeps the
            // stream positioned correctly for whatever follows.
            myBinaryReader.ReadDouble() ;
            myBinaryReader.ReadDouble() ;

            return pThisItem ;
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            // Writes in the same order that Read expects. Changing or inserting a field here
            // without matching Read breaks every later read.
            myBinaryWriter.Write(this.m_iCover_Outer);
            myBinaryWriter.Write(this.m_iCover_Inner);

            // BinaryWriter.Write(string) throws on null, so the diameter strings must not be set
            // to null before saving. Initialize sets them to empty instead.
            myBinaryWriter.Write(this.m_iReBarDia_Min);
            myBinaryWriter.Write(this.m_iReBarDia_Max);

            myBinaryWriter.Write(this.m_dReBarRo_H_Min);
            myBinaryWriter.Write(this.m_dReBarRo_H_Max);
            myBinaryWriter.Write(this.m_dReBarRo_V_Min);
            myBinaryWriter.Write(this.m_dReBarRo_V_Max);

            // Diameters_Auto is a public field. If it is set to null, this call throws and the
            // stream is left partly written.
            this.Diameters_Auto.Write( myBinaryWriter );

            myBinaryWriter.Write( this.GroupingRatio_Rebar );

            myBinaryWriter.Write( this.ZigZag );

            // This byte is written unconditionally. Reading it back stays aligned only when Read
            // sees a header version at or above its threshold.
            myBinaryWriter.Write( this.m_tWallGroupingMethod );

            // Two zero doubles fill the slots that Read skips.
            myBinaryWriter.Write( (double)( 0.0 ) );
            myBinaryWriter.Write( (double)( 0.0 ) );
        }
    }
}
