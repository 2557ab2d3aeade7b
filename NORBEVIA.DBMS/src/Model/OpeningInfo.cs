/*
 * Holds an opening's ID and its X and Y distances. It serializes them as an int32 followed by two
 * doubles, 20 bytes in all, and Read consumes them in that same order. The copy constructor copies
 * all three fields.
 */
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	public class OpeningInfo
	{
		public int	ID;
		public double	Distance_X;
		public double	Distance_Y;

		public OpeningInfo()
		{}

		public OpeningInfo( OpeningInfo opening )
		{
			ID			= opening.ID;
			Distance_X	= opening.Distance_X;
			Distance_Y	= opening.Distance_Y;
		}


		#region Method

		public static OpeningInfo Read(BinaryReader myBinaryReader)
		{
			OpeningInfo tOpeningInfo = new OpeningInfo();

			tOpeningInfo.ID			= myBinaryReader.ReadInt32();
			tOpeningInfo.Distance_X	= myBinaryReader.ReadDouble();
			tOpeningInfo.Distance_Y	= myBinaryReader.ReadDouble();

			return tOpeningInfo;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{    
			myBinaryWriter.Write(ID);
			myBinaryWriter.Write(Distance_X);
			myBinaryWriter.Write(Distance_Y);
		}
		#endregion

	}
}
