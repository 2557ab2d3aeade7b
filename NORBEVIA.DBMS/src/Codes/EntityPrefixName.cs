/*
 * Holds a fixed set of 51 string values, one per named member kind such as Pile, Column, GirderX
 * or SRCBrace, and moves them between memory and a binary stream. Read builds a new instance by
 * taking strings from a BinaryReader, Write sends them to a BinaryWriter, and
 * GetAllEntityPrefixName copies them into a T_String_List. All three walk the fields in one shared
 * order, and that order is the stored layout. After the 51 values the stream carries six more
 * strings, which Write fills with empty strings and Read throws away. Adding, removing or
 * reordering a field means changing all three methods in step, or existing files will load into
 * the wrong fields.
 */
using System.IO;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Codes
{
	/// <summary>
	/// Every field is a string behind a trivial property. Nothing here checks content, trims values
	/// or looks for duplicates, so two member kinds may hold the same value and none is rejected.
	/// </summary>
	public class EntityPrefixName
	{
		/// <summary>
		/// The constructor assigns nothing, so every field starts null. Write passes each field to
		/// BinaryWriter.Write(string), which throws ArgumentNullException on null. Each of the 51
		/// properties must therefore be set, or the object must come from Read, before it is
		/// written.
		/// </summary>
		public EntityPrefixName()
		{

		}

		/// <summary>
		/// Pile is value 1 of the 51 in the shared order used by Read, Write and
		/// GetAllEntityPrefixName; IsoFooting follows as value 2.
		/// </summary>
		private string m_strPile;
		public string Pile
		{
			get
			{
				return m_strPile;
			}
			set
			{
				m_strPile = value;
			}
		}

		private string m_strIsoFooting;
		public string IsoFooting
		{
			get
			{
				return m_strIsoFooting;
			}
			set
			{
				m_strIsoFooting = value;
			}
		}

        /// <summary>
        /// Values 3 to 10 are the eight Footing X/Y fields, each X directly followed by its Y:
        /// FootingGirder, FootingBeam, FootingCantGirder, then FootingCantBeam.
        /// </summary>
        private string m_strFootingGirderX;
        public string FootingGirderX
        {
            get
            {
                return m_strFootingGirderX;
            }
            set
            {
                m_strFootingGirderX = value;
            }
        }

        private string m_strFootingGirderY;
        public string FootingGirderY
        {
            get
            {
                return m_strFootingGirderY;
            }
            set
            {
                m_strFootingGirderY = value;
            }
        }

        private string m_strFootingBeamX;
        public string FootingBeamX
        {
            get
            {
                return m_strFootingBeamX;
            }
            set
            {
                m_strFootingBeamX = value;
            }
        }

        private string m_strFootingBeamY;
        public string FootingBeamY
        {
            get
            {
                return m_strFootingBeamY;
            }
            set
            {
                m_strFootingBeamY = value;
            }
        }

        private string m_strFootingCantGirderX;
        public string FootingCantGirderX
        {
            get
            {
                return m_strFootingCantGirderX;
            }
            set
            {
                m_strFootingCantGirderX = value;
            }
        }

        private string m_strFootingCantGirderY;
        public string FootingCantGirderY
        {
            get
            {
                return m_strFootingCantGirderY;
            }
            set
            {
                m_strFootingCantGirderY = value;
            }
        }

        private string m_strFootingCantBeamX;
        public string FootingCantBeamX
        {
            get
            {
                return m_strFootingCantBeamX;
            }
            set
            {
                m_strFootingCantBeamX = value;
            }
        }

        private string m_strFootingCantBeamY;
        public string FootingCantBeamY
        {
            get
            {
                return m_strFootingCantBeamY;
            }
            set
            {
                m_strFootingCantBeamY = value;
            }
        }


		/// <summary>
		/// Values 11 and 12: FootingSlab, then FootingCantSlab, closing the footing group.
		/// </summary>
		private string m_strFootingSlab;
		public string FootingSlab
		{
			get
			{
				return m_strFootingSlab;
			}
			set
			{
				m_strFootingSlab = value;
			}
		}

		private string m_strFootingCantSlab;
		public string FootingCantSlab
		{
			get
			{
				return m_strFootingCantSlab;
			}
			set
			{
				m_strFootingCantSlab = value;
			}
		}

		/// <summary>
		/// Value 13; BColumn follows right after it as value 14.
		/// </summary>
		private string m_strColumn;
		public string Column
		{
			get
			{
				return m_strColumn;
			}
			set
			{
				m_strColumn = value;
			}
		}

        private string m_strBColumn;
        public string BColumn
        {
            get
            {
                return m_strBColumn;
            }
            set
            {
                m_strBColumn = value;
            }
        }

		/// <summary>
		/// Values 15 to 22 are GirderX/Y, CantGirderX/Y, BeamX/Y and CantBeamX/Y, again X before Y
		/// in each pair.
		/// </summary>
		private string m_strGirderX;
		public string GirderX
		{
			get
			{
				return m_strGirderX;
			}
			set
			{
				m_strGirderX = value;
			}
		}

		private string m_strGirderY;
		public string GirderY
		{
			get
			{
				return m_strGirderY;
			}
			set
			{
				m_strGirderY = value;
			}
		}

		private string m_strCantGirderX;
		public string CantGirderX
		{
			get
			{
				return m_strCantGirderX;
			}
			set
			{
				m_strCantGirderX = value;
			}
		}

		private string m_strCantGirderY;
		public string CantGirderY
		{
			get
			{
				return m_strCantGirderY;
			}
			set
			{
				m_strCantGirderY = value;
			}
		}

		private string m_strBeamX;
		public string BeamX
		{
			get
			{
				return m_strBeamX;
			}
			set
			{
				m_strBeamX = value;
			}
		}

		private string m_strBeamY;
		public string BeamY
		{
			get
			{
				return m_strBeamY;
			}
			set
			{
				m_strBeamY = value;
			}
		}

		private string m_strCantBeamX;
		public string CantBeamX
		{
			get
			{
				return m_strCantBeamX;
			}
			set
			{
				m_strCantBeamX = value;
			}
		}

		private string m_strCantBeamY;
		public string CantBeamY
		{
			get
			{
				return m_strCantBeamY;
			}
			set
			{
				m_strCantBeamY = value;
			}
		}


		/// <summary>
		/// Values 23 and 24: Slab, then CantSlab.
		/// </summary>
		private string m_strSlab;
		public string Slab
		{
			get
			{
				return m_strSlab;
			}
			set
			{
				m_strSlab = value;
			}
		}

		private string m_strCantSlab;
		public string CantSlab
		{
			get
			{
				return m_strCantSlab;
			}
			set
			{
				m_strCantSlab = value;
			}
		}

		/// <summary>
		/// Values 25 to 28 are EWX, EWY, WX and WY in that order. Brace at value 29 then closes the
		/// fields that carry no Steel or SRC name.
		/// </summary>
		private string m_strEWX;
		public string EWX
		{
			get
			{
				return m_strEWX;
			}
			set
			{
				m_strEWX = value;
			}
		}

		private string m_strEWY;
		public string EWY
		{
			get
			{
				return m_strEWY;
			}
			set
			{
				m_strEWY = value;
			}
		}

		private string m_strWX;
		public string WX
		{
			get
			{
				return m_strWX;
			}
			set
			{
				m_strWX = value;
			}
		}

		private string m_strWY;
		public string WY
		{
			get
			{
				return m_strWY;
			}
			set
			{
				m_strWY = value;
			}
		}

		private string m_strBrace;
		public string Brace
		{
			get
			{
				return m_strBrace;
			}
			set
			{
				m_strBrace = value;
			}
		}


		/// <summary>
		/// The Steel fields take values 30 to 40: SteelColumn, SteelBColumn, the four X/Y pairs
		/// from SteelGirder through SteelCantBeam, and finally SteelBrace.
		/// </summary>
		private string m_strSteelColumn;
		public string SteelColumn
		{
			get
			{
				return m_strSteelColumn;
			}
			set
			{
				m_strSteelColumn = value;
			}
		}

        private string m_strSteelBColumn;
        public string SteelBColumn
        {
            get
            {
                return m_strSteelBColumn;
            }
            set
            {
                m_strSteelBColumn = value;
            }
        }

		private string m_strSteelGirderX;
		public string SteelGirderX
		{
			get
			{
				return m_strSteelGirderX;
			}
			set
			{
				m_strSteelGirderX = value;
			}
		}

		private string m_strSteelGirderY;
		public string SteelGirderY
		{
			get
			{
				return m_strSteelGirderY;
			}
			set
			{
				m_strSteelGirderY = value;
			}
		}

		private string m_strSteelBeamX;
		public string SteelBeamX
		{
			get
			{
				return m_strSteelBeamX;
			}
			set
			{
				m_strSteelBeamX = value;
			}
		}

		private string m_strSteelBeamY;
		public string SteelBeamY
		{
			get
			{
				return m_strSteelBeamY;
			}
			set
			{
				m_strSteelBeamY = value;
			}
		}

		private string m_strSteelCantGirderX;
		public string SteelCantGirderX
		{
			get
			{
				return m_strSteelCantGirderX;
			}
			set
			{
				m_strSteelCantGirderX = value;
			}
		}

		private string m_strSteelCantGirderY;
		public string SteelCantGirderY
		{
			get
			{
				return m_strSteelCantGirderY;
			}
			set
			{
				m_strSteelCantGirderY = value;
			}
		}

		private string m_strSteelCantBeamX;
		public string SteelCantBeamX
		{
			get
			{
				return m_strSteelCantBeamX;
			}
			set
			{
				m_strSteelCantBeamX = value;
			}
		}

		private string m_strSteelCantBeamY;
		public string SteelCantBeamY
		{
			get
			{
				return m_strSteelCantBeamY;
			}
			set
			{
				m_strSteelCantBeamY = value;
			}
		}

		private string m_strSteelBrace;
		public string SteelBrace
		{
			get
			{
				return m_strSteelBrace;
			}
			set
			{
				m_strSteelBrace = value;
			}
		}

		/// <summary>
		/// The SRC fields take values 41 to 51 but are not laid out like the Steel group.
		/// SRCColumn, the SRCGirder and SRCBeam pairs and SRCBrace come first as 41 to 46, then
		/// SRCBColumn, then the two Cant pairs.
		/// </summary>
		private string m_strSRCColumn;
		public string SRCColumn
		{
			get
			{
				return m_strSRCColumn;
			}
			set
			{
				m_strSRCColumn = value;
			}
		}

		private string m_strSRCGirderX;
		public string SRCGirderX
		{
			get
			{
				return m_strSRCGirderX;
			}
			set
			{
				m_strSRCGirderX = value;
			}
		}

		private string m_strSRCGirderY;
		public string SRCGirderY
		{
			get
			{
				return m_strSRCGirderY;
			}
			set
			{
				m_strSRCGirderY = value;
			}
		}

		private string m_strSRCBeamX;
		public string SRCBeamX
		{
			get
			{
				return m_strSRCBeamX;
			}
			set
			{
				m_strSRCBeamX = value;
			}
		}

		private string m_strSRCBeamY;
		public string SRCBeamY
		{
			get
			{
				return m_strSRCBeamY;
			}
			set
			{
				m_strSRCBeamY = value;
			}
		}

		private string m_strSRCBrace;
		public string SRCBrace
		{
			get
			{
				return m_strSRCBrace;
			}
			set
			{
				m_strSRCBrace = value;
			}
		}

        /// <summary>
        /// SRCBColumn is value 47, after SRCBrace, while SteelBColumn sits right after SteelColumn.
        /// Keep it in this place, because moving it shifts every later string read from existing
        /// files.
        /// </summary>
        private string m_strSRCBColumn;
        public string SRCBColumn
        {
            get
            {
                return m_strSRCBColumn;
            }
            set
            {
                m_strSRCBColumn = value;
            }
        }

        /// <summary>
        /// Values 48 to 51: SRCCantGirderX/Y, then SRCCantBeamX/Y, the last named fields before the
        /// six trailing strings.
        /// </summary>
        private string m_strSRCCantGirderX;
        public string SRCCantGirderX
        {
            get
            {
                return m_strSRCCantGirderX;
            }
            set
            {
                m_strSRCCantGirderX = value;
            }
        }

        private string m_strSRCCantGirderY;
        public string SRCCantGirderY
        {
            get
            {
                return m_strSRCCantGirderY;
            }
            set
            {
                m_strSRCCantGirderY = value;
            }
        }

        private string m_strSRCCantBeamX;
        public string SRCCantBeamX
        {
            get
            {
                return m_strSRCCantBeamX;
            }
            set
            {
                m_strSRCCantBeamX = value;
            }
        }

        private string m_strSRCCantBeamY;
        public string SRCCantBeamY
        {
            get
            {
                return m_strSRCCantBeamY;
            }
            set
            {
                m_strSRCCantBeamY = value;
            }
        }

		/// <summary>
		/// Builds a new list on every call and adds the 51 fields in the stored order, so the nth
		/// item added matches the nth string in a file. Null fields are handed to Add as they are.
		/// The six trailing strings have no field and are not included.
		/// </summary>
		public T_String_List GetAllEntityPrefixName()
		{
			T_String_List tSList = new T_String_List();

			tSList.Add(m_strPile);
			tSList.Add(m_strIsoFooting);
            tSList.Add(m_strFootingGirderX); 
            tSList.Add(m_strFootingGirderY);        
            tSList.Add(m_strFootingBeamX);          
            tSList.Add(m_strFootingBeamY);
            tSList.Add(m_strFootingCantGirderX);
            tSList.Add(m_strFootingCantGirderY);
            tSList.Add(m_strFootingCantBeamX);
            tSList.Add(m_strFootingCantBeamY);
			tSList.Add(m_strFootingSlab);
			tSList.Add(m_strFootingCantSlab);
			tSList.Add(m_strColumn);
            tSList.Add(m_strBColumn);
			tSList.Add(m_strGirderX);
			tSList.Add(m_strGirderY);
			tSList.Add(m_strCantGirderX);
			tSList.Add(m_strCantGirderY);
			tSList.Add(m_strBeamX);
			tSList.Add(m_strBeamY);
			tSList.Add(m_strCantBeamX);
            tSList.Add(m_strCantBeamY);
			tSList.Add(m_strSlab);
			tSList.Add(m_strCantSlab);
			tSList.Add(m_strEWX);
            tSList.Add(m_strEWY);
			tSList.Add(m_strWX);
			tSList.Add(m_strWY);
			tSList.Add(m_strBrace);
			tSList.Add(m_strSteelColumn);
            tSList.Add(m_strSteelBColumn);
			tSList.Add(m_strSteelGirderX);
			tSList.Add(m_strSteelGirderY);
			tSList.Add(m_strSteelBeamX);
			tSList.Add(m_strSteelBeamY);
			tSList.Add(m_strSteelCantGirderX);
			tSList.Add(m_strSteelCantGirderY);
			tSList.Add(m_strSteelCantBeamX);
            tSList.Add(m_strSteelCantBeamY);
			tSList.Add(m_strSteelBrace);
			tSList.Add(m_strSRCColumn);
			tSList.Add(m_strSRCGirderX);
			tSList.Add(m_strSRCGirderY);
			tSList.Add(m_strSRCBeamX);
			tSList.Add(m_strSRCBeamY);
			tSList.Add(m_strSRCBrace);
			tSList.Add(m_strSRCBColumn);
            tSList.Add(m_strSRCCantGirderX);
            tSList.Add(m_strSRCCantGirderY);
            tSList.Add(m_strSRCCantBeamX);
            tSList.Add(m_strSRCCantBeamY);

			return tSList;
		}

		/// <summary>
		/// Reads from the reader's current position and leaves it just past the 57th string, so a
		/// caller can go on reading whatever follows. BinaryReader.ReadString reads a
		/// length-prefixed string and throws EndOfStreamException if the stream ends early; in that
		/// case no instance is returned and the reader's position is partway through the record.
		/// </summary>
		public static EntityPrefixName Read(BinaryReader myBinaryReader)
		{
			EntityPrefixName tEPN = new EntityPrefixName();

			// Assigning the private fields directly works here because Read is a member of the
			// same class. Each assignment consumes the next string, so the order of these lines is
			// the file format.
			tEPN.m_strPile = myBinaryReader.ReadString();
			tEPN.m_strIsoFooting = myBinaryReader.ReadString();
            tEPN.m_strFootingGirderX = myBinaryReader.ReadString();
            tEPN.m_strFootingGirderY = myBinaryReader.ReadString();
            tEPN.m_strFootingBeamX = myBinaryReader.ReadString();
            tEPN.m_strFootingBeamY = myBinaryReader.ReadString();
            tEPN.m_strFootingCantGirderX = myBinaryReader.ReadString();
            tEPN.m_strFootingCantGirderY = myBinaryReader.ReadString();
            tEPN.m_strFootingCantBeamX = myBinaryReader.ReadString();
            tEPN.m_strFootingCantBeamY = myBinaryReader.ReadString();
			tEPN.m_strFootingSlab = myBinaryReader.ReadString();
			tEPN.m_strFootingCantSlab = myBinaryReader.ReadString();
			tEPN.m_strColumn = myBinaryReader.ReadString();
			tEPN.m_strBColumn = myBinaryReader.ReadString();
			tEPN.m_strGirderX = myBinaryReader.ReadString();
			tEPN.m_strGirderY = myBinaryReader.ReadString();
			tEPN.m_strCantGirderX = myBinaryReader.ReadString();
			tEPN.m_strCantGirderY = myBinaryReader.ReadString();
			tEPN.m_strBeamX = myBinaryReader.ReadString();
			tEPN.m_strBeamY = myBinaryReader.ReadString();
			tEPN.m_strCantBeamX = myBinaryReader.ReadString();
			tEPN.m_strCantBeamY = myBinaryReader.ReadString();
			tEPN.m_strSlab = myBinaryReader.ReadString();
			tEPN.m_strCantSlab = myBinaryReader.ReadString();
			tEPN.m_strEWX = myBinaryReader.ReadString();
			tEPN.m_strEWY = myBinaryReader.ReadString();
			tEPN.m_strWX = myBinaryReader.ReadString();
			tEPN.m_strWY = myBinaryReader.ReadString();
			tEPN.m_strBrace = myBinaryReader.ReadString();
			tEPN.m_strSteelColumn = myBinaryReader.ReadString();
			tEPN.m_strSteelBColumn = myBinaryReader.ReadString();
			tEPN.m_strSteelGirderX = myBinaryReader.ReadString();
			tEPN.m_strSteelGirderY = myBinaryReader.ReadString();
			tEPN.m_strSteelBeamX = myBinaryReader.ReadString();
			tEPN.m_strSteelBeamY = myBinaryReader.ReadString();
			tEPN.m_strSteelCantGirderX = myBinaryReader.ReadString();
			tEPN.m_strSteelCantGirderY = myBinaryReader.ReadString();
			tEPN.m_strSteelCantBeamX = myBinaryReader.ReadString();
			tEPN.m_strSteelCantBeamY = myBinaryReader.ReadString();
			tEPN.m_strSteelBrace = myBinaryReader.ReadString();
			tEPN.m_strSRCColumn = myBinaryReader.ReadString();
			tEPN.m_strSRCGirderX = myBinaryReader.ReadString();
			tEPN.m_strSRCGirderY = myBinaryReader.ReadString();
			tEPN.m_strSRCBeamX = myBinaryReader.ReadString();
			tEPN.m_strSRCBeamY = myBinaryReader.ReadString();
			tEPN.m_strSRCBrace = myBinaryReader.ReadString();
			tEPN.m_strSRCBColumn = myBinaryReader.ReadString();
			tEPN.m_strSRCCantGirderX = myBinaryReader.ReadString();
			tEPN.m_strSRCCantGirderY = myBinaryReader.ReadString();
			tEPN.m_strSRCCantBeamX = myBinaryReader.ReadString();
			tEPN.m_strSRCCantBeamY = myBinaryReader.ReadString();
			
			// Six more strings follow the 51 fields. Their content is read and dropped so that the
			// reader ends at the same point where Write stopped.
			myBinaryReader.ReadString();
			myBinaryReader.ReadString();
			myBinaryReader.ReadString();
			myBinaryReader.ReadString();
			myBinaryReader.ReadString();
			myBinaryReader.ReadString();

			return tEPN;
		}


		/// <summary>
		/// Writes exactly 57 length-prefixed strings: the 51 fields in the order Read expects, then
		/// six empty strings. A null field throws at its own position, leaving the strings before
		/// it already written to the stream.
		/// </summary>
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(m_strPile);
			myBinaryWriter.Write(m_strIsoFooting);
			myBinaryWriter.Write(m_strFootingGirderX);
			myBinaryWriter.Write(m_strFootingGirderY);
			myBinaryWriter.Write(m_strFootingBeamX);
			myBinaryWriter.Write(m_strFootingBeamY);
			myBinaryWriter.Write(m_strFootingCantGirderX);
			myBinaryWriter.Write(m_strFootingCantGirderY);
			myBinaryWriter.Write(m_strFootingCantBeamX);
			myBinaryWriter.Write(m_strFootingCantBeamY);
			myBinaryWriter.Write(m_strFootingSlab);
			myBinaryWriter.Write(m_strFootingCantSlab);
			myBinaryWriter.Write(m_strColumn);
			myBinaryWriter.Write(m_strBColumn);
			myBinaryWriter.Write(m_strGirderX);
			myBinaryWriter.Write(m_strGirderY);
			myBinaryWriter.Write(m_strCantGirderX);
			myBinaryWriter.Write(m_strCantGirderY);
			myBinaryWriter.Write(m_strBeamX);
			myBinaryWriter.Write(m_strBeamY);
			myBinaryWriter.Write(m_strCantBeamX);
			myBinaryWriter.Write(m_strCantBeamY);
			myBinaryWriter.Write(m_strSlab);
			myBinaryWriter.Write(m_strCantSlab);
			myBinaryWriter.Write(m_strEWX);
			myBinaryWriter.Write(m_strEWY);
			myBinaryWriter.Write(m_strWX);
			myBinaryWriter.Write(m_strWY);
			myBinaryWriter.Write(m_strBrace);
			myBinaryWriter.Write(m_strSteelColumn);
			myBinaryWriter.Write(m_strSteelBColumn);
			myBinaryWriter.Write(m_strSteelGirderX);
			myBinaryWriter.Write(m_strSteelGirderY);
			myBinaryWriter.Write(m_strSteelBeamX);
			myBinaryWriter.Write(m_strSteelBeamY);
			myBinaryWriter.Write(m_strSteelCantGirderX);
			myBinaryWriter.Write(m_strSteelCantGirderY);
			myBinaryWriter.Write(m_strSteelCantBeamX);
			myBinaryWriter.Write(m_strSteelCantBeamY);
			myBinaryWriter.Write(m_strSteelBrace);
			myBinaryWriter.Write(m_strSRCColumn);
			myBinaryWriter.Write(m_strSRCGirderX);
			myBinaryWriter.Write(m_strSRCGirderY);
			myBinaryWriter.Write(m_strSRCBeamX);
			myBinaryWriter.Write(m_strSRCBeamY);
			myBinaryWriter.Write(m_strSRCBrace);
			myBinaryWriter.Write(m_strSRCBColumn);
			myBinaryWriter.Write(m_strSRCCantGirderX);
			myBinaryWriter.Write(m_strSRCCantGirderY);
			myBinaryWriter.Write(m_strSRCCantBeamX);
			myBinaryWriter.Write(m_strSRCCantBeamY);
			
			// These six empty strings give the record the count that Read consumes. Removing them
			// would make Read swallow the first six strings of whatever follows.
			myBinaryWriter.Write("");
			myBinaryWriter.Write("");
			myBinaryWriter.Write("");
			myBinaryWriter.Write("");
			myBinaryWriter.Write("");
			myBinaryWriter.Write("");
		}
	}
}
