#region ?¤μο?(using) ?ΈμΈ?Έμ€€?? Includes
using System;
using System.IO;
#endregion

namespace DBMS.AppDB.DataClass.Model
{
	/// <summary>
	/// DEF_STEELMEMBDRAWSETTING
	/// ?¨μλͺμΌλ‘ νλ² class?ή»λ©?΄λ²λ°μ΄?°λ ?΄ file?? ?μ±?κ³  ?μ΄.
	/// </summary>
	internal class DEF_STEELMEMBDRAWSETTING
	{
		public const Int32 D_HASH_SIZE_STEELMEMBDRAWSETTING = 10007;
		public const Int32 D_PONT_K_MIN = 1;
		public const Int32 D_PONT_K_MAX = 99999;

		/// <summary>
		/// The private constructor stops instances from being made outside the class, so it serves
		/// only as a holder of constants.
		/// </summary>
		private DEF_STEELMEMBDRAWSETTING()
		{ }
	}
	/// <summary>
	/// The properties read and write their fields without checks, so any UInt32 or double value is
	/// accepted.
	/// </summary>
	public class SteelMembDrawSetting
	{
		/// <summary>
		/// μ²μ¬λΉν¨?Έμ(Type)
		/// </summary>
		private UInt32 drawType;

		/// <summary>
		/// °λΆμ²?¬λΉν¨?Έμ(ConnectType->END)
		/// </summary>
		private UInt32 connectEndI;

		/// <summary>
		/// °λΆμ²?¬λΉν¨?Έμ(ConnectType->END)
		/// </summary>
		private UInt32 connectEndJ;

		/// <summary>
		/// °λΆμ²?¬λΉν¨?Έμ(ConnectType->INNER)
		/// </summary>
		private UInt32 connectInnI;

		/// <summary>
		/// °λΆμ²?¬λΉν¨?Έμ(ConnectType->INNER)
		/// </summary>
		private UInt32 connectInnJ;

		/// <summary> 
		/// λΆμ¬?κ±°λ¦¬I
		/// </summary>
		private double segDistI;

		/// <summary> 
		/// λΆμ¬?κ±°λ¦¬J
		/// </summary>
		private double segDistJ;

		/// <summary> 
		/// ?Όν?¨νΌ?¬μ?κ±°λ¦¬I
		/// </summary>
		private double pinDistI;

		/// <summary>
		/// ?Όν?¨νΌ?¬μ?κ±°λ¦¬J
		/// </summary>
		private double pinDistJ;

		/// <summary>
		/// μ°κ²°?νI 
		/// </summary>
		private UInt32 connectShapeI;

		/// <summary>
		/// μ°κ²°?¨νJ 
		/// </summary>
		private UInt32 connectShapeJ;
		
		/// <summary>
		/// ?¨μ  
		/// </summary>
		private T_STEELMEMBDRAWSETTING_UNIT unit;



		#region Constructor			
		public SteelMembDrawSetting()
		{
            Initialize();
		}

		/// <summary>
		/// Copies field by field, so the new object shares no state with the source. A null setting
		/// throws when its first field is read.
		/// </summary>
		public SteelMembDrawSetting(SteelMembDrawSetting setting)
		{
			this.drawType		= setting.drawType; 
			this.connectEndI	= setting.connectEndI;
			this.connectEndJ	= setting.connectEndJ;
			this.connectInnI	= setting.connectInnI;
			this.connectInnJ	= setting.connectInnJ;
			this.segDistI		= setting.segDistI;
			this.segDistJ		= setting.segDistJ;
			this.pinDistI		= setting.pinDistI;
			this.pinDistJ		= setting.pinDistJ;
			this.connectShapeI	= setting.connectShapeI;
			this.connectShapeJ	= setting.connectShapeJ;
			this.unit.drawType	= setting.unit.drawType;
			this.unit.connectEndI	= setting.unit.connectEndI;
			this.unit.connectEndJ	= setting.unit.connectEndJ;
			this.unit.connectInnI	= setting.unit.connectInnI;
			this.unit.connectInnJ	= setting.unit.connectInnJ;
			this.unit.segDistI		= setting.unit.segDistI;
			this.unit.segDistJ		= setting.unit.segDistJ;
			this.unit.pinDistI		= setting.unit.pinDistI;
			this.unit.pinDistJ		= setting.unit.pinDistJ;
			this.unit.connectShapeI	= setting.unit.connectShapeI;
			this.unit.connectShapeJ = setting.unit.connectShapeJ;
			
		}

