using System.IO;

namespace DBMS.AppDB.DataClass.Codes
{
	//##ModelId=49B8824E02A5
	public class SkinBarStruc
	{
		//##ModelId=49B8824E02B0
		public int	Hmin;		// Lower-bound of Heights on this region
		//##ModelId=49B8824E02B2
		public int	Hmax;		// Upper-bound of Heights on this region
		//##ModelId=49B8824E02BD
		public int	Num;		// 갯수
		//##ModelId=49B8824E02BF
		public int	Layers;		// 층수 : 수직 방향
		//##ModelId=49B8824E02C1
		public string	Dia;		// 철근 직경

		//##ModelId=49B8824E02CD
		public SkinBarStruc()
		{
		}

		//##ModelId=49B8824E02CF
		public SkinBarStruc(int iHmin, int iHmax, int iNum, int nLayers, string strDia, int iSpace)
		{
			// The iSpace argument is accepted but not stored.
			Hmin = iHmin;
			Hmax = iHmax;
			Num = iNum;
			Layers = nLayers;
			Dia = strDia;
		}

		//##ModelId=49B8824E02E9
		public static SkinBarStruc Read(BinaryReader myBinaryReader)
		{
			SkinBarStruc sttBar = new SkinBarStruc();
			sttBar.Hmin = myBinaryReader.ReadInt32();
			sttBar.Hmax = myBinaryReader.ReadInt32();
			sttBar.Num = myBinaryReader.ReadInt32();
			sttBar.Layers = myBinaryReader.ReadInt32();
			// Dia is written last as a length-prefixed string, so Write must keep the same field
			// order.
			sttBar.Dia = myBinaryReader.ReadString();
			return sttBar;
		}

		//##ModelId=49B8824E02F9
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(Hmin);
			myBinaryWriter.Write(Hmax);
			myBinaryWriter.Write(Num);
			myBinaryWriter.Write(Layers);
			// Dia must not be null, since BinaryWriter cannot write a null string.
			myBinaryWriter.Write(Dia);
		}
	}
}
