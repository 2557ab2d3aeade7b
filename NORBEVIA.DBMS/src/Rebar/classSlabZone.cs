/*
 * SlabZone holds one slab rebar zone's values and geometry (strings, spacings, key, direction,
 * cover, boundary, holes, draw type, angle and colour) and serializes them field by field.
 * DataSlabZone wraps a zone with an integer key as a CBaseData record. Read and Write must keep
 * the same field order, because the stream carries no tags or field names. Copies at both levels
 * pass reference-type members along rather than cloning them.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Types;
using System.IO;
using NORBEVIA;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Rebar
{
	internal class DEF_SLAB_ZONE
	{
		/// <summary>
		/// The private constructor means the class only carries this constant.
		/// </summary>
		public const int D_HASH_SIZE_SLAB_ZONE = 20000;

		private DEF_SLAB_ZONE()
		{
		}
	}

	public class SlabZone
	{
		private string			_diaAdd1;
		private string			_diaAdd2;
		private double			_spaceAdd1;
		private double			_spaceAdd2;
		private int				_slabKey;
		private bool			_isMainDir;
		private SlabRebarLocation _rebarLocation;
		private Vector			_direction;
		private double			_cover;
		private Point2DList _boundary;
		private int				_contourKey;
		private List<Point2DList>  _holeList;
		private bool			_isBasic;
		/// <summary>
		/// DrawAllRebar is the default for new zones; the copy constructor and Read overwrite it.
		/// </summary>
		private SlabZoneDrawType _drawType = SlabZoneDrawType.DrawAllRebar;
		private double			_angle;
		private int				_rgb;

		public SlabZone()
		{
			// Initialize gives a fresh zone an empty boundary and hole list, so Write can count
			// holes at once. The other fields keep their defaults, and the two strings stay null.
			Initialize();
		}

		/// <summary>
		/// Shallow copy: the hole list is the same List object as in the source, so adding a hole
		/// to one zone also changes the other.
		/// </summary>
		public SlabZone(SlabZone slabZone)
		{
			_diaAdd1		= slabZone._diaAdd1;
			_diaAdd2		= slabZone._diaAdd2;
			_spaceAdd1		= slabZone._spaceAdd1;
			_spaceAdd2		= slabZone._spaceAdd2;
			_slabKey		= slabZone._slabKey;
			_isMainDir		= slabZone._isMainDir;
			_rebarLocation	= slabZone._rebarLocation;
			_direction		= slabZone._direction;
			_cover			= slabZone._cover;
			_boundary		= slabZone._boundary;
			_contourKey		= slabZone._contourKey;
			_holeList		= slabZone._holeList;
			_isBasic		= slabZone._isBasic;
			_drawType		= slabZone._drawType;
			_angle			= slabZone._angle;
			_rgb			= slabZone._rgb;
		}

		/// <summary>
		/// Replaces only the boundary and the holes with empty collections. Scalar fields are not
		/// reset, so DataSlabZone.Initialize leaves those values as they were.
		/// </summary>
		public void Initialize()
		{
			_boundary = new Point2DList();
			_holeList = new List<Point2DList>();			
		}

		#region Property
		public string				DiaAdd1				{ get { return _diaAdd1; } set { _diaAdd1 = value; } }
		public string				DiaAdd2				{ get { return _diaAdd2; } set { _diaAdd2 = value; } }
		public double				SpaceAdd1			{ get { return _spaceAdd1; } set { _spaceAdd1 = value; } }
		public double				SpaceAdd2			{ get { return _spaceAdd2; } set { _spaceAdd2 = value; } }
		public int					SlabKey				{ get { return _slabKey; } set { _slabKey = value; } }
		public bool					IsMainDir			{ get { return _isMainDir; } set { _isMainDir = value; } }
		public SlabRebarLocation	RebarLocation		{ get { return _rebarLocation; } set { _rebarLocation = value; } }
		public Vector				Direction			{ get { return	_direction;	} set { _direction = value; } }
		public double				Cover				{ get { return	_cover;	} set { _cover = value; } }
		public Point2DList			Boundary			{ get { return	_boundary;	} set { _boundary = value; } }
		public int					ContourKey			{ get { return	_contourKey;	} set { _contourKey = value; } }
		public List<Point2DList>	HoleList			{ get { return	_holeList;	} set { _holeList = value; } }
		public bool	 				IsBasicRebar		{ get { return	_isBasic;	} set { _isBasic = value; } }
		public SlabZoneDrawType		DrawType			{ get { return	_drawType;	} set { _drawType = value; } }
		public double				Angle				{ get { return	_angle;	} set { _angle = value; } }
		public int					RGB					{ get { return	_rgb;	} set { _rgb = value; } }
		
		#endregion Property

		#region IO
		/// <summary>
		/// Reads in exactly the order Write emits, and any mismatch shifts every field after it.
		/// Enum values come back as raw ints with no range check.
		/// </summary>
		public void Read(BinaryReader myBinaryReader)
		{
			_diaAdd1 = myBinaryReader.ReadString();
			_diaAdd2 = myBinaryReader.ReadString();
			_spaceAdd1 = myBinaryReader.ReadDouble();
			_spaceAdd2 = myBinaryReader.ReadDouble();
			_slabKey = myBinaryReader.ReadInt32();
			_isMainDir = myBinaryReader.ReadBoolean();
			_rebarLocation = (SlabRebarLocation)myBinaryReader.ReadInt32();
			_direction = Vector.Read(myBinaryReader);
			_cover = myBinaryReader.ReadDouble();
			_boundary = Point2DList.Read(myBinaryReader);
			_contourKey = myBinaryReader.ReadInt32();
			// The hole list is rebuilt from the stored count, so a count of 0 yields an empty
			// list, not null.
			_holeList = new List<Point2DList>();
			int nHoleCnt = myBinaryReader.ReadInt32();
			for (int i = 0; i < nHoleCnt; ++i)
				_holeList.Add(Point2DList.Read(myBinaryReader));
			_isBasic = myBinaryReader.ReadBoolean();
			_drawType = (SlabZoneDrawType)myBinaryReader.ReadInt32();
			_angle = myBinaryReader.ReadDouble();
			_rgb = myBinaryReader.ReadInt32();
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			// DiaAdd1 and DiaAdd2 must be non-null here, because BinaryWriter.Write(string) throws
			// ArgumentNullException on null. A zone made with the default constructor only has
			// them once they are set.
			myBinaryWriter.Write(_diaAdd1);
			myBinaryWriter.Write(_diaAdd2);
			myBinaryWriter.Write(_spaceAdd1);
			myBinaryWriter.Write(_spaceAdd2);
			myBinaryWriter.Write(_slabKey);
			myBinaryWriter.Write(_isMainDir);
			myBinaryWriter.Write((int)_rebarLocation);
			_direction.Write(myBinaryWriter);
			myBinaryWriter.Write(_cover);
			_boundary.Write(myBinaryWriter);
			myBinaryWriter.Write(_contourKey);
			// The count goes before the rings so Read knows how many Point2DList entries follow;
			// for example, two holes write 2 and then two serialized lists.
			int nHoleCnt = _holeList.Count;
			myBinaryWriter.Write(nHoleCnt);
			for (int i = 0; i < nHoleCnt; ++i)
				_holeList[i].Write(myBinaryWriter);
			myBinaryWriter.Write(_isBasic);
			myBinaryWriter.Write((int)_drawType);
			myBinaryWriter.Write(_angle);
			myBinaryWriter.Write(_rgb);
		}
		#endregion IO
	}

	/// <summary>
	/// Keyed record wrapping one SlabZone.
	/// </summary>
	internal class DataSlabZone : CBaseData
	{
		public int				m_key;
		public SlabZone			m_data;

		public DataSlabZone()
			: base()
		{

		}

		/// <summary>
		/// m_data stays null in this form, so Initialize needs m_data to be set first.
		/// </summary>
		public DataSlabZone(int Key)
		{
			m_key = Key;
		}

		public DataSlabZone(int Key, SlabZone rData)
			: base()
		{
			m_key = Key;
			m_data = rData;
		}

		public override void	Initialize()
		{
			m_key	= 0;
			m_data.Initialize();
		}

		/// <summary>
		/// Duplicate and Copy both pass on the SlabZone reference, so the original and the copy
		/// point at one zone.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataSlabZone(m_key, m_data);
		}

		public override void Copy(DB_CData pDBData)
		{
			DataSlabZone pDSBS = (DataSlabZone)pDBData;
			m_key		= pDSBS.m_key;
			m_data		= pDSBS.m_data;
		}
	}

}
