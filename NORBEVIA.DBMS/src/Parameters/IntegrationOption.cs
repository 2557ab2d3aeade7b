/*
 * Holds drawing and application option records, each serialized by a static Read paired with an
 * instance Write over BinaryReader/BinaryWriter. Read must consume fields in exactly the order
 * Write emits them. Reserved slots written as zeros, false or an empty string are therefore read
 * back and discarded to keep the stream aligned. A container writes a count and then calls each
 * element's Write, and its Read calls the element type's Read that many times. One record reads a
 * field only when the global file header is new enough, while PrefGeneral stores its own version
 * and trims its recent-file list on both load and save.
 */
using System;
using System.IO;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Parameters.Enums;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// Placement settings for an entity's name label. They are serialized as an int32 location, two
	/// doubles, and then a boolean that only newer files contain.
	/// </summary>
	public class VtEntityNameLocStrucInSection
	{
		#region Member

		private VtEntityNameLocation m_iNameLocation;
		private double m_dLocPercent = 0.0;
		private double m_dDistance = 0.0;
		private bool m_bColumnTextLaterally = false;

		#endregion

		#region Property

		public VtEntityNameLocation NameLocation
		{
			get{ return m_iNameLocation; }
			set{ m_iNameLocation = value; }
		}

		public double LocPercent
		{
			get{ return m_dLocPercent; }
			set{ m_dLocPercent = value; }
		}

		public double Distance
		{
			get{ return m_dDistance; }
			set{ m_dDistance = value; }
		}

		public bool ColumnTextLaterally
		{
			get{ return m_bColumnTextLaterally; }
			set{ m_bColumnTextLaterally = value; }
		}

		#endregion

		public static VtEntityNameLocStrucInSection Read( BinaryReader myBinaryReader )
		{
			VtEntityNameLocStrucInSection nameLocStruc = new VtEntityNameLocStrucInSection();
			nameLocStruc.m_iNameLocation = (VtEntityNameLocation)myBinaryReader.ReadInt32();
			nameLocStruc.m_dLocPercent = myBinaryReader.ReadDouble();
			nameLocStruc.m_dDistance = myBinaryReader.ReadDouble();

			// The header of the file being loaded must already be populated when this runs. Older
			// files lack the boolean, so it keeps its default of false and the next record starts
			// right after the distance.
			if( DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2007121300 )
			{
				nameLocStruc.m_bColumnTextLaterally = myBinaryReader.ReadBoolean();
			}

			return nameLocStruc;
		}

		public void Write( BinaryWriter myBinaryWriter )
		{
			myBinaryWriter.Write( (int)m_iNameLocation );
			myBinaryWriter.Write( m_dLocPercent );
			myBinaryWriter.Write( m_dDistance );
			// Always written, so the output has the newer layout and must be read back under a
			// header version at or above the threshold checked in Read.
			myBinaryWriter.Write( m_bColumnTextLaterally );
		}
	}


	/// <summary>
	/// List of T_DwgItemStruc_Map
	/// </summary>
	public class T_DwgItemStrucMap_List : System.Collections.CollectionBase
	{
		public T_DwgItemStruc_Map this[int index] 
		{
			get{return ((T_DwgItemStruc_Map)List[index]);}		
			set{List[index]=value;}			
		}	
		public int Add(T_DwgItemStruc_Map value)
		{
			return (List.Add(value));
		}
		public int IndexOf(T_DwgItemStruc_Map value)
		{
			return (List.IndexOf(value));
		}
		public void Insert(int index, T_DwgItemStruc_Map value)
		{
			List.Insert(index,value);
		}
		public void Remove(T_DwgItemStruc_Map value)
		{
			List.Remove(value);
		}
		public bool Contains(T_DwgItemStruc_Map value)
		{
			return(List.Contains(value));
		}

		/// <summary>
		/// The layout is an int32 count followed by that many elements. A count of zero, or a
		/// negative one, skips the loop and returns an empty list.
		/// </summary>
		public static T_DwgItemStrucMap_List Read(BinaryReader myBinaryReader)
		{ 
			int count;
			count = myBinaryReader.ReadInt32();
			T_DwgItemStruc_Map tTmpMap;
			T_DwgItemStrucMap_List tTmpList = new T_DwgItemStrucMap_List();
			for(int i=0; i<count; ++i)
			{
				tTmpMap = T_DwgItemStruc_Map.Read(myBinaryReader);
				tTmpList.Add(tTmpMap);
			}
		
			return tTmpList;
		}
		public void Write(BinaryWriter myBinaryWriter)
		{
			// The count goes first so Read knows how many elements to pull from the stream.
			myBinaryWriter.Write(List.Count);
			for( int i=0;i<List.Count;++i)
			{
				T_DwgItemStruc_Map tTmpMap= (T_DwgItemStruc_Map)List[i];
				tTmpMap.Write(myBinaryWriter);
			}
		}
	}

	/// <summary>
	/// Pair of strings stored as two length-prefixed BinaryWriter strings, String1 first.
	/// </summary>
	public class TwoStringStruc
	{
		public string String1 ;
		public string String2 ;

		public TwoStringStruc()
		{
			// Defaults to empty strings because BinaryWriter.Write(string) throws on null.
			String1 = string.Empty;
			String2 = string.Empty;
		}
		public TwoStringStruc(string string1, string string2)
		{
			String1 = string1;
			String2 = string2;
		}

		/// <summary>
		/// 복제
		/// </summary>
		/// <returns></returns>
		public TwoStringStruc Clone()
		{
			// Shallow copy. Both objects start with the same string references, but strings are
			// immutable, so assigning a field on one leaves the other alone.
			return (TwoStringStruc)this.MemberwiseClone();
		}

		public static TwoStringStruc Read(BinaryReader myBinaryReader)
		{
			TwoStringStruc tGrid = new TwoStringStruc();
			tGrid.String1 = myBinaryReader.ReadString();
			tGrid.String2 = myBinaryReader.ReadString();

			return tGrid;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(String1);
			myBinaryWriter.Write(String2);

		}
	}

	/// <summary>
	/// Plan-view direction, symbol and scale settings. The serialized record ends with two reserved
	/// int32 slots.
	/// </summary>
	public class PlanDirecEtcStruc
	{
		#region Member

		private PlanViewDirection m_iDirection_Floor;
		private PlanViewDirection m_iDirection_IsoFooting;
		private bool m_bColumnSymble = false;
		private double m_dPlanScale = 1.0;
		private double m_dColumnDetailScaleInPlan;
		private double m_dColumnDetailScaleInZxt;
		private bool m_bBraceSymbol = false;

		private PlanViewDirection m_iDirection_BelowFloor;

		#endregion

		#region Property

		public PlanViewDirection Direction_Floor
		{
			get{ return m_iDirection_Floor; }
			set{ m_iDirection_Floor = value; }
		}

		public PlanViewDirection Direction_IsoFooting
		{
			get{ return m_iDirection_IsoFooting; }
			set{ m_iDirection_IsoFooting = value; }
		}

		public bool ColumnSymble
		{
			get{ return m_bColumnSymble; }
			set{ m_bColumnSymble = value; }
		}

		/// <summary>
		/// Has no setter, so PlanScale changes only through Read. Otherwise it stays at the 1.0 set
		/// by the field initializer and the constructor.
		/// </summary>
		public double PlanScale
		{
			get{ return m_dPlanScale; }
		}

		public double ColumnDetailScaleInPlan
		{
			get{ return m_dColumnDetailScaleInPlan; }
			set{ m_dColumnDetailScaleInPlan = value; }
		}

		public double ColumnDetailScaleInZxt
		{
			get{ return m_dColumnDetailScaleInZxt; }
			set{ m_dColumnDetailScaleInZxt = value; }
		}

		public PlanViewDirection Direction_BelowFloor
		{
			get{ return m_iDirection_BelowFloor; }
			set{ m_iDirection_BelowFloor = value; }
		}

		public bool BraceSymbol
		{
			get{ return m_bBraceSymbol; }
			set{ m_bBraceSymbol = value; }
		}
		#endregion

		public PlanDirecEtcStruc()
		{
			m_dPlanScale = 1.0;
		}
		public static PlanDirecEtcStruc Read( BinaryReader myBinaryReader )
		{ 
			PlanDirecEtcStruc tTmpStruc = new PlanDirecEtcStruc(); 
			
			tTmpStruc.m_iDirection_Floor = (PlanViewDirection)myBinaryReader.ReadInt32();
			tTmpStruc.m_iDirection_IsoFooting = (PlanViewDirection)myBinaryReader.ReadInt32();
			tTmpStruc.m_bColumnSymble = myBinaryReader.ReadBoolean();
			tTmpStruc.m_dPlanScale = myBinaryReader.ReadDouble();
			tTmpStruc.m_dColumnDetailScaleInPlan = myBinaryReader.ReadDouble();
			tTmpStruc.m_dColumnDetailScaleInZxt = myBinaryReader.ReadDouble();
			tTmpStruc.m_bBraceSymbol = myBinaryReader.ReadBoolean();

			tTmpStruc.m_iDirection_BelowFloor = (PlanViewDirection)myBinaryReader.ReadInt32();
			// Two reserved int32 values follow BelowFloor. They are read and dropped so the
			// position stays in step with Write, which emits zeros here.
			myBinaryReader.ReadInt32();
			myBinaryReader.ReadInt32();

			return tTmpStruc;
		}

		public void Write( BinaryWriter myBinaryWriter )
		{
			myBinaryWriter.Write( (int)m_iDirection_Floor );
			myBinaryWriter.Write( (int)m_iDirection_IsoFooting );
			myBinaryWriter.Write( m_bColumnSymble );
			myBinaryWriter.Write( m_dPlanScale );
			myBinaryWriter.Write( m_dColumnDetailScaleInPlan );
			myBinaryWriter.Write( m_dColumnDetailScaleInZxt );
			myBinaryWriter.Write( m_bBraceSymbol );

			myBinaryWriter.Write( (int)m_iDirection_BelowFloor );
			// Reserved slots that Read consumes and ignores. Removing them would shift every
			// record that follows in the stream.
			myBinaryWriter.Write(0);
			myBinaryWriter.Write(0);
		}
	}




	#region <OutItemStruc>

	/// <summary>
	/// Output or tree item with an ID, a display name and a name for the tree. The constructor
	/// defaults it to checked with empty names.
	/// </summary>
	public class OutItemStruc
	{
		#region member
		protected bool m_bChecked;
		protected int m_iID;
		protected string m_strName;
		protected string m_strNameInTree ;
		#endregion
	
		#region Property
		public bool Checked
		{ 
			get {return m_bChecked;}	
			set {m_bChecked = value;}
		}
		public int ID	
		{ 
			get {return m_iID;}	
			set {m_iID = value;}
		}				
		public string Name	
		{ 
			get {return m_strName;}	
			set	{m_strName = value;}
		}
		public string NameInTree	
		{ 
			get {return m_strNameInTree;}	
			set {	m_strNameInTree = value;}
		}
		#endregion

		public OutItemStruc()
		{
			m_bChecked = true;
			m_iID = 0;
			m_strName = string.Empty;
			m_strNameInTree = string.Empty;
		}
		public static OutItemStruc Read( BinaryReader myBinaryReader )
		{ 
			OutItemStruc tTmpStruc = new OutItemStruc(); 
			
			tTmpStruc.m_bChecked = myBinaryReader.ReadBoolean();
			tTmpStruc.m_iID = myBinaryReader.ReadInt32();
			tTmpStruc.m_strName = myBinaryReader.ReadString();
			tTmpStruc.m_strNameInTree = myBinaryReader.ReadString();

			// Consumes the two reserved int32 values that Write emits as zeros.
			myBinaryReader.ReadInt32();
			myBinaryReader.ReadInt32();

			return tTmpStruc;
		}

		public void Write( BinaryWriter myBinaryWriter )
		{
			myBinaryWriter.Write( m_bChecked );
			myBinaryWriter.Write( m_iID );
			myBinaryWriter.Write( m_strName );
			myBinaryWriter.Write( m_strNameInTree );

			myBinaryWriter.Write( 0 );
			myBinaryWriter.Write( 0 );
		}
	}

	#endregion
}

namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
	/// <summary>
	/// Reference-book entry with a check state and a comment. The default constructor starts it
	/// checked with empty text.
	/// </summary>
	public class CodeItemStruc
	{
		private bool bChecked;
		private string strReferenceBook;
		private string strComment;

		public CodeItemStruc() 
		{
			bChecked = true;
			strReferenceBook = string.Empty;
			strComment = string.Empty;
		}

		public CodeItemStruc( bool chk, string refer, string com )
		{
			bChecked = chk;
			strReferenceBook = refer;
			strComment = com;
		}

		public bool Checked
		{
			set{ bChecked = value; }
			get{ return bChecked; }
		}

		public string ReferenceBook
		{
			set{ strReferenceBook = value; }
			get{ return strReferenceBook; }
		}

		public string Comment
		{
			set{ strComment = value; }
			get{ return strComment; }
		}

		public void SetData( bool chk, string refer, string com )
		{
			bChecked = chk;
			strReferenceBook = refer;
			strComment = com;
		}

		public static CodeItemStruc Read( BinaryReader myBinaryReader )
		{
			CodeItemStruc tStruc = new CodeItemStruc();
			tStruc.bChecked = myBinaryReader.ReadBoolean();
			tStruc.strReferenceBook = myBinaryReader.ReadString();
			tStruc.strComment = myBinaryReader.ReadString();

			// A fourth string follows the comment in the stream. It is read only to move past it.
			string temp = myBinaryReader.ReadString();

			return tStruc;
		}

		public void Write( BinaryWriter myBinaryWriter )
		{
			myBinaryWriter.Write( bChecked );
			myBinaryWriter.Write( strReferenceBook );
			myBinaryWriter.Write( strComment );

			// Empty placeholder string that fills the slot Read skips after the comment.
			myBinaryWriter.Write( "" );
		}
	}
}

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// Application preferences covering auto-save, backup and a bounded list of recently opened
	/// files. The serialized form starts with a uint32 version number.
	/// </summary>
	public class PrefGeneral
	{
		private System.UInt32 _version;
		private bool _isAutoSave;
		private int _autoSaveMinutes;
		private bool _makeBackupFile;
		private uint _recentFileNumber;
		private T_String_List _recentFileNames;
		private uint _curVersion;

		public uint Version
		{
			set
			{
				_version = value;
			}
			get
			{
				return _version;
			}
		}
		public bool IsAutoSave
		{
			set
			{
				_isAutoSave = value;
			}
			get
			{
				return _isAutoSave;
			}
		}
		public int AutoSaveMinutes
		{
			set
			{
				_autoSaveMinutes = value;
			}
			get
			{
				return _autoSaveMinutes;
			}
		}
		public bool MakeBackupFile
		{
			set
			{
				_makeBackupFile = value;
			}
			get
			{
				return _makeBackupFile;
			}
		}
		public uint RecentFileNumber
		{
			set
			{
				_recentFileNumber = value;
			}
			get
			{
				return _recentFileNumber;
			}
		}

		public T_String_List RecentFileNames
		{
			set{ _recentFileNames = value; }
			get{ return _recentFileNames; }
		}

		public PrefGeneral()
		{
			// The list must exist before Initialize runs, since Initialize clears it.
			_recentFileNames = new T_String_List();

			Initialize();
		}

		/// <summary>
		/// 환경설정에 대한 초기화
		/// </summary>
		public void Initialize()
		{
			// _curVersion is the version Write stamps. _version starts equal to it, but Read
			// overwrites _version with the stored value.
			_curVersion = 180731; //3.4.1
			_version = _curVersion;	//버전
			_isAutoSave = true;		//자동저장 여부
			_autoSaveMinutes = 30;	//자동저장 간격
			_makeBackupFile = true;	//백업파일 여부
			_recentFileNumber = 5; //최근 파일의 개수
			_recentFileNames.Clear();
		}

		/// <summary>
		/// Pref 읽기
		/// </summary>
		/// <param name="myBinaryReader"></param>
		/// <returns></returns>
		public static PrefGeneral Read( BinaryReader myBinaryReader )
		{ 
			PrefGeneral tTmpPrefGeneral = new PrefGeneral(); 
			
			// The version read here decides below whether a recent-file list follows in the
			// stream.
			tTmpPrefGeneral._version = myBinaryReader.ReadUInt32();   
			tTmpPrefGeneral._isAutoSave = myBinaryReader.ReadBoolean();   
			tTmpPrefGeneral._autoSaveMinutes = myBinaryReader.ReadInt32();
			tTmpPrefGeneral._makeBackupFile = myBinaryReader.ReadBoolean();
			tTmpPrefGeneral._recentFileNumber = myBinaryReader.ReadUInt32();

			//2006년 7월 1일 이전 버전 : 마지막 작업 파일명 리스트가 없으므로 읽어서는 안된다. fileName을 읽으면 오류가 난다.
			if( tTmpPrefGeneral._version >= 60701 )
			{
				// Data below version 60701 ends after the recent-file count. For such data the
				// list is not read and stays empty from the constructor.
				tTmpPrefGeneral._recentFileNames = T_String_List.Read(myBinaryReader);

				//파일이 실제로 존재하는지 확인한 그 갯수가 다른 경우는 해당 갯수 만큼을 제거
				for (int i = tTmpPrefGeneral._recentFileNames.Count-1; i>=0; i--)
				{
					// Walks from the end so RemoveAt does not shift entries not yet visited. Names
					// whose files are not on disk are dropped.
					string fileName = tTmpPrefGeneral._recentFileNames[i];
					if (System.IO.File.Exists(fileName)==false)
					{
						tTmpPrefGeneral._recentFileNames.RemoveAt(i);
					}
				}

				//가아이드라인에서 명시한 갯수만큼만 지정한다.
				if((ulong)tTmpPrefGeneral._recentFileNumber < (ulong)tTmpPrefGeneral._recentFileNames.Count)
				{
					// Keeps only the first _recentFileNumber names. With 8 names and a limit of 5,
					// iRemoveCnt is 3 and index 5 is removed three times, leaving indices 0 to 4.
					int iRemoveCnt = (int)(ulong)tTmpPrefGeneral._recentFileNames.Count - (int)tTmpPrefGeneral._recentFileNumber;
					for(int i=0; i<iRemoveCnt; ++i)
					{		
						int iCnt= (int)tTmpPrefGeneral._recentFileNumber;		
						tTmpPrefGeneral._recentFileNames.RemoveAt(iCnt);
					}		
				}
			}

			return tTmpPrefGeneral;
		} 

		/// <summary>
		/// Pref 쓰기
		/// </summary>
		/// <param name="myBinaryWriter"></param>
		public void Write( BinaryWriter myBinaryWriter ) 
		{ 
			// Writes _curVersion, not the loaded _version, so saved preferences always carry the
			// current version. Read then always expects the list to follow.
			myBinaryWriter.Write( _curVersion );   
			myBinaryWriter.Write( _isAutoSave );   
			myBinaryWriter.Write( _autoSaveMinutes );
			myBinaryWriter.Write( _makeBackupFile );
			myBinaryWriter.Write( _recentFileNumber );


			//가아이드라인에서 명시한 갯수만큼만 지정한다.
			if((ulong)_recentFileNumber < (ulong)_recentFileNames.Count)
			{
				// Trims the live list, not a copy. After saving, the in-memory list also holds at
				// most _recentFileNumber names, the earliest ones kept.
				int iRemoveCnt = (int)(ulong)_recentFileNames.Count - (int)_recentFileNumber;
				for(int i=0; i<iRemoveCnt; ++i)
				{		
					int iCnt= (int)_recentFileNumber;		
					_recentFileNames.RemoveAt(iCnt);
				}		
			}

			// The count-prefixed list goes last, which is where Read looks for it in version 60701
			// or later data.
			_recentFileNames.Write(myBinaryWriter);
		} 	
	}
}

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// Flags selecting which member kinds to import: beam, column, wall, brace and isolated
	/// footing. All of them default to false.
	/// </summary>
	public class ImportGenOption
	{
		private bool m_bBeam;		
		private bool m_bColumn;
		private bool m_bWall;
		private bool m_bBrace;
		private bool m_bIsoFooting;

		public ImportGenOption()
		{

		}

		public bool Beam
		{
			get{ return m_bBeam; }
			set{ m_bBeam = value; }
		}

		public bool Column
		{
			get{ return m_bColumn; }
			set{ m_bColumn = value; }
		}

		public bool Wall
		{
			get{ return m_bWall; }
			set{ m_bWall = value; }
		}

		public bool Brace
		{
			get{ return m_bBrace; }
			set{ m_bBrace = value; }
		}

		public bool IsoFooting
		{
			get{ return m_bIsoFooting; }
			set{ m_bIsoFooting = value; }
		}

		#region Method

		public static ImportGenOption Read( BinaryReader myBinaryReader )
		{
			ImportGenOption option = new ImportGenOption();
			option.m_bBeam		= myBinaryReader.ReadBoolean();
			option.m_bColumn	= myBinaryReader.ReadBoolean();
			option.m_bWall		= myBinaryReader.ReadBoolean();
			option.m_bBrace		= myBinaryReader.ReadBoolean();
			option.m_bIsoFooting = myBinaryReader.ReadBoolean();
			// Two trailing booleans that Write always sets to false. Both are read and ignored to
			// keep the layout aligned.
			myBinaryReader.ReadBoolean();
			//Dummy1
			myBinaryReader.ReadBoolean();

			return option;
		}

		public void Write( BinaryWriter myBinaryWriter )
		{
			myBinaryWriter.Write( m_bBeam   );
			myBinaryWriter.Write( m_bColumn );
			myBinaryWriter.Write( m_bWall ); 
			myBinaryWriter.Write( m_bBrace ); 
			myBinaryWriter.Write( m_bIsoFooting );
			// Padding booleans that Read consumes without using.
			myBinaryWriter.Write( false );
			myBinaryWriter.Write( false );

		}
		#endregion
	}
}
