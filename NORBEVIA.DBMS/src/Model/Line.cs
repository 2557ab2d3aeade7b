/*
 * Holds one line as a type code plus the keys of its two end Pont records, starting as
 * DEF_LINE.D_LINE_TYPE_SLINE with both keys 0, and stores it as three Int32 values.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Model
{
	/// <summary>
	/// A line between two Pont records, given by their keys, with its type (DEF_LINE.D_LINE_TYPE_*).
	/// </summary>
	public class Line
	{
		public int Type;
		public int PontI;
		public int PontJ;

		public Line()
		{
			Initialize();
		}

		public void Initialize()
		{
			Type = DEF_LINE.D_LINE_TYPE_SLINE;
			PontI = PontJ = 0;
		}

		public override string ToString()
		{
			return string.Format("Type: {0}; PontI: {1}; PontJ: {2}", Type, PontI, PontJ);
		}

		/// <summary>
		/// Reads Type, PontI, PontJ in the order Write puts them; changing either order alone makes
		/// written lines read back wrong.
		/// </summary>
		public static Line Read(BinaryReader myBinaryReader)
		{
			Line line = new Line();
			line.Type = myBinaryReader.ReadInt32();
			line.PontI = myBinaryReader.ReadInt32();
			line.PontJ = myBinaryReader.ReadInt32();
			return line;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(Type);
			myBinaryWriter.Write(PontI);
			myBinaryWriter.Write(PontJ);
		}
	}
}
