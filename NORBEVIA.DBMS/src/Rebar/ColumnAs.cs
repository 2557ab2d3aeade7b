/*
 * Wraps a column section's area data, ColSecAs, choosing a rectangular or circular variant from a
 * shape code or from an existing section. It reads and writes that section behind an Int32 tag: 1
 * for ColSecAsRec and 2 for ColSecAsCircle. The section's own Read and Write handle everything
 * after the tag.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    //
    // ColumnAs object
    //
	public class ColumnAs
	{
		protected ColSecAs m_SecAs;

		public ColumnAs()
		{
		}

		public ColumnAs(string strShape)
		{
			// Shape codes not listed here leave m_SecAs null.
			switch( strShape )
			{
			case "SB":
			case "T":
			case "RBC":
			case "RBO":
			case "RH2T":
			case "RHT":
			case "RHB":
			case "RPC":
			case "RPO":
				m_SecAs = new ColSecAsRec();
				break;
			case "P":
			case "SR":
			case "CBC":
			case "CBO":
			case "CHB":
			case "CPC":
			case "CPO":
				m_SecAs = new ColSecAsCircle();
				break;
			}
		}

		public ColumnAs(ColSecAs secAs)
		{
			// Compares the exact runtime type by full name, so a subclass of either type matches
			// neither branch. A matched section is duplicated through its copy constructor.
			if( secAs.GetType() == System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecAsRec") )
			{
				m_SecAs = new ColSecAsRec((ColSecAsRec)secAs);    
			}
			else if( secAs.GetType() == System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecAsCircle") )
			{
				m_SecAs = new ColSecAsCircle((ColSecAsCircle)secAs);
			}
		}

		public void Initialize()
		{
		}

		public ColSecAs SecAs 
		{
			get { return m_SecAs; }
			set { m_SecAs = value; }
		}
		public override string ToString()
		{
			return string.Format( "{0}", m_SecAs.ToString() );
		}
        public static ColumnAs Read(BinaryReader myBinaryReader)
        {
            var rcTmpData = new ColumnAs();
            var nTagType = myBinaryReader.ReadInt32();
            if( nTagType == 1 ) {
                rcTmpData.m_SecAs = new ColSecAsRec();
            }
            else if( nTagType == 2 ) {
                rcTmpData.m_SecAs = new ColSecAsCircle();
            }
            rcTmpData.m_SecAs.Read( myBinaryReader );
            return rcTmpData;
        }
        public void Write(BinaryWriter myBinaryWriter)
        {
            // Any type other than the two known ones is written with tag 0.
            int nTagType = 0;
            if (m_SecAs.GetType() == Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecAsRec")) {
                nTagType = 1;
            }
            else if (m_SecAs.GetType() == Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecAsCircle")) {
                nTagType = 2;
            }
            myBinaryWriter.Write(nTagType);
            m_SecAs.Write(myBinaryWriter);
        }
	}
}
