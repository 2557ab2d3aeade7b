/*
 * Holds a brace's section reinforcement plus a free-text arrangement string, and stores both in a
 * binary stream. Write emits a section shape code (1 rectangular, 2 circular) and a hoop code (1
 * or 6), then the section's own data, then the string. Read consumes them in the same order and
 * picks the section class from the shape code. Equality and hashing look only at the section.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
using System;
using System.IO;
using DBMS.AppDB.DataClass.Rebar;
		  
	public class BraceRebar{
		protected ColSecRebar m_SecBar;
		protected string m_strArrangeInfo;

		public BraceRebar(){
			m_strArrangeInfo = string.Empty;
		}

		/// <summary>
		/// Only "SB" and "T" build a rectangular section with hoop code 1; any other shape leaves
		/// SecBar null.
		/// </summary>
		public BraceRebar( string strShape):this(){
			switch(strShape){
				case "SB": case "T":
					m_SecBar = new ColSecRebarRec(1);break;
			}

			return;
		}
		/// <summary>
		/// Only a rectangular section is copied; other section types leave SecBar null.
		/// </summary>
		public BraceRebar( ColSecRebar secBar, bool isIncludeHoop):this(){
			if(secBar is ColSecRebarRec)
				m_SecBar = new ColSecRebarRec(secBar as ColSecRebarRec, isIncludeHoop);
		}
		public BraceRebar( ColSecRebar secBar):this(secBar, true){}
		public void Initialize(){
			return;
		}
		public ColSecRebar SecBar{
			get{return m_SecBar;}
			set{m_SecBar = value;}
		}
		public string ArrangeInfo{
			get{return m_strArrangeInfo;}
			set{m_strArrangeInfo = value;}
		}
		public override string ToString(){
			return string.Format("{0}, {1}", m_SecBar, m_strArrangeInfo);
		}
		public override int GetHashCode()
		{
			return (null == m_SecBar) ? 0 : m_SecBar.GetHashCode();
		}

		public override bool Equals(object o)
		{
			if (o == null)
				return false;
			// Requires the exact type, so instances of derived classes never compare equal.
			if (o.GetType() != Type.GetType("DBMS.AppDB.DataClass.Rebar.BraceRebar"))
				return false;

			BraceRebar rt = (BraceRebar) o;
			if (m_SecBar == null && rt.m_SecBar == null)
				return true;
			else if (m_SecBar == null)
				return false;
			else
				return m_SecBar.Equals(rt.m_SecBar);
		}

		

		public bool CheckProperStirrup()
		{
			// SecBar must be set before this is called.
			return m_SecBar.CheckProperStirrup();
		}


		public static BraceRebar Read( BinaryReader myBinaryReader)
		{
			int intSecShapeCode, intHoopCode;

			BraceRebar rebarBR = new BraceRebar();

			intSecShapeCode = myBinaryReader.ReadInt32();
			intHoopCode = myBinaryReader.ReadInt32();

			// The hoop code goes to the section constructor, and that section then reads its own
			// fields.
			if( intSecShapeCode == 1)
				rebarBR.m_SecBar = new ColSecRebarRec( intHoopCode);
			else if( intSecShapeCode == 2)
				rebarBR.m_SecBar = new ColSecRebarCircle( intHoopCode);		

			rebarBR.m_SecBar.Read( myBinaryReader);
			rebarBR.m_strArrangeInfo = myBinaryReader.ReadString();

			return rebarBR;
		}
		public void Write( BinaryWriter myBinaryWriter)
		{
			// An unmatched section or hoop type writes 0 for that code.
			int intSecShapeCode = 0, intHoopCode= 0;

			if( m_SecBar.GetType() == System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecRebarRec"))
				intSecShapeCode = 1;
			else if( m_SecBar.GetType() == System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecRebarCircle"))
				intSecShapeCode = 2;

			if( m_SecBar.HoopBar.GetType() == typeof(HoopStruc1))
				intHoopCode = 1;
			else if( m_SecBar.HoopBar.GetType() == typeof(HoopStruc6))
				intHoopCode = 6;

			myBinaryWriter.Write( intSecShapeCode);
			myBinaryWriter.Write( intHoopCode);

			m_SecBar.Write( myBinaryWriter);
			myBinaryWriter.Write( m_strArrangeInfo);
		}
	}


}