		/// <summary>
		/// Parameters come in the order type, EndI, InnI, InnJ, EndJ, the same as Read and Write
		/// rather than the field order. Initialize runs first so the unit struct gets its defaults,
		/// because the parameters set only the eleven value fields.
		/// </summary>
		public SteelMembDrawSetting(UInt32 type, UInt32 conEndI, UInt32 conInnI,UInt32 conInnJ, UInt32 conEndJ,
									double sDistI, double sDistJ, double pDistI, double pDistJ,
									UInt32 shapeI, UInt32 shapeJ)
		{
			this.Initialize();

			this.drawType       = type;
			this.connectEndI    = conEndI;
			this.connectInnI    = conInnI;
			this.connectInnJ    = conInnJ;
			this.connectEndJ    = conEndJ;
			this.segDistI       = sDistI;
			this.segDistJ       = sDistJ;
			this.pinDistI       = pDistI;
			this.pinDistJ       = pDistJ;
			this.connectShapeI  = shapeI;
			this.connectShapeJ  = shapeJ;
		}
		#endregion


		
		/// <summary>
		/// Defaults: drawType and both connectEnd values are 1, and every other value field is 0.
		/// Unit entries are 0 except the four distance entries, which are 1.
		/// </summary>
		public void Initialize()
		{
			this.drawType       = 1;

			this.connectEndI    = 1;
			this.connectEndJ    = 1;

			this.connectInnI    = 0;
			this.connectInnJ    = 0;

			this.segDistI       = 0.00;
			this.segDistJ       = 0.00;

			this.pinDistI       = 0.00;
			this.pinDistJ       = 0.00;

			this.connectShapeI  = 0;
			this.connectShapeJ  = 0;

			this.unit.drawType		= 0;
			this.unit.connectEndI	= 0;
			this.unit.connectEndJ	= 0;
			this.unit.connectInnI	= 0;
			this.unit.connectInnJ	= 0;
			this.unit.segDistI		= 1;
			this.unit.segDistJ		= 1;
			this.unit.pinDistI		= 1;
			this.unit.pinDistJ		= 1;
			this.unit.connectShapeI	= 0;
			this.unit.connectShapeJ	= 0;
		}

		#region Property
		public UInt32 DrawType
		{
			get { return drawType; }
			set { this.drawType = value; }
		}

		public UInt32 ConnectEndI
		{
			get { return connectEndI; }
			set { this.connectEndI = value; }
		}

		public UInt32 ConnectEndJ
		{
			get { return connectEndJ; }
			set { this.connectEndJ = value; }
		}

		public UInt32 ConnectInnI
		{
			get { return connectInnI; }
			set { this.connectInnI = value; }
		}

		public UInt32 ConnectInnJ
		{
			get { return connectInnJ; }
			set { this.connectInnJ = value; }
		}

		public double SegDistI
		{
			get { return this.segDistI; }
			set { this.segDistI = value; }
		}

		public double SegDistJ
		{
			get { return this.segDistJ; }
			set { this.segDistJ = value; }
		}

		public double PinDistI
		{
			get { return this.pinDistI; }
			set { this.pinDistI = value; }
		}

		public double PinDistJ
		{
			get { return this.pinDistJ; }
			set { this.pinDistJ = value; }
		}

		public UInt32 ConnectShapeI
		{
			get { return connectShapeI; }
			set { this.connectShapeI = value; }
		}

		public UInt32 ConnectShapeJ
		{
			get { return connectShapeJ; }
			set { this.connectShapeJ = value; }
		}

		/// <summary>
		/// Unit is a struct, so the getter returns a copy. Changing a field of the returned value
		/// leaves this object unchanged, so a whole struct has to be assigned through the setter.
		/// </summary>
		public T_STEELMEMBDRAWSETTING_UNIT Unit
		{
            get { return this.unit; }
			set { this.unit = value; }
		}
		#endregion



