using System.IO;
using DBMS.AppDB.DataClass.Model;
namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// 壁リストの表記 ParameterKind=530
	/// </summary>
	public class WallListStyle
	{
		public double A;
		public double B;
		public double C;
		public double D;
		public double E;
		public double F;
		public double G;
		public double DiaScale;
		public int Lists_Y;

		/// <summary>
		/// 全体設定ファイルの入力処理を行います。
		/// </summary>
		/// <param name="myBinaryReader">全体設定管理ファイルのバイナリストリーム</param>
		/// <returns>読み込んだ壁リストの表記</returns>
		public static WallListStyle Read(BinaryReader myBinaryReader)
		{
			// Fields are read in exactly the order Write emits them; changing one side without the
			// other shifts every later value in the settings file.
			WallListStyle tWallListStyle = new WallListStyle();
			tWallListStyle.A			= myBinaryReader.ReadDouble();					//A
			tWallListStyle.B			= myBinaryReader.ReadDouble();					//B
			tWallListStyle.C			= myBinaryReader.ReadDouble();					//C
			tWallListStyle.D			= myBinaryReader.ReadDouble();					//D
			tWallListStyle.E			= myBinaryReader.ReadDouble();					//E
			tWallListStyle.F			= myBinaryReader.ReadDouble();					//F
			tWallListStyle.G			= myBinaryReader.ReadDouble();					//G
			tWallListStyle.DiaScale		= myBinaryReader.ReadDouble();					//ダイアフラムの文字、線の表示倍率
			tWallListStyle.Lists_Y		= myBinaryReader.ReadInt32();					//Y列の表示位置
			  // The two reserved Int32 slots must still be consumed so the stream is left at the
			  // start of the next record.
			  myBinaryReader.ReadInt32();													//予備項目
			  myBinaryReader.ReadInt32();													//予備項目

			return tWallListStyle;
		}

		/// <summary>
		/// 全体設定ファイルの出力処理を行います。
		/// </summary>
		/// <param name="myBinaryWriter">全体設定管理ファイルのバイナリストリーム</param>
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.A);				//A
			myBinaryWriter.Write(this.B);				//B
			myBinaryWriter.Write(this.C);				//C
			myBinaryWriter.Write(this.D);				//D
			myBinaryWriter.Write(this.E);				//E
			myBinaryWriter.Write(this.F);				//F
			myBinaryWriter.Write(this.G);				//G
			myBinaryWriter.Write(this.DiaScale);		//ダイアフラムの文字、線の表示倍率
			myBinaryWriter.Write(this.Lists_Y);			//Y列の表示位置
			// Reserved slots are written as zero to keep the record length fixed at eight doubles
			// plus three Int32 values, 76 bytes.
			myBinaryWriter.Write(0);					//予備項目
			myBinaryWriter.Write(0);					//予備項目
		}
	}
}
