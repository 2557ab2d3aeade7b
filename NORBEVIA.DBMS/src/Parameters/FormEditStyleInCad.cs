/*
 * Holds a detail-drawing style edited in CAD and round-trips it through a text XProperty group
 * name. FormEditStyleInCad keeps a NewDrawingData, an insert position and a modify-mode flag with
 * its name; GetXPropData flattens the drawing fields into '!'-separated text that
 * NextXPropGroupName prefixes with FORMEDIT_ and a counter, and the SetXPropData overloads parse
 * such a name back. SaveData and LoadData cache styles by group name in a T_FormEditStyleData_List
 * and decode the name itself when nothing is cached. T_TwoStringStruc_List is a typed list with a
 * count-prefixed binary layout.
 */
using System;
using System.Collections;
using System.IO;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Drawing;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// 두 개의 문자열을 가지는 구조체를 가지는 리스트 클래스이다.
	/// </summary>
	//##ModelId=49B8824F0125
	public class T_TwoStringStruc_List : System.Collections.CollectionBase
	{
		//##ModelId=49B8824F013F
		public TwoStringStruc this[int index]
		{
			get { return (TwoStringStruc) List[index]; }
			set { List[index] = value; }
		}
		//##ModelId=49B8824F0174
		public int Add(TwoStringStruc value)
		{
			return List.Add( value );
		}
		//##ModelId=49B8824F018C
		public int IndexOf(TwoStringStruc value)
		{
			return List.IndexOf( value );
		}
		//##ModelId=49B8824F01AE
		public void Insert(int index, TwoStringStruc value)
		{
			List.Insert(index, value);
		}
		//##ModelId=49B8824F01D1
		public void Remove(TwoStringStruc value)
		{
			List.Remove(value);
		}
		//##ModelId=49B8824F01F4
		public bool Contains(TwoStringStruc value)
		{
			return List.Contains(value);
		}

		//##ModelId=49B8824F0203
		public static T_TwoStringStruc_List Read(BinaryReader myBinaryReader)
		{
			// Reads a count and then that many TwoStringStruc records, the same layout Write
			// produces.
			Int32 nTotalCount = myBinaryReader.ReadInt32();
			TwoStringStruc sttData;
			T_TwoStringStruc_List Data = new T_TwoStringStruc_List();
			for (int i = 0; i < nTotalCount; i++)
			{
				sttData = TwoStringStruc.Read(myBinaryReader);
				Data.Add(sttData);
			}
			return Data;
		}

		//##ModelId=49B8824F024D
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(List.Count);
			TwoStringStruc sttData;
			for (int i = 0; i < List.Count; i++)
			{
				sttData = (TwoStringStruc)List[i];
				sttData.Write(myBinaryWriter);
			}
		}
	}


	//##ModelId=49B8824F029F
	public class FormEditStyleInCad : ICadDrawingStyle
	{
		private T_FormEditStyleData_List dataList = new T_FormEditStyleData_List();

		private int m_iXPropGroupNum;

		// 상세도 스타일 편집시 사용하는 변수
		/*************************/
		//##ModelId=49B8824F029B
		private bool m_bCurrentModifyMode; // 수정모드 인지 저장모드 인지 판단
		//##ModelId=49B8824F02A0
		private string m_strCurrentModifyName; // 현재 수정되는 상세도 스타일 변수
		//##ModelId=49B8824F02B2
		private string m_strCurrentXPropGroupName;
		//##ModelId=49B8824F02C8
		private NewDrawingData m_newDrawingData;
		//##ModelId=49B8824F02CA
		private double m_dInsertPosX;
		//##ModelId=49B8824F02D6
		private double m_dInsertPosY;

		//##ModelId=49B8824F02D9
		public FormEditStyleInCad()
		{
			m_newDrawingData = new NewDrawingData();
			// Starts the group counter at a random value from 0 to 99999; NextXPropGroupName adds
			// one before each use.
			m_iXPropGroupNum = new Random().Next(100000);
		}	

		//##ModelId=49B8824F02E1
		public string NextXPropGroupName
		{
			get
			{
				// Every read of this property advances the counter, so two reads give different
				// names. With the counter at 41 the result is "FORMEDIT_42_" followed by the
				// GetXPropData text, which itself begins with '!'.
				m_iXPropGroupNum = m_iXPropGroupNum + 1;

				// 변경되는 내용을 추적하기 위해 모든 데이터를 쓴다.
				string strContents = GetXPropData();
				return string.Format("FORMEDIT_{0}_{1}", m_iXPropGroupNum, strContents);
			}
		}

		//##ModelId=49B8824F0332
		public string CurrentXPropGroupName
		{
			get { return m_strCurrentXPropGroupName; }
		}

		//##ModelId=49B8824F0348
		public bool CurrentModifyMode
		{
			get { return m_bCurrentModifyMode; }
			set 
			{ 
				m_bCurrentModifyMode = value;
				if (!m_bCurrentModifyMode)
					m_strCurrentModifyName = string.Empty;
			}
		}

		//##ModelId=49B8824F0349
		public string CurrentModifyName
		{
			get { return m_strCurrentModifyName; }
			set { m_strCurrentModifyName = value; }
		}


		//##ModelId=49B8824F0359
		public string CurrentXPropGroupNameReflectedNewInsertPos
		{
			get
			{
				// A scratch instance decodes the current group name and then takes this object's
				// insert position, so only the position part of the encoded text changes.
				FormEditStyleInCad tempFormEditStyle = new FormEditStyleInCad();
				SetXPropData(CurrentXPropGroupName, tempFormEditStyle);
				tempFormEditStyle.m_dInsertPosX = this.m_dInsertPosX;
				tempFormEditStyle.m_dInsertPosY = this.m_dInsertPosY;

				// The counter comes from the first '!' field: for "FORMEDIT_42_!..." that field is
				// "FORMEDIT_42_", whose second '_' piece is "42", so the new name keeps number 42.
				string strNewXPropGroupName = 
					string.Format("FORMEDIT_{0}_{1}", XPropNameInfo.Split(CurrentXPropGroupName)[0].Split('_')[1], tempFormEditStyle.GetXPropData());
				return XPropNameInfo.ConvertToValidData(strNewXPropGroupName);
			}
		}

		//##ModelId=49B8824F0360
		public NewDrawingData NewDrawingData
		{
			get
			{
				return m_newDrawingData;
			}
			set
			{
				m_newDrawingData = value.Clone();
			}
		}
		//##ModelId=49B8824F0361
		public double InsertPosX
		{
			get { return m_dInsertPosX; }
			set { m_dInsertPosX = value; }
		}
		//##ModelId=49B8824F037F
		public double InsertPosY
		{
			get { return m_dInsertPosY; }
			set { m_dInsertPosY = value; }
		}
		
		// clone
		//##ModelId=49B8824F0381
		public FormEditStyleInCad Clone()
		{
			// Only the drawing data is copied; the copy starts with its own random counter, an
			// empty cache, no insert position and no modify state.
			FormEditStyleInCad data = new FormEditStyleInCad();
			data.m_newDrawingData = this.m_newDrawingData.Clone();
			
			return data;
		}
		
		// set
		//##ModelId=49B8824F038F
		public void SetData(FormEditStyleInCad data)
		{
			this.m_newDrawingData = data.m_newDrawingData.Clone();			
		}
		
		//##ModelId=49B8824F0393
		public void SaveData(string strID)
		{
			// 저장시에는 원래 상태로 복귀하도록 수정모드는 false
			m_bCurrentModifyMode = false;
			m_strCurrentModifyName = string.Empty;
			m_strCurrentXPropGroupName = strID;
			// An ID already in the cache is not overwritten: the cached style is loaded into this
			// object instead, and the modify mode that LoadData turns on is switched back off.
			if (dataList.Contains(strID))
			{
				LoadData(strID);

				// 기존의 것을 load해도 스타일 편집모드에서는 현재 스타일을 변경하는 효력이 발생
				m_bCurrentModifyMode = false;
				m_strCurrentModifyName = string.Empty;   // 수정모드는 아니다.				
				return;
			}

			FormEditStyleData data = new FormEditStyleData();
			data.formEditStyle = this.Clone();
			dataList.Add(strID, data);
			
		}

		// load
		//##ModelId=49B8824F039F
		public void LoadData(string strID)
		{
			// Loading enters modify mode with strID as both the modified name and the current
			// group name.
			m_bCurrentModifyMode = true;
			m_strCurrentModifyName = strID;
			m_strCurrentXPropGroupName = strID;
			// With nothing cached under strID, the ID itself is decoded as a group name and then
			// cached by SaveData. SaveData calls LoadData only for cached IDs and LoadData calls
			// SaveData only for uncached ones, so they cannot recurse endlessly.
			if (!dataList.Contains(strID))
			{
				SetXPropData(strID);
				SaveData(strID);

				m_bCurrentModifyMode = true;   // XProperty 데이터에서 읽어오게되면 무조건 수정모드가 된다.
				m_strCurrentModifyName = strID;
				
				return;
			}
 
			// The cached entry is cloned here and SetData clones again, so edits to this object do
			// not reach the cache.
			this.SetData(dataList[strID].formEditStyle.Clone());
		}

		//##ModelId=49B8824F03C0
		public void SetInsertPoint(double[] insertPnt)
		{
			m_newDrawingData.InsertPnt = insertPnt;
		}

		// 뽑아낼 XProperty데이터
		// 각각 어떤 구조체에 있는지 체크한다.
		
		// Drawing
		//##ModelId=49B8824F0390
		private string GetXPropData()
		{					
			// 상세도시스템 구조체 : $ 두개로 다시구분
			ArrayList drawData = new ArrayList();			
			drawData.Add(m_newDrawingData.DrawingFile);				// string
			drawData.Add(m_newDrawingData.DrawingSize);				// string
			drawData.Add(m_newDrawingData.DrawingPageSize);			// string
			// Doubles are written with ToString and read back with double.Parse, both under the
			// current culture, so encoding and decoding need the same number format.
			drawData.Add(m_newDrawingData.DrawingScale);			// double
			drawData.Add(m_newDrawingData.LineTypeScale);			// double

			drawData.Add(GetXPropData(m_newDrawingData.DrawingNo));						// DrawingNo
			drawData.Add(GetXPropData(m_newDrawingData.DrawingName));					// DrawingName
			drawData.Add(GetXPropData(m_newDrawingData.Scale));							// Scale
			drawData.Add(GetXPropData(m_newDrawingData.FileName));						// FileName
			drawData.Add(GetXPropData(m_newDrawingData.RevHistoryList));				// RevHistoryList
			drawData.Add(m_dInsertPosX);											// double
			drawData.Add(m_dInsertPosY);											// double
 
			string strTotal = string.Empty;
			foreach (object obj in drawData)
			{
				// Each value is preceded by '!', so after a full name is split on '!', field 0 is
				// the FORMEDIT_n_ prefix and fields 1 to 12 follow the order above.
				strTotal = strTotal + "!" + obj.ToString();
			}
				
			return strTotal;
		}

		//##ModelId=49B8824F039E
		private void SetXPropData(string xpropData, FormEditStyleInCad data)
		{
			string[] xpropSplit = XPropNameInfo.Split(xpropData);
			// Fewer than 11 fields leaves data unchanged; fields 11 and 12, the insert position,
			// are not read back here.
			if (xpropSplit == null || xpropSplit.Length < 11)
				return;

			// Drawing
			data.m_newDrawingData.DrawingFile = xpropSplit[1];
			data.m_newDrawingData.DrawingSize = xpropSplit[2];
			data.m_newDrawingData.DrawingPageSize = xpropSplit[3]; 
			data.m_newDrawingData.DrawingScale = double.Parse(xpropSplit[4]);
			data.m_newDrawingData.LineTypeScale = double.Parse(xpropSplit[5]);
			
			SetXPropData(xpropSplit[6], data.m_newDrawingData.DrawingNo);
			SetXPropData(xpropSplit[7], data.m_newDrawingData.DrawingName);
			SetXPropData(xpropSplit[8], data.m_newDrawingData.Scale);
			SetXPropData(xpropSplit[9], data.m_newDrawingData.FileName);			
			SetXPropData(xpropSplit[10], data.m_newDrawingData.RevHistoryList);
		}

		//##ModelId=49B8824F03A5
		private void SetXPropData(string xpropData)
		{
			SetXPropData(xpropData, this);
		}

		// TwoStringStruc
		//##ModelId=49B8824F03C1
		private string GetXPropData(TwoStringStruc data)
		{			
			// Encodes a pair as "first$second"; the round trip holds only when String1 has no '$'
			// and neither string has '!'.
			return string.Format("{0}${1}", data.String1, data.String2);
		}


		// 리비젼 히스토리
		//##ModelId=49B8824F03CF
		private string GetXPropData(T_RevHistory_List data)
		{
			string strTotal = string.Empty;
			for (int i = 0; i < data.Count; i++)
			{
				RevHistory rvOne = (RevHistory)data[i];

				// Each entry becomes five '|'-separated fields, and entries are joined by '$' with
				// none trailing: two entries give "a|b|c|d|e$f|g|h|i|j", and an empty list gives
				// an empty string.
				strTotal += string.Format("{0}|{1}|{2}|{3}|{4}",
				                                 rvOne.Design, rvOne.Drawn,
				                                 rvOne.Check,  rvOne.Comment,
				                                 rvOne.Date);

				if (i < data.Count - 1)
					strTotal += "$";
			}

			return strTotal;
		}

		//##ModelId=49B8824F03D2
		private void SetXPropData(string xpropData, TwoStringStruc data)
		{
			char[] s1= {'$'};
			string[] temSplit;

			// Reading index 1 requires at least one '$'; any pieces after the second are dropped.
			temSplit = xpropData.Split(s1);			
			data.String1 = temSplit[0];
			data.String2 = temSplit[1];
		}

		//##ModelId=49B8824F03D9
		private void SetXPropData(string xpropData, T_RevHistory_List data)
		{
			data.Clear();

			char[] s1 = {'$'}; 
			char[] s2 = {'|'}; 
			string[] temSplit;
			string[] oneSplit;
			temSplit = xpropData.Split(s1);

			// An empty history string still splits into one empty entry, which is skipped.
			foreach (string strTem in temSplit)
			{
				if (strTem.Length == 0)
					continue;
				oneSplit = strTem.Split(s2);
				// Each non-empty entry needs at least five '|' fields; any further fields are
				// ignored.
				data.Add(new RevHistory(oneSplit[0],
				                        oneSplit[1],
				                        oneSplit[2],
				                        oneSplit[3],
				                        oneSplit[4])
				        );
			}
		}
	}


	/// <summary>
	/// 상세도 스타일 데이터를 가지는 사전 클래스이다.
	/// 키를 넣어서 해당 스타일 데이터를 받아올 수 있다.
	/// </summary>
	//##ModelId=49B8824F025B
	public class T_FormEditStyleData_List : System.Collections.DictionaryBase
	{
		//##ModelId=49B8824F027C
		public FormEditStyleData this[string key]
		{
			get {return (FormEditStyleData)Dictionary[key];}
			set {Dictionary[key] = value;}
		}
		//##ModelId=49B8824F02B0
		public void Add(string key, FormEditStyleData value)
		{
			// Adding an existing key replaces its entry instead of throwing, as the underlying
			// dictionary's Add would.
			if(Dictionary.Contains(key))
			{
				Dictionary.Remove(key);
			}
			Dictionary.Add(key, value);
		}
		//##ModelId=49B8824F02D8
		public void Remove(string key)
		{   
			Dictionary.Remove(key);
		}
		//##ModelId=49B8824F0313
		public bool Contains(	string key )
		{
			return Dictionary.Contains(key);
		}
	}


	//##ModelId=49B8824F03E4
	public class FormEditStyleData
	{
		//##ModelId=49B8824E03A7
		public FormEditStyleInCad formEditStyle;
	}
}