		/// <summary>
		/// Lists the eleven value fields in stream order; the unit struct is not included.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Type = {0}, ConnectEndI = {1}, ConnectInnI = {2}, ConnectInnJ = {3}, ConnectEndJ = {4}, SegDistI = {5}, SegDistJ = {6}, PinDistI = {7}, PintDistJ = {8}, ConnectShapeI = {9}, ConnectShapeJ = {10}", 
				this.drawType, this.connectEndI, this.connectInnI,this.connectInnJ, this.connectEndJ, this.segDistI, this.segDistJ, this.pinDistI, this.pinDistJ, this.connectShapeI, this.connectShapeJ);
		}

		#region Read, Write ?¨μ(Function)
        /// <summary>
        /// Reads must match Write's order exactly: five UInt32 values, four doubles and two UInt32
        /// values, 60 bytes in all. A shorter stream makes BinaryReader throw EndOfStreamException.
        /// Unit fields are not in the stream and keep the defaults set by the constructor.
        /// </summary>
        public static SteelMembDrawSetting Read(BinaryReader myBinaryReader) 
        {
            SteelMembDrawSetting StMemd = new SteelMembDrawSetting();
            StMemd.drawType         = myBinaryReader.ReadUInt32(); 
            StMemd.connectEndI      = myBinaryReader.ReadUInt32();
            StMemd.connectInnI      = myBinaryReader.ReadUInt32();
            StMemd.connectInnJ      = myBinaryReader.ReadUInt32();
            StMemd.connectEndJ      = myBinaryReader.ReadUInt32();
            StMemd.segDistI         = myBinaryReader.ReadDouble();
            StMemd.segDistJ         = myBinaryReader.ReadDouble();
            StMemd.pinDistI         = myBinaryReader.ReadDouble();
            StMemd.pinDistJ         = myBinaryReader.ReadDouble();
            StMemd.connectShapeI    = myBinaryReader.ReadUInt32();
            StMemd.connectShapeJ    = myBinaryReader.ReadUInt32(); 
            return StMemd;
        }

        /// <summary>
        /// Writes the same 60-byte layout that Read expects. The unit struct is left out, so unit
        /// values set before writing come back as defaults after a round trip.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter) 
        {
            myBinaryWriter.Write(this.drawType);  
            myBinaryWriter.Write(this.connectEndI);
            myBinaryWriter.Write(this.connectInnI);
            myBinaryWriter.Write(this.connectInnJ);
            myBinaryWriter.Write(this.connectEndJ);
            myBinaryWriter.Write(this.segDistI);
            myBinaryWriter.Write(this.segDistJ);
            myBinaryWriter.Write(this.pinDistI);
            myBinaryWriter.Write(this.pinDistJ);
            myBinaryWriter.Write(this.connectShapeI);
            myBinaryWriter.Write(this.connectShapeJ);  
        }
		#endregion


        /// <summary>
        /// μ²μ¬λ³ ?¨μ
        /// </summary>
		public struct T_STEELMEMBDRAWSETTING_UNIT
        {
            /// <summary>
            /// μ²μ¬λΉν¨?Έμ(Type)
            /// </summary>
            public int drawType;

            /// <summary>
            /// °λΆμ²?¬λΉν¨?Έμ(ConnectType->END)
            /// </summary>
            public int connectEndI;

            public int connectEndJ;

            /// <summary>
            /// °λΆμ²?¬λΉν¨?Έμ(ConnectType->INNER)
            /// </summary>
            public int connectInnI;

            public int connectInnJ;

            /// <summary> 
            /// λΆμ¬?κ±°λ¦¬I
            /// </summary>
            public int segDistI;

            public int segDistJ;

            /// <summary> 
            /// ?Όν?¨νΌ?¬μ?κ±°λ¦¬I
            /// </summary>
            public int pinDistI;

            public int pinDistJ;

            /// <summary>
            /// μ°κ²°?νI 
            /// </summary>
            public int connectShapeI;

            public int connectShapeJ;

        } 

		
	}//end of class SteelMembDrawSetting
}

//end of file SteelMembDrawSetting.cs
