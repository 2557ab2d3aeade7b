/*
 * Holds the layout settings of a column list (position values, scale factors, list positions and
 * display flags) and moves them to and from a binary settings stream. Read builds a new instance
 * field by field, and Write puts the fields out in the same order, so the two must change
 * together. The last flag is read only when the header of the current MGDFile, reached through a
 * shared instance, has a version at or above a fixed threshold. That header must therefore be
 * loaded before Read is called.
 */
using System.IO;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.File;
using DBMS.AppDB.DataClass.Model.Enums;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 柱リストの表記 ParameterKind=320
    /// </summary>
    public class ColumnListStyle
    {
        private double m_dA;

        private double m_dB;

        private double m_dC;

        private double m_dD;

        private double m_dE;

        private double m_dF;

        private double m_dG;

        private double m_dDiaScale;
        private double m_dDistanceScale;
        /// <summary>
        /// Stays false on instances read from files whose version is below the threshold, since
        /// Read then leaves it unset.
        /// </summary>
        private bool m_bExpressAllFloorName;

        /// <summary>
        /// 柱リストの表記
        /// </summary>
        public ColumnListStyle()
        {
        }

        public double A
        {
            get { return m_dA; }
            set { m_dA = value; }
        }

        public double B
        {
            get { return m_dB; }
            set { m_dB = value; }
        }

        public double C
        {
            get { return m_dC; }
            set { m_dC = value; }
        }

        public double D
        {
            get { return m_dD; }
            set { m_dD = value; }
        }

        public double E
        {
            get { return m_dE; }
            set { m_dE = value; }
        }

        public double F
        {
            get { return m_dF; }
            set { m_dF = value; }
        }

        public double G
        {
            get { return m_dG; }
            set { m_dG = value; }
        }

        public double DiaScale
        {
            get { return m_dDiaScale; }
            set { m_dDiaScale = value; }
        }

        public double DistanceScale
        {
            get { return m_dDistanceScale; }
            set { m_dDistanceScale = value; }
        }

        public int Lists_X
        {
            get { return m_nLists_X; }
            set { m_nLists_X = value; }
        }
        
        public int Lists_Y
        {
            get { return m_nLists_Y; }
            set { m_nLists_Y = value; }
        }

        public bool ColumnDimVisible
        {
            get { return m_bColumnDimVisible; }
            set { m_bColumnDimVisible = value; }
        }

        public bool ExpressAllFloorName
        {
            get { return m_bExpressAllFloorName; }
            set { m_bExpressAllFloorName = value; }
        }

        private int m_nLists_X;
        private int m_nLists_Y;
        private bool m_bColumnDimVisible;


        /// <summary>
        /// 全体設定ファイルの入力処理を行います。
        /// </summary>
        /// <param name="myBinaryReader">全体設定管理ファイルのバイナリストリーム</param>
        /// <returns>読み込んだ柱リストの表記</returns>
        public static ColumnListStyle Read(BinaryReader myBinaryReader)
        {
            ColumnListStyle tColumnListStyle = new ColumnListStyle();
            tColumnListStyle.m_dA = myBinaryReader.ReadDouble();					//A文字の位置
            tColumnListStyle.m_dB = myBinaryReader.ReadDouble();					//B記号の位置
            tColumnListStyle.m_dC = myBinaryReader.ReadDouble();					//C配筋の位置
            tColumnListStyle.m_dD = myBinaryReader.ReadDouble();					//D上端配筋の位置
            tColumnListStyle.m_dE = myBinaryReader.ReadDouble();					//E仕様の位置
            tColumnListStyle.m_dF = myBinaryReader.ReadDouble();					//F適合性チェックの位置
            tColumnListStyle.m_dG = myBinaryReader.ReadDouble();					//Gコンクリートの位置
            tColumnListStyle.m_dDiaScale = myBinaryReader.ReadDouble();				//ダイアフラムの文字、線の表示倍率
            tColumnListStyle.m_dDistanceScale = myBinaryReader.ReadDouble();		//隣の部材間の距離に関わる倍率定数
            tColumnListStyle.m_nLists_X = myBinaryReader.ReadInt32();				//X列の表示位置
            tColumnListStyle.m_nLists_Y = myBinaryReader.ReadInt32();				//Y列の表示位置
            tColumnListStyle.m_bColumnDimVisible = myBinaryReader.ReadBoolean();	//柱リストに柱寸法を表示するかどうか
            // The two reserved Int32 values are read only to move the stream forward; their
            // content is discarded.
            myBinaryReader.ReadInt32();												//予備項目
            myBinaryReader.ReadInt32();												//予備項目
            //ただし書きデータ作成のため追加
            if (MGDFile.INST.FileHeader.FileVersion >= 2006020500)
            {
                tColumnListStyle.m_bExpressAllFloorName = myBinaryReader.ReadBoolean();	//すべての階に表示するかどうか
            }

            return tColumnListStyle;
        }

        /// <summary>
        /// 全体設定ファイルの出力処理を行います。
        /// </summary>
        /// <param name="myBinaryWriter">全体設定管理ファイルのバイナリストリーム</param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            // Write follows Read's order field for field; moving a field on either side shifts
            // every value after it.
            myBinaryWriter.Write(this.m_dA);				//A文字の位置
            myBinaryWriter.Write(this.m_dB);				//B記号の位置
            myBinaryWriter.Write(this.m_dC);				//C配筋の位置
            myBinaryWriter.Write(this.m_dD);				//D上端配筋の位置
            myBinaryWriter.Write(this.m_dE);				//E仕様の位置
            myBinaryWriter.Write(this.m_dF);				//F適合性チェックの位置
            myBinaryWriter.Write(this.m_dG);				//Gコンクリートの位置
            myBinaryWriter.Write(this.m_dDiaScale);			//ダイアフラムの文字、線の表示倍率
            myBinaryWriter.Write(this.m_dDistanceScale);	//隣の部材間の距離に関わる倍率定数
            myBinaryWriter.Write(this.m_nLists_X);			//X列の表示位置
            myBinaryWriter.Write(this.m_nLists_Y);			//Y列の表示位置
            myBinaryWriter.Write(this.m_bColumnDimVisible);	//柱リストに柱寸法を表示するかどうか
            // The literal 0 selects the Int32 overload, so each reserved slot takes four bytes,
            // matching the ReadInt32 calls in Read.
            myBinaryWriter.Write(0);						//予備項目
            myBinaryWriter.Write(0);						//予備項目
            // Unlike Read, this step does not check the file version, so the output always ends
            // with this flag and is always 90 bytes long.
            myBinaryWriter.Write(this.m_bExpressAllFloorName);		//すべての階に表示するかどうか
        }
    }
}
