/*
 * Holds one rebar layout record and moves it to and from a binary stream. The record is eight
 * doubles, forty-eight CPnt2dTerm points in eight groups of six (Lt, Lc, Mt, Mc, Rt, Rc, Sd, Sc)
 * and a nested T_MultipleDiaStruct_Map. Read builds a new instance by consuming the stream in
 * declaration order, and Write emits the same fields in the same order, so the two methods
 * together define the file layout. The stream carries no version tag or field count, so a field
 * added, removed or moved in only one of the methods breaks reading of every record.
 */
namespace DBMS.AppDB.DataClass.Codes
{
	using System.IO;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using NORBEVIA;
	/// <summary>
	///  RebarObjStruc의 map가 필요해서.... 테스트되었음.
	///  File I/O는 항상 byte*4... 등으로 표시해 주어야 함.
	/// </summary>
	public class RebarObjStruc
	{
		/// <summary>
		/// Each double takes 8 bytes in the stream, so the eight doubles fill the first 64 bytes of
		/// a record.
		/// </summary>
		public	double			TopLt;
		public	double			TopLc;			// 노드에서 띄운 거리(오른쪽 상부근)
		public	double			TopRt;			// 노드에서 띄운 거리(왼쪽   상부근)
		
		public	double			BotLt;
		public	double			BotLc;			// 노드에서 띄운 거리(오른쪽 하부근)
		public	double			BotRt;			// 노드에서 띄운 거리(왼쪽   하부근)

		public	double			Side;
		public	double			SideC; 
		/// <summary>
		/// The 48 points follow SideC in the stream, each going through CPnt2dTerm's own
		/// ReadFromFile and WriteToFile, so that type decides how many bytes each point takes.
		/// </summary>
		public CPnt2dTerm		LocLt1;
		public CPnt2dTerm		LocLt2;
		public CPnt2dTerm		LocLt3;
		
		public CPnt2dTerm		LocLt4;
		public CPnt2dTerm		LocLt5;
		public CPnt2dTerm		LocLt6;
		
		public CPnt2dTerm		LocLc1;
		public CPnt2dTerm		LocLc2;
		public CPnt2dTerm		LocLc3;
		
		public CPnt2dTerm		LocLc4;
		public CPnt2dTerm		LocLc5;
		public CPnt2dTerm		LocLc6;
		
		public CPnt2dTerm		LocMt1;
		public CPnt2dTerm		LocMt2;
		public CPnt2dTerm		LocMt3;
		
		public CPnt2dTerm		LocMt4;
		public CPnt2dTerm		LocMt5;
		public CPnt2dTerm		LocMt6;
		
		public CPnt2dTerm		LocMc1;
		public CPnt2dTerm		LocMc2;
		public CPnt2dTerm		LocMc3;
		
		public CPnt2dTerm		LocMc4;
		public CPnt2dTerm		LocMc5;
		public CPnt2dTerm		LocMc6;
		
		public CPnt2dTerm		LocRt1;
		public CPnt2dTerm		LocRt2;
		public CPnt2dTerm		LocRt3;
		
		public CPnt2dTerm		LocRt4;
		public CPnt2dTerm		LocRt5;
		public CPnt2dTerm		LocRt6;
		
		public CPnt2dTerm		LocRc1;
		public CPnt2dTerm		LocRc2;
		public CPnt2dTerm		LocRc3;
		
		public CPnt2dTerm		LocRc4;
		public CPnt2dTerm		LocRc5;
		public CPnt2dTerm		LocRc6;
		
		public CPnt2dTerm		LocSd1;
		public CPnt2dTerm		LocSd2;
		public CPnt2dTerm		LocSd3;
		
		public CPnt2dTerm		LocSd4;
		public CPnt2dTerm		LocSd5;
		public CPnt2dTerm		LocSd6;
		
		public CPnt2dTerm		LocSc1;
		public CPnt2dTerm		LocSc2;
		public CPnt2dTerm		LocSc3;
		
		public CPnt2dTerm		LocSc4;
		public CPnt2dTerm		LocSc5;
		public CPnt2dTerm		LocSc6;
		
