/*
 * Holds the settings for girder and column guide-map drawings in CAD: per-floor member lists, text
 * heights, scales, number-only flags and the insertion point. The settings are written into a
 * group name of the form GUIDEMAP_<type>_<number>_ followed by '!'-prefixed values, and
 * SetXPropData reads such a name back by position. SaveData and LoadData keep named snapshots in
 * dataList, and LoadData rebuilds an unknown name from its own text and stores it.
 * MemberListData_Maps is the ordered per-floor list, MemberListData one floor entry encoded as
 * '|'-separated fields, and T_MemberListStyleData_List the name-to-snapshot table.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.Resource;
using System.Collections;
using System.Drawing;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Parameters
{
	//층부재선택관리
	public class MemberListStyleInCad : ICadDrawingStyle, CADDrawingData
	{
		#region Fields
		//혹시 같은 이름이 AutoCAD에 존재하는 지 검토하기 위해 사용함.
		//신규 명명을 만들어줄 때만 m_iXPropGroupNum을 증가시켜 준다.
		private int  m_iXPropGroupNum;
		//신규 설정 입력모드인지, 기존 설정 수정모드인지 구분
		private bool m_bCurrentModifyMode;
		//현재 수정 대상인 설정 명칭
		private string m_strCurrentModifyName;
		//XProperty 생성시 정보확정성을 위해 사용되어진다.
		private string m_strCurrentXPropGroupName;

		//1. 클래스 내부에서 사용되어지는 변수들
		//벽식구조의 설계도 On/Off를 설정하는 값들은 생략. 2003.08.30
		private MemberListData_Maps m_mpsGirMemberListDataMaps;
		private MemberListData_Maps m_mpsColMemberListDataMaps;
		//0: 기둥벽식도, 1: 보벽식도
		private int    m_iDrawType;

		//보 실코드 인덱스
		private int    m_iGirSelectIndex;
		
		//보 텍스트 높이
		private double m_dGirTextHeight;
		
		//보 출력 축척
		private double m_dGirDrawScale;
		
		//보 주열선 출력 축척
		private double m_dGirColumnScale;

		//보 숫자만 출력
		private bool   m_bGirOnlyNumDraw;

		//기둥 실코드 인덱스
		private int    m_iColSelectIndex;

		//기둥 텍스트 높이
		private double m_dColTextHeight;
		
		//기둥 출력 축척
		private double m_dColDrawScale;
		
		//기둥 주열선 출력 축척
		private double m_dColColumnScale;

		//기둥 숫자만 출력
		private bool   m_bColOnlyNumDraw;

		//도면 입력시 사용하는 데이터 : 도면 원점
		private double m_dInsertPosX;
		private double m_dInsertPosY;
		/// <summary>
		/// Snapshots keyed by group name, filled by SaveData and read by LoadData; Clone copies
		/// this reference, so a clone shares the same table.
		/// </summary>
		private T_MemberListStyleData_List dataList = new T_MemberListStyleData_List();

		System.Drawing.Point m_pntDialogLocation = Point.Empty;
		#endregion

		#region Constructor
		public MemberListStyleInCad()
		{
			m_mpsGirMemberListDataMaps = new MemberListData_Maps();
			m_mpsColMemberListDataMaps = new MemberListData_Maps();
			m_iDrawType = 0;

			//보 변수초기화
			m_iGirSelectIndex   = 0;
			m_dGirTextHeight    = 2.0;
			m_dGirDrawScale     = 200.0;
			m_dGirColumnScale   = 800.0;
			m_bGirOnlyNumDraw   = true; // #288 주열선불량개선(2004/11/24) 디폴트를 True로 변경.

			//기둥 변수초기화
			m_iColSelectIndex   = 0;
			m_dColTextHeight    = 2.0;
			m_dColDrawScale     = 200.0;
			m_dColColumnScale   = 200.0;
			m_bColOnlyNumDraw   = true; // #288 주열선불량개선(2004/11/24) 디폴트를 True로 변경.

			m_dInsertPosX       = 0.0;
			m_dInsertPosY       = 0.0;
			// Seeds the group number with a random value from 0 to 99999; each read of
			// NextXPropGroupName increments it before use.
			m_iXPropGroupNum    = new System.Random().Next(100000);
		}

		public MemberListStyleInCad(bool bInitDB)
			: this()
		{
			// Only with bInitDB true is the per-floor list filled from the database.
			if (bInitDB)
				Initialize();
		}
		#endregion

		#region Property
		public string DrawTypeName
		{
			get
			{
				// Any value other than 0 maps to GIRDER.
				if (m_iDrawType == 0)
					return "COLUMN";
				else
					return "GIRDER";
			}
		}

		public string NextXPropGroupName
		{
			get
			{
				// Reading this property increments the group number, so each read yields a new
				// name; a counter at 12345 gives GUIDEMAP_COLUMN_12346_ followed by the values
				// from GetXPropData.
				return string.Format("GUIDEMAP_{0}_{1}_{2}", DrawTypeName,
					++m_iXPropGroupNum, GetXPropData());
			}
		}

		public string CurrentXPropGroupName
		{
			get { return m_strCurrentXPropGroupName; }
		}
		
		public bool CurrentModifyMode
		{
			get { return m_bCurrentModifyMode; }
			set
			{
				// Leaving modify mode clears the name being modified; entering it leaves the name
				// as it was.
				m_bCurrentModifyMode = value;
				if (!m_bCurrentModifyMode)
					m_strCurrentModifyName = string.Empty;
			}
		}

		public string CurrentModifyName
		{
			get { return m_strCurrentModifyName; }
			set { m_strCurrentModifyName = value; }
		}

		/// <summary>
		/// Rebuilds the current name with this instance's insert position and keeps the group
		/// number of the current name rather than taking a new one. The other settings come from parsing the stored
		/// name into a scratch instance, so unsaved edits other than the insert position are not
		/// carried into the result.
		/// </summary>
		public string CurrentXPropGroupNameReflectedNewInsertPos
		{
			get
			{
				// The scratch instance starts with constructor defaults; if the stored name has
				// fewer than 15 parts those defaults stay in the result.
				MemberListStyleInCad data = new MemberListStyleInCad();
				this.SetXPropData(this.CurrentXPropGroupName, data);
				data.InsertPosX = this.InsertPosX;
				data.InsertPosY = this.InsertPosY;
				
				string strGroupName = string.Format("GUIDEMAP_{0}_{1}_{2}", DrawTypeName,
					 XPropNameInfo.Split(this.CurrentXPropGroupName)[0].Split('_')[2], data.GetXPropData());
				return XPropNameInfo.ConvertToValidData(strGroupName);
			}
		}

		public MemberListData GirSelectedMemberListData
		{
			get
			{
				//인덱스가 범위를 벗어나면 첫 항목을 선택. 리스트가 비어있으면 null.
				if (m_iGirSelectIndex < 0 || m_iGirSelectIndex >= m_mpsGirMemberListDataMaps.Count)
				{
					if (m_mpsGirMemberListDataMaps.Count <= 0)
						return null;

					// Reading this property can change state: an out-of-range index is reset to 0
					// and the first entry is flagged selected.
					m_iGirSelectIndex = 0;
					m_mpsGirMemberListDataMaps[0].m_bSelected = true;
				}
				return m_mpsGirMemberListDataMaps[m_iGirSelectIndex];
			}
		}

		public MemberListData ColSelectedMemberListData
		{
			get
			{
				//인덱스가 범위를 벗어나면 첫 항목을 선택. 리스트가 비어있으면 null.
				if (m_iColSelectIndex < 0 || m_iColSelectIndex >= m_mpsColMemberListDataMaps.Count)
				{
					if (m_mpsColMemberListDataMaps.Count <= 0)
						return null;
					// Same fallback as the girder list, applied to the column list.
					m_iColSelectIndex = 0;
					m_mpsColMemberListDataMaps[0].m_bSelected = true;
				}
				return m_mpsColMemberListDataMaps[m_iColSelectIndex];
			}
		}
		#endregion

		#region Property [Public Interface] - MemberListStyleInCad
		public System.Drawing.Point DialogLocation
		{
			get { return m_pntDialogLocation; }
			set { m_pntDialogLocation = value; }
		}

		public MemberListData_Maps GirMemberListDataMaps
		{
			get { return m_mpsGirMemberListDataMaps; }
			// Stores a deep copy, so later edits to the caller's list do not reach this instance.
			set { m_mpsGirMemberListDataMaps = value.Clone(); }
		}
		public MemberListData_Maps ColMemberListDataMaps
		{
			get { return m_mpsColMemberListDataMaps; }
			set { m_mpsColMemberListDataMaps = value.Clone(); }
		}
		//0: 기둥벽식도, 1: 보벽식도
		public int DrawType
		{
			get { return m_iDrawType; }
			set { m_iDrawType = value; }
		}
		//보 실코드 인덱스
		public int GirSelectIndex
		{
			get { return m_iGirSelectIndex; }
			set { m_iGirSelectIndex = value; }
		}
		//보 텍스트 높이
		public double GirTextHeight
		{
			get { return m_dGirTextHeight; }
			set { m_dGirTextHeight = value; }
		}
		//보 출력 축척
		public double GirDrawScale
		{
			get { return m_dGirDrawScale; }
			set { m_dGirDrawScale = value; }
		}
		//보 주열선 출력 축척
		public double GirColumnScale
		{
			get { return m_dGirColumnScale; }
			set { m_dGirColumnScale = value; }
		}
		//보 숫자만 출력
		public bool GirOnlyNumDraw
		{
			get { return m_bGirOnlyNumDraw; }
			set { m_bGirOnlyNumDraw = value; }
		}
		//기둥 실코드 인덱스
		public int ColSelectIndex
		{
			get { return m_iColSelectIndex; }
			set { m_iColSelectIndex = value; }
		}
		//기둥 텍스트 높이
		public double ColTextHeight
		{
			get { return m_dColTextHeight; }
			set { m_dColTextHeight = value; }
		}
		//기둥 출력 축척
		public double ColDrawScale
		{
			get { return m_dColDrawScale; }
			set { m_dColDrawScale = value; }
		}
		//기둥 주열선 출력 축척
		public double ColColumnScale
		{
			get { return m_dColColumnScale; }
			set { m_dColColumnScale = value; }
		}
		//기둥 숫자만 출력
		public bool ColOnlyNumDraw
		{
			get { return m_bColOnlyNumDraw; }
			set { m_bColOnlyNumDraw = value; }
		}
		//도면 입력시 사용하는 데이터 : 도면 원점
		public double InsertPosX
		{
			get { return m_dInsertPosX; }
			set { m_dInsertPosX = value; }
		}
		public double InsertPosY
		{
			get { return m_dInsertPosY; }
			set { m_dInsertPosY = value; }
		}

		#endregion Property

		#region Public Methods
		public void Initialize()
		{
			int floor_Pos = DBManager.Instance.GetFloorStartPosition();
			// A position of 0 or less means there are no floors to read, and the existing lists
			// are left untouched.
			if (floor_Pos <= 0)
				return;

			//1. 골조테이블에 [층정보설정대화상자] 맞추어 초기화
			T_Key_List pKeyList = new T_Key_List();
			T_Floor_List pList = new T_Floor_List();

			//DB에서 층 KEY 리스트를 가져오기
			DBManager.Instance.GetFloorAllKeys(ref pKeyList);

			//DB에서 데이터 가져오기
			DBManager.Instance.GetFloors(pKeyList, ref pList);

			//골조선택관리 데이터 맵을 비운다.
			m_mpsGirMemberListDataMaps.Clear();
			m_mpsColMemberListDataMaps.Clear();

			//층정보대화상자와 연동시켜준다.
			for (int i = pList.Count - 1; i >= 0; i--)
			{
				// Floors are walked from last to first, so the maps list them in reverse; with
				// floors A, B, C the order is C, B, A and only A, from pList[0], is flagged
				// selected. pKeyList and pList are read with the same index, so they must be in
				// matching order.
				Floor floorDataValue = pList[i];
				int nFloorKeyValue = pKeyList[i];

				MemberListData memberData = new MemberListData();
				memberData.m_bSelected = i == 0;
				memberData.m_iFloorKey = nFloorKeyValue;
				memberData.m_strFloorName = floorDataValue.Name;
				// The draw name is the floor name, a space and the localized girder label.
				memberData.m_strDrawName = string.Format("{0} " + TC._K("GC_GIRDERGUIDEMAP"), floorDataValue.Name);
				// Each entry is a new object, so Add never finds it already present and simply
				// appends.
				m_mpsGirMemberListDataMaps.Add(memberData);

				memberData = new MemberListData();
				memberData.m_bSelected = i == 0;
				memberData.m_iFloorKey = nFloorKeyValue;
				memberData.m_strFloorName = floorDataValue.Name;
				memberData.m_strDrawName = string.Format("{0} " + TC._K("GC_COLUMNGUIDEMAP"), floorDataValue.Name);
				m_mpsColMemberListDataMaps.Add(memberData);
			}
		}

		public MemberListStyleInCad Clone()
		{
			// MemberwiseClone copies every field, including the dataList reference and the group
			// number; only the two member lists are then replaced with deep copies.
			MemberListStyleInCad dataValue = (MemberListStyleInCad)this.MemberwiseClone();
			dataValue.m_mpsGirMemberListDataMaps = this.m_mpsGirMemberListDataMaps.Clone();
			dataValue.m_mpsColMemberListDataMaps = this.m_mpsColMemberListDataMaps.Clone();
			return dataValue;
		}
		#endregion

		#region Private Methods
		public int GetDrawType(string xpropName)
		{
			// Any name containing COLUMN gives 0 and anything else 1; names built by
			// NextXPropGroupName carry COLUMN or GIRDER after GUIDEMAP_.
			if (xpropName.IndexOf("COLUMN") >= 0)
				return 0;
			else
				return 1;
		}

		public void SetData(MemberListStyleInCad data)
		{
			// Copies drawing settings only; the group number, modify-mode fields, current group
			// name, dialog location and dataList keep their values.
			m_mpsGirMemberListDataMaps = data.m_mpsGirMemberListDataMaps.Clone();
			m_mpsColMemberListDataMaps = data.m_mpsColMemberListDataMaps.Clone();
			m_iDrawType = data.m_iDrawType;

			//보 변수초기화
			m_iGirSelectIndex   = data.m_iGirSelectIndex;
			m_dGirTextHeight    = data.m_dGirTextHeight;
			m_dGirDrawScale     = data.m_dGirDrawScale;
			m_dGirColumnScale   = data.m_dGirColumnScale;
			m_bGirOnlyNumDraw   = data.m_bGirOnlyNumDraw;

			//기둥 변수초기화
			m_iColSelectIndex   = data.m_iColSelectIndex;
			m_dColTextHeight    = data.m_dColTextHeight;
			m_dColDrawScale     = data.m_dColDrawScale;
			m_dColColumnScale   = data.m_dColColumnScale;
			m_bColOnlyNumDraw   = data.m_bColOnlyNumDraw;

			m_dInsertPosX       = data.m_dInsertPosX;
			m_dInsertPosY       = data.m_dInsertPosY;
		}

		public void SaveData(string strID)
		{
			m_bCurrentModifyMode = false;
			m_strCurrentModifyName = string.Empty;
			m_strCurrentXPropGroupName = strID;

			// An existing entry is not replaced: the current settings are reset from the stored
			// snapshot instead, and the modify flags that LoadData sets are cleared again.
			if (dataList.Contains(strID))
			{
				LoadData(strID);
				m_bCurrentModifyMode = false;
				m_strCurrentModifyName = string.Empty;
				return;
			}

			MemberListStyleData data = new MemberListStyleData();
			// Stores a clone so later edits to this instance do not change the snapshot.
			data.membListStyle = this.Clone();
			dataList.Add(strID, data);
		}
		public void LoadData(string strID)
		{
			m_bCurrentModifyMode = true;
			m_strCurrentModifyName = strID;
			m_strCurrentXPropGroupName = strID;

			// The draw type is taken from the name first, so it is set even when the name cannot
			// be parsed.
			m_iDrawType = GetDrawType(strID);

			// For an unknown name the settings are parsed from the name itself and stored under
			// it; SaveData finds no entry, adds one without calling back into LoadData, and the
			// modify flags it cleared are then restored.
			if (!dataList.Contains(strID))
			{
				this.SetXPropData(strID);
				SaveData(strID);
				m_bCurrentModifyMode = true;
				m_strCurrentModifyName = strID;
				return;
			}
			// SetData clones the member lists again, so this instance never holds the stored
			// snapshot's lists.
			this.SetData(dataList[strID].membListStyle.Clone());
		}

		private string GetXPropData()
		{
			//XProperty Data변경할때 리스트에 추가해준다.
			ArrayList list = new System.Collections.ArrayList();
			// Only the selected entry of the current draw type is written; an empty list writes a
			// placeholder that serializes as False|0||.
			if (m_iDrawType == 0)
				list.Add((this.ColSelectedMemberListData ?? new MemberListData(false, 0, string.Empty, string.Empty)).GetXPropData());
			else
				list.Add((this.GirSelectedMemberListData ?? new MemberListData(false, 0, string.Empty, string.Empty)).GetXPropData());
			// The remaining 14 values follow in the exact order SetXPropData reads them, so the
			// two methods must change together.
			list.Add(m_iDrawType);
			list.Add(m_iGirSelectIndex);
			list.Add(m_dGirTextHeight);
			list.Add(m_dGirDrawScale);
			list.Add(m_dGirColumnScale);
			list.Add(m_bGirOnlyNumDraw);
			list.Add(m_iColSelectIndex);
			list.Add(m_dColTextHeight);
			list.Add(m_dColDrawScale);
			list.Add(m_dColColumnScale);
			list.Add(m_bColOnlyNumDraw);
			list.Add(m_dInsertPosX);
			list.Add(m_dInsertPosY);
			
			string strXPropData = string.Empty;
			// Each value is preceded by '!', so with defaults and floor key 3 selected the result
			// reads !True|3|<floor>|<draw>!0!0!2!200!800!True!0!2!200!200!True!0!0.
			foreach (object elem in list)
				strXPropData += "!" + elem.ToString();

			return strXPropData;
		}

		/// <summary>
		/// Fields are read by fixed position: element k of GetXPropData's list is expected at index
		/// k + 1, with the member entry at 1 and the draw type at 2.
		/// </summary>
		private void SetXPropData(string xpropData, MemberListStyleInCad data)
		{
			//Xprop로 넘어온 Data(string)을 가지고 옵니다.
			string[] aryXPropData = XPropNameInfo.Split(xpropData);

			//Xprop가 잘못넘어오면 넘어고
			if (aryXPropData == null || (aryXPropData.Length < 15))
				return;

			// Below 15 parts the target is left unchanged; in a long enough name, a malformed
			// number or boolean makes these Parse calls throw FormatException.
			data.m_iDrawType = int.Parse(aryXPropData[2]);
			// The parsed entry goes into the list for its draw type; with bEnforce false it
			// replaces the entry with the same floor key or is appended, and if it is selected the
			// others' flags are cleared.
			if (data.m_iDrawType == 0)
				data.m_mpsColMemberListDataMaps.Add(new MemberListData(aryXPropData[1]), false);
			else
				data.m_mpsGirMemberListDataMaps.Add(new MemberListData(aryXPropData[1]), false);

			//보 변수초기화
			data.m_iGirSelectIndex   = int.Parse(aryXPropData[3]);
			data.m_dGirTextHeight    = double.Parse(aryXPropData[4]);
			data.m_dGirDrawScale     = double.Parse(aryXPropData[5]);
			data.m_dGirColumnScale   = double.Parse(aryXPropData[6]);
			data.m_bGirOnlyNumDraw   = bool.Parse(aryXPropData[7]);

			//기둥 변수초기화
			data.m_iColSelectIndex   = int.Parse(aryXPropData[8]);
			data.m_dColTextHeight    = double.Parse(aryXPropData[9]);
			data.m_dColDrawScale     = double.Parse(aryXPropData[10]);
			data.m_dColColumnScale   = double.Parse(aryXPropData[11]);
			data.m_bColOnlyNumDraw   = bool.Parse(aryXPropData[12]);

			data.m_dInsertPosX       = double.Parse(aryXPropData[13]);
			data.m_dInsertPosY       = double.Parse(aryXPropData[14]);
		}

		private void SetXPropData(string xpropData)
		{
			SetXPropData(xpropData, this);
		}
		#endregion
	}

	/// <summary>
	/// Ordered per-floor list; both indexers return null rather than throwing when nothing matches.
	/// </summary>
	public class MemberListData_Maps : ArrayList
	{
		#region MemberListData_Maps methods
		// idx 해당하는 index를 가지고 옴.
		public new MemberListData this[int idx]
		{
			get
			{
				if (idx < 0 || idx >= Count)
					return null;
				return (MemberListData)base[idx];
			}
			set
			{
				// Out-of-range writes are ignored without error.
				if (idx < 0 || idx >= Count)
					return;
				base[idx] = value;
			}
		}

		public MemberListData this[string key]
		{
			get
			{
				for (int i = 0; i < Count; i++)
				{
					if (((MemberListData)base[i]).m_strFloorName == key)
						return (MemberListData)base[i];
				}
				return null;
			}
			set
			{
				// Unlike the getter, which returns the first match, the setter replaces every
				// entry with that floor name.
				for (int i = 0; i < Count; i++)
				{
					if (((MemberListData)base[i]).m_strFloorName == key)
						base[i] = value;
				}
			}
		}
		#endregion MemberListData_Maps methods

		#region Public Methods
		public new void Add(MemberListData value)
		{
			// MemberListData does not override Equals, so this matches only the same object;
			// re-adding it moves it to the end.
			if (base.Contains(value))
			{
				base.Remove(value);
			}
			base.Add(value);
		}

		public void Add(MemberListData value, bool bEnforce)
		{
			// With bEnforce false an entry with the same floor key is replaced in place and keeps
			// its position; the value is appended only when none matches or bEnforce is true.
			if (!bEnforce)
			{
				if (value.m_bSelected)
				{
					// Clears every existing entry's selected flag before the incoming selected
					// entry is placed.
					for (int i = 0; i < this.Count; i++)
						this[i].m_bSelected = false;
				}

				for (int i = 0; i < this.Count; i++)
				{
					int iKey = this[i].m_iFloorKey;
					int iKeyLookup = value.m_iFloorKey;
					if (iKey == iKeyLookup)
					{
						this[i] = value;
						return;
					}
				}
			}

			// Resolves to the single-argument Add, which first removes the same object if present.
			this.Add(value);
		}
		public void Remove(string key)
		{
			// Removes only the first entry with that floor name.
			for (int i = 0; i < Count; i++)
			{
				if (this[i].m_strFloorName == key)
				{
					this.RemoveAt(i);
					break;
				}
			}
		}
		public bool Contains(string key)
		{
			return !(this[key] == null);
		}

		public MemberListData_Maps Clone()
		{
			MemberListData_Maps data = new MemberListData_Maps();
			// Each entry is copied with MemberwiseClone; its fields are value types and strings,
			// so the copies are independent.
			for (int i = 0; i < this.Count; i ++)
				data.Add(this[i].Clone());

			return data;
		}

		public string GetXPropData()
		{
			// Entries are joined with '$', so two floors give True|1|1F|1F map$False|2|2F|2F map.
			string strXPropData = string.Empty;
			for (int i = 0; i < this.Count; i++)
			{
				MemberListData data = this[i];
				strXPropData += data.GetXPropData();
				if (i < this.Count - 1)
					strXPropData += "$";
			}
			return strXPropData;
		}

		public void SetXPropData(string xpropData)
		{
			// An empty string splits into one empty part, which after Clear leaves a single
			// default entry (False, key 0, null names).
			string[] arrXPropData = xpropData.Split(new char[]{'$'});
			if (arrXPropData == null || arrXPropData.Length < 1)
				return;

			// The list is cleared first, so the result holds only entries parsed from xpropData.
			this.Clear();
			foreach (string data in arrXPropData)
			{
				MemberListData newData = new MemberListData();
				newData.SetXPropData(data);
				this.Add(newData);
			}
		}
		#endregion Public Methods
		
	}

	//단일 대화박스에 설정되어 있는 데이타 클래스
	public class MemberListData
	{
		public bool m_bSelected;
		public int m_iFloorKey;
		public string m_strFloorName;
		public string m_strDrawName;

		public MemberListData()
		{
		}

		public MemberListData(string xpropName)
		{
			SetXPropData(xpropName);
		}

		public MemberListData(bool bSelected, int iFloorKey, string strFloorName, string strDrawName)
		{
			m_bSelected = bSelected;
			m_iFloorKey = iFloorKey;
			m_strFloorName = strFloorName;
			m_strDrawName = strDrawName;
		}

		#region Public Methods
		public MemberListData Clone()
		{
			return (MemberListData)this.MemberwiseClone();
		}

		public string GetXPropData()
		{
			// Fields are joined with '|' in the order SetXPropData reads them, e.g. True|3|1F|1F
			// guide map.
			ArrayList list = new ArrayList();
			list.Add(m_bSelected);
			list.Add(m_iFloorKey);
			list.Add(m_strFloorName);
			list.Add(m_strDrawName);
			string strXPropData = string.Empty;
			for (int i = 0; i < list.Count; i++)
			{
				strXPropData += list[i].ToString();
				if (i < list.Count - 1)
					strXPropData += "|";
			}
			return strXPropData;
		}

		public void SetXPropData(string xpropData)
		{
			// With fewer than 4 parts the entry is left unchanged; parts past the fourth are
			// ignored.
			string[] arrXPropData = xpropData.Split(new char[]{'|'});
			if (arrXPropData == null || arrXPropData.Length < 4)
				return;

			m_bSelected = bool.Parse(arrXPropData[0]);
			m_iFloorKey = int.Parse(arrXPropData[1]);
			m_strFloorName = arrXPropData[2];
			m_strDrawName = arrXPropData[3];
		}
		#endregion Public Methods
	}

	/// <summary>
	/// Name-to-snapshot table behind SaveData and LoadData.
	/// </summary>
	public class T_MemberListStyleData_List : System.Collections.DictionaryBase
	{
		public MemberListStyleData this[string key]
		{
			get
			{
				// DictionaryBase keeps its entries in a Hashtable, so a missing key yields null
				// here rather than an exception.
				return (MemberListStyleData)Dictionary[key];
			}

			set
			{
				Dictionary[key] = value;
			}
		}

		public void Add(string key, MemberListStyleData value)
		{
			// Adding an existing key replaces its value instead of throwing as Hashtable.Add
			// would.
			if (Dictionary.Contains(key))
				Dictionary.Remove(key);
			Dictionary.Add(key, value);
		}

		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}

		public bool Contains(string key)
		{
			return Dictionary.Contains(key);
		}
	}

	public class MemberListStyleData
	{
		/// <summary>
		/// Holds the clone made by SaveData; LoadData clones it again before applying it.
		/// </summary>
		public MemberListStyleInCad membListStyle;
	}
}
