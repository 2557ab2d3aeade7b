/*
 * Holds one slab's reinforcement settings: a cover depth, an integer color value, and a diameter
 * code and spacing for the basic bars and for two added rows. Values come from the field-by-field
 * constructor, the copy constructor, the property setters, or Read from a binary stream. Write
 * sends them out in the same order, so Read and Write must stay matched field for field.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
	/// <summary>
	/// 슬래브 철근
	/// </summary>
	public class SlabRebar
	{
		#region Field
		private double		_coverDepth;			// 피복 두께
		private int			_rgb;					// 색상
		private string		_diaBasic;				// 기본 철근 D 부호
		private string		_diaAdd1;				// 1열 추가 철근 D 부호
		private string		_diaAdd2;				// 2열 추가 철근 D 부호
		private double		_spaceBasic;			// 기본 철근 간격
		private double		_spaceAdd1;				// 1열 추가 철근 간격	
		private double		_spaceAdd2;				// 2열 추가 철근 간격	
		#endregion

		#region 생성자
		/// <summary>
		/// 생성자
		/// </summary>
		public SlabRebar()
		{
			// Initialize has an empty body, so an instance built this way keeps the three code
			// strings null and all numbers zero until they are set.
			Initialize();
		}
		/// <summary>
		/// 생성자
		/// </summary>
		public SlabRebar(double coverDepth, int rgb, string diaBasic, string diaAdd1, string diaAdd2,
			             double spaceBasic, double spaceAdd1, double spaceAdd2)
		{
			_coverDepth		= coverDepth;
			_rgb			= rgb;
			_diaBasic		= diaBasic;
			_diaAdd1		= diaAdd1;
			_diaAdd2		= diaAdd2;
			_spaceBasic		= spaceBasic;
			_spaceAdd1		= spaceAdd1;
			_spaceAdd2		= spaceAdd2;
		}
		/// <summary>
		/// 생성자
		/// </summary>
		public SlabRebar(SlabRebar slabRebar)
		{
			// Every field is a value type or an immutable string, so later changes to either
			// object do not show in the other.
			_coverDepth		= slabRebar._coverDepth;
			_rgb			= slabRebar._rgb;
			_diaBasic		= slabRebar._diaBasic;
			_diaAdd1		= slabRebar._diaAdd1;
			_diaAdd2		= slabRebar._diaAdd2;
			_spaceBasic		= slabRebar._spaceBasic;
			_spaceAdd1		= slabRebar._spaceAdd1;
			_spaceAdd2		= slabRebar._spaceAdd2;
		}
		#endregion

		#region Operation
		public void Initialize()
		{
		}
		#endregion

		#region property
		public double CoverDepth
		{
			get{return _coverDepth;}
			set{_coverDepth = value;}
		}
		public int RGB
		{
			get{return _rgb;}
			set{_rgb = value;}
		}
		public string DiaBasic
		{
			get{return _diaBasic;}
			set{_diaBasic = value;}
		}
		public string DiaAdd1
		{
			get{return _diaAdd1;}
			set{_diaAdd1 = value;}
		}
		public string DiaAdd2
		{
			get{return _diaAdd2;}
			set{_diaAdd2 = value;}
		}
		public double SpaceBasic
		{
			get{return _spaceBasic;}
			set{_spaceBasic = value;}
		}
		public double SpaceAdd1
		{
			get{return _spaceAdd1;}
			set{_spaceAdd1 = value;}
		}
		public double SpaceAdd2
		{
			get{return _spaceAdd2;}
			set{_spaceAdd2 = value;}
		}
		#endregion

		#region 파일 입출력
		/// <summary>
		/// 파일 읽기
		/// </summary>
		public void Read(System.IO.BinaryReader myBinaryReader)
		{
			// The order and types here must match Write exactly, or existing files will be
			// misread. With the default UTF-8 encoding and the codes "D13", "D10" and "D10", one
			// record takes 48 bytes: 32 for four doubles, 4 for the int, and 12 for the three
			// strings, each with a 1-byte length prefix.
			_coverDepth  = myBinaryReader.ReadDouble();
			_rgb         = myBinaryReader.ReadInt32();
			_diaBasic    = myBinaryReader.ReadString();
			_diaAdd1     = myBinaryReader.ReadString();
			_diaAdd2     = myBinaryReader.ReadString();
			_spaceBasic  = myBinaryReader.ReadDouble();
			_spaceAdd1   = myBinaryReader.ReadDouble();
			_spaceAdd2   = myBinaryReader.ReadDouble();
		}
		/// <summary>
		/// 파일 쓰기
		/// </summary>
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			// BinaryWriter.Write(string) throws on null, so all three diameter codes must be set
			// before calling this.
			myBinaryWriter.Write(_coverDepth);
			myBinaryWriter.Write(_rgb);
			myBinaryWriter.Write(_diaBasic);
			myBinaryWriter.Write(_diaAdd1);
			myBinaryWriter.Write(_diaAdd2);
			myBinaryWriter.Write(_spaceBasic);
			myBinaryWriter.Write(_spaceAdd1);
			myBinaryWriter.Write(_spaceAdd2);
		}
		#endregion
	}
}