		/// <summary>
		/// Nested map serialized last in the record; a newly constructed RebarObjStruc leaves it
		/// null, so it must be assigned before Write is called.
		/// </summary>
		public T_MultipleDiaStruct_Map	m_pMap;

		
		/// <summary>
		/// Always builds a fresh instance and never fills an existing one. The stream must hold a
		/// complete record: BinaryReader throws EndOfStreamException if it ends part way, and no
		/// partial object is returned.
		/// </summary>
		public static RebarObjStruc Read(System.IO.BinaryReader myBinaryReader)
		{
			RebarObjStruc rRebarObjStuc = new RebarObjStruc();
			
			// The six bar values come first, top row before bottom row, each in Lt, Lc, Rt order;
			// for example, the first 24 bytes are TopLt, TopLc and TopRt.
			rRebarObjStuc.TopLt = myBinaryReader.ReadDouble();
			rRebarObjStuc.TopLc = myBinaryReader.ReadDouble();
			rRebarObjStuc.TopRt = myBinaryReader.ReadDouble();

			rRebarObjStuc.BotLt = myBinaryReader.ReadDouble();
			rRebarObjStuc.BotLc = myBinaryReader.ReadDouble();
			rRebarObjStuc.BotRt = myBinaryReader.ReadDouble();

			// Side and SideC close the 64-byte block of doubles that sits in front of the first
			// point.
			rRebarObjStuc.Side  = myBinaryReader.ReadDouble();
			rRebarObjStuc.SideC = myBinaryReader.ReadDouble();
			// Points follow group by group, numbered 1 to 6 within each group, in exactly the
			// order Write uses.
			rRebarObjStuc.LocLt1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLt2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLt3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocLt4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLt5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLt6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocLc1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLc2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLc3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocLc4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLc5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocLc6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocMt1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMt2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMt3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocMt4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMt5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMt6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocMc1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMc2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMc3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocMc4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMc5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocMc6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocRt1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRt2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRt3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocRt4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRt5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRt6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocRc1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRc2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRc3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocRc4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRc5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocRc6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocSd1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSd2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSd3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocSd4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSd5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSd6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocSc1 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSc2 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSc3 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			rRebarObjStuc.LocSc4 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSc5 = CPnt2dTerm.ReadFromFile(myBinaryReader);
			rRebarObjStuc.LocSc6 = CPnt2dTerm.ReadFromFile(myBinaryReader);

			// The map reads its own Int32 entry count and then its entries, so it has to stay the
			// last item of a record.
			rRebarObjStuc.m_pMap = T_MultipleDiaStruct_Map.Read(myBinaryReader);
			
			return rRebarObjStuc;
		}
		/// <summary>
		/// Mirror of Read: any change to the order here must also be made in Read, or records
		/// written afterwards are read back into the wrong fields.
		/// </summary>
		public void Write(BinaryWriter myBinaryWriter)
		{
			// BinaryWriter.Write(double) emits 8 bytes per value, matching ReadDouble in Read.
			myBinaryWriter.Write(TopLt);
			myBinaryWriter.Write(TopLc);
			myBinaryWriter.Write(TopRt);

			myBinaryWriter.Write(BotLt);
			myBinaryWriter.Write(BotLc);
			myBinaryWriter.Write(BotRt);

			myBinaryWriter.Write(Side);
			myBinaryWriter.Write(SideC);
			// Each point writes itself through WriteToFile, which must stay the exact inverse of
			// CPnt2dTerm.ReadFromFile.
			LocLt1.WriteToFile(myBinaryWriter);
			LocLt2.WriteToFile(myBinaryWriter);
			LocLt3.WriteToFile(myBinaryWriter);

			LocLt4.WriteToFile(myBinaryWriter);
			LocLt5.WriteToFile(myBinaryWriter);
			LocLt6.WriteToFile(myBinaryWriter);

			LocLc1.WriteToFile(myBinaryWriter);
			LocLc2.WriteToFile(myBinaryWriter);
			LocLc3.WriteToFile(myBinaryWriter);

			LocLc4.WriteToFile(myBinaryWriter);
			LocLc5.WriteToFile(myBinaryWriter);
			LocLc6.WriteToFile(myBinaryWriter);

			LocMt1.WriteToFile(myBinaryWriter);
			LocMt2.WriteToFile(myBinaryWriter);
			LocMt3.WriteToFile(myBinaryWriter);

			LocMt4.WriteToFile(myBinaryWriter);
			LocMt5.WriteToFile(myBinaryWriter);
			LocMt6.WriteToFile(myBinaryWriter);

			LocMc1.WriteToFile(myBinaryWriter);
			LocMc2.WriteToFile(myBinaryWriter);
			LocMc3.WriteToFile(myBinaryWriter);

			LocMc4.WriteToFile(myBinaryWriter);
			LocMc5.WriteToFile(myBinaryWriter);
			LocMc6.WriteToFile(myBinaryWriter);

			LocRt1.WriteToFile(myBinaryWriter);
			LocRt2.WriteToFile(myBinaryWriter);
			LocRt3.WriteToFile(myBinaryWriter);

			LocRt4.WriteToFile(myBinaryWriter);
			LocRt5.WriteToFile(myBinaryWriter);
			LocRt6.WriteToFile(myBinaryWriter);

			LocRc1.WriteToFile(myBinaryWriter);
			LocRc2.WriteToFile(myBinaryWriter);
			LocRc3.WriteToFile(myBinaryWriter);

			LocRc4.WriteToFile(myBinaryWriter);
			LocRc5.WriteToFile(myBinaryWriter);
			LocRc6.WriteToFile(myBinaryWriter);

			LocSd1.WriteToFile(myBinaryWriter);
			LocSd2.WriteToFile(myBinaryWriter);
			LocSd3.WriteToFile(myBinaryWriter);

			LocSd4.WriteToFile(myBinaryWriter);
			LocSd5.WriteToFile(myBinaryWriter);
			LocSd6.WriteToFile(myBinaryWriter);

			LocSc1.WriteToFile(myBinaryWriter);
			LocSc2.WriteToFile(myBinaryWriter);
			LocSc3.WriteToFile(myBinaryWriter);

			LocSc4.WriteToFile(myBinaryWriter);
			LocSc5.WriteToFile(myBinaryWriter);
			LocSc6.WriteToFile(myBinaryWriter);

			// Writes the map's count and entries; a null m_pMap throws NullReferenceException
			// here, after the rest of the record has already gone to the stream.
			m_pMap.Write(myBinaryWriter);
		}
	}

}
