/*
 * Holds the settings for placing one drawing-library file: a list of .dwg/.dxf entries with one
 * selected, a scale and an insert position. The settings are packed into '!'-separated text for
 * group names of the form DWGLIB_{number}_{data}, and SetXPropData unpacks them again. SaveData
 * and LoadData keep cloned snapshots, keyed by group name, in dataList, which all clones share;
 * the modify-mode fields track which name is being edited. The entry list is read from or written
 * to an XML file, or rebuilt by scanning the DrawLib folder when that file is missing or holds no
 * entries.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.Drawing;

	public class DrawLibStyleInCad : ICadDrawingStyle
	{
		private T_DrawLibStyleData_List dataList = new T_DrawLibStyleData_List();

		int m_iXPropGroupNum;
		bool m_bCurrentModifyMode;
		string m_strCurrentModifyName;
		string m_strCurrentXPropGroupName;
		DrawLibData_Maps m_mpsDrawLibDataMaps;
		double m_dDrawLibScale;
		double m_dInsertPosX;
		double m_dInsertPosY;
		Point m_pntDialogLocation = Point.Empty;
        
        string m_strXMLFileName = Application.StartupPath + "\\..\\data\\DefaultData\\DrawLibListStyles.xml";

		public DrawLibStyleInCad()
		{
			m_mpsDrawLibDataMaps = new DrawLibData_Maps();
			m_dDrawLibScale = 50.0;
			m_dInsertPosX = 0.0;
			m_dInsertPosY = 0.0;
			// The group counter starts at a random value from 0 to 99999.
			m_iXPropGroupNum = (new Random()).Next(100000);
		}

		public DrawLibStyleInCad(bool bInitDB) : this()
		{
			if (bInitDB)
			{
				LoadFromXMLFile();
			}
		}

		public string NextXPropGroupName //For XProperty
		{
			get
			{
				// Reading this property advances the counter, so each read yields a new number. If
				// the counter was 12, with scale 50, entry G|True|D|P and position 0,0, the result
				// is DWGLIB_13_!50!G|True|D|P!0!0.
				string strTemp = string.Format("DWGLIB_{0}_{1}", ++m_iXPropGroupNum, GetXPropData());
				return strTemp;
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
				m_bCurrentModifyMode = value; 
				if (!m_bCurrentModifyMode)
				{
					m_strCurrentModifyName = string.Empty;
				}
			}
		}

		public string CurrentModifyName
		{
			get { return m_strCurrentModifyName; }
			set 
			{
				m_strCurrentModifyName = value; 
			}
		}

        /// <summary>
        /// Uses the number in the current group name, or else the current counter without
        /// incrementing it, so it names the same group with the current insert position.
        /// </summary>
        public string CurrentXPropGroupNameReflectedNewInsertPos
        {
            get
            {
                int iGroupNum = m_iXPropGroupNum;
                string strName = this.CurrentXPropGroupName;
                // For DWGLIB_12_!... the second underscore is at index 9, so characters 7 and 8
                // give 12. The check iEnd > 7 requires at least one digit, and any other name
                // falls back to the counter.
                int iEnd = (strName != null && strName.StartsWith("DWGLIB_")) ? strName.IndexOf('_', 7) : -1;
                int iParsed;
                if (iEnd > 7 && int.TryParse(strName.Substring(7, iEnd - 7), out iParsed)) iGroupNum = iParsed;
                // A fresh instance starts with an empty list, so decoding adds just the one
                // encoded entry, which SelectedDrawLibData then picks.
                DrawLibStyleInCad tempData = new DrawLibStyleInCad();
                tempData.SetXPropData(this.CurrentXPropGroupName, tempData);
                tempData.m_dInsertPosX = m_dInsertPosX;
                tempData.m_dInsertPosY = m_dInsertPosY;
                string strTemp = string.Format("DWGLIB_{0}_{1}", iGroupNum, tempData.GetXPropData());
                return XPropNameInfo.ConvertToValidData(strTemp);
            }
        }

		public DrawLibData SelectedDrawLibData
		{
			get
			{
				// If nothing is selected, the getter marks the first entry as selected as a side
				// effect; an empty list gives null.
				foreach (DrawLibData sDrawLibData in m_mpsDrawLibDataMaps)
                {
                    if (sDrawLibData.m_bSelected)
                        return sDrawLibData;
                }
                if (m_mpsDrawLibDataMaps.Count > 0)
                {
                    m_mpsDrawLibDataMaps[0].m_bSelected = true;
                    return m_mpsDrawLibDataMaps[0];
                }
                return null;
			}
		}

		public Point DialogLocation
		{
			get { return m_pntDialogLocation; }
			set { m_pntDialogLocation = value; }
		}

		public DrawLibData_Maps DrawLibDataMaps
		{
			get { return m_mpsDrawLibDataMaps; }
			// Stores a copy, so later changes to the passed list do not reach this object; the
			// getter, by contrast, returns the live list.
			set { m_mpsDrawLibDataMaps = value.Clone(); }
		}

		public double DrawLibScale
		{
			get { return m_dDrawLibScale; }
			set { m_dDrawLibScale = value; }
		}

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

		public void Initialize()
		{
			// Rebuilds the list from a folder scan and keeps only files that still exist. Only
			// index 0 of the scan is marked selected, so if that file is missing, no entry is
			// selected until SelectedDrawLibData picks the first.
			if (m_mpsDrawLibDataMaps == null)
			{
				m_mpsDrawLibDataMaps = new DrawLibData_Maps();
			}
			else
			{
				m_mpsDrawLibDataMaps.Clear();
			}

			ArrayList  arrListGroupName = new ArrayList();
			ArrayList  arrListFileName = new ArrayList();
			GetDrawLibraryList(arrListGroupName, arrListFileName);
            for (int i = 0; i < arrListGroupName.Count; i++)
            {
                if (File.Exists(arrListFileName[i].ToString()))
                {
                    DrawLibData drwLib = new DrawLibData();
                    drwLib.m_strGroupName = arrListGroupName[i].ToString();
                    drwLib.m_bSelected = (i == 0);
                    drwLib.m_strDrawName = Path.GetFileNameWithoutExtension(arrListFileName[i].ToString());
                    drwLib.m_strFilePath = arrListFileName[i].ToString();
                    m_mpsDrawLibDataMaps.Add(drwLib);
                }
            }
		}

		void GetDrawLibraryList(ArrayList groupName, ArrayList fileName)
		{
			// Only the root and its direct subfolders are scanned. Files in a subfolder take that
			// subfolder's name as their group, and files in the root take the root folder's name.
			// Both lists are filled together, so index i in one matches index i in the other, and
			// a file whose check throws is skipped.
			string strRootPath = Application.StartupPath + "\\..\\data\\DefaultData\\DrawLib\\";
			DirectoryInfo diRoot = new DirectoryInfo(strRootPath);
			if (diRoot.Exists)
			{
                DirectoryInfo[] diGroups = diRoot.GetDirectories();
                foreach (DirectoryInfo diGroup in diGroups)
				{
                    FileInfo[] fiDwgFiles = diGroup.GetFiles();
                    foreach (FileInfo fiDwgFile in fiDwgFiles)
					{
						try
						{
                            // Extensions are compared in lowercase, so .DWG and .Dxf also count.
                            string strExtent = fiDwgFile.Extension.ToLower();
							if (!strExtent.Equals(".dwg") && !strExtent.Equals(".dxf"))
								continue;
                            groupName.Add(diGroup.Name);
                            fileName.Add(fiDwgFile.FullName);
						}
						catch
						{ 
						}
					}
				}

                FileInfo[] fiDwgFiles2 = diRoot.GetFiles();
                foreach (FileInfo fiDwgFile2 in fiDwgFiles2)
				{
					try
					{
						string strExtent = fiDwgFile2.Extension.ToLower();
						if (!strExtent.Equals(".dwg") && !strExtent.Equals(".dxf"))
							continue;
						groupName.Add(diRoot.Name);
                        fileName.Add(fiDwgFile2.FullName);
					}
					catch
					{ 
					}
				}
			}
		}

		public DrawLibStyleInCad Clone()
		{
			// MemberwiseClone leaves dataList and the other reference fields shared with the
			// original; only the entry list is copied, item by item.
			DrawLibStyleInCad tempData = (DrawLibStyleInCad)this.MemberwiseClone();
			tempData.m_mpsDrawLibDataMaps = m_mpsDrawLibDataMaps.Clone();
			return tempData;
		}

		public void SetData(DrawLibStyleInCad data)
		{
			// Copies only the list, the scale and the position; modify mode, the names and the
			// dialog location stay as they were.
			m_mpsDrawLibDataMaps = data.m_mpsDrawLibDataMaps.Clone();
			m_dDrawLibScale = data.m_dDrawLibScale;
			m_dInsertPosX = data.m_dInsertPosX;
			m_dInsertPosY = data.m_dInsertPosY;
		}

		public void SaveData(string strID)
		{
			m_bCurrentModifyMode = false; 
			m_strCurrentModifyName = string.Empty;
			m_strCurrentXPropGroupName = strID;
			// An ID already in the cache is never overwritten; its snapshot is loaded instead.
			// Because LoadData turns modify mode on, it is switched off again afterwards.
			if (dataList.Contains(strID))
			{
				LoadData(strID);    
				m_bCurrentModifyMode = false; 
				m_strCurrentModifyName = string.Empty;
				return;
			}
			DrawLibStyleData drwLibStyleData = new DrawLibStyleData();
			drwLibStyleData.drwLibStyle = this.Clone();
			dataList.Add(strID, drwLibStyleData);
		}

		public void LoadData(string strID)
		{
			m_bCurrentModifyMode = true;
			m_strCurrentModifyName = strID;
			m_strCurrentXPropGroupName = strID;
			// An unknown ID is decoded into this object and cached through SaveData. Modify mode
			// is then set again, because SaveData clears it.
			if (!dataList.Contains(strID))
			{
				SetXPropData(strID);
                SaveData(strID);
				m_bCurrentModifyMode = true;
				m_strCurrentModifyName = strID;
				return;
			}
			// SetData clones the list again, so later edits to this object never reach the cached
			// snapshot.
			this.SetData(dataList[strID].drwLibStyle.Clone());

		}

		string GetXPropData()
		{
			ArrayList tempList = new ArrayList();
			tempList.Add(m_dDrawLibScale);
			tempList.Add(this.SelectedDrawLibData.GetXPropData());
			tempList.Add(m_dInsertPosX);
			tempList.Add(m_dInsertPosY);

			string tempstring = string.Empty;
			foreach (object o in tempList)
			{
				tempstring += "!" + o.ToString();
			}
			return tempstring;
		}

		void SetXPropData(string xpropData, DrawLibStyleInCad data)
		{
			string[] tempString = XPropNameInfo.Split(xpropData);
			// Fewer than five parts leaves data unchanged. Parts 1 to 4 are read as scale, entry,
			// X and Y, the same order GetXPropData writes them. The entry goes through Add with
			// bEnforce false, so an entry with the same path and name is not appended twice.
			if (tempString == null || tempString.Length < 5) return;

			data.m_dDrawLibScale = double.Parse(tempString[1]);
			data.m_mpsDrawLibDataMaps.Add(new DrawLibData(tempString[2]), false);
			data.m_dInsertPosX = double.Parse(tempString[3]);
			data.m_dInsertPosY = double.Parse(tempString[4]);
		}

		void SetXPropData(string xpropData)
		{
			SetXPropData(xpropData, this);
		}

        void LoadFromXMLFile()
        {
            MemoryStream  ms=null;
            XmlDocument document = null;
            XmlNodeList xnl = null;

            FileInfo fi = new FileInfo(m_strXMLFileName);
            if (!fi.Exists)
            {
                Initialize();
                return;
            }
            ms = new MemoryStream();
            document = new XmlDocument();
            // A null resolver stops the loader from fetching external resources that the file
            // refers to.
            document.XmlResolver = null;
            document.Load(m_strXMLFileName);
            //ExternalDrawLibraryData
            string XmlDrawLibData = "DrawLibData";
            xnl = document.GetElementsByTagName(XmlDrawLibData);
            if ( xnl.Count != 0 )
            {
                // The loaded document is written to memory and read back through XmlSerializer as
                // a DrawLibData_Maps.
                document.Save(ms);
                ms.Seek(0,SeekOrigin.Begin);
                XmlSerializer sSerializer=new XmlSerializer(typeof(DrawLibData_Maps));
                m_mpsDrawLibDataMaps = (DrawLibData_Maps)sSerializer.Deserialize(ms);
            }
            else
            {
                Initialize();
            }

            // Entries whose files no longer exist are dropped, whether they came from the XML or
            // from the scan.
            m_mpsDrawLibDataMaps.Invalidates();
            ms.Close();
        }

        public void SaveToXMLFile()
        {
            //Save For Directory
            DirectoryInfo di = new FileInfo(m_strXMLFileName).Directory;
            if (!di.Exists) di.Create();

            //Save For ExternalDrawLibraryData
            MemoryStream ms = new MemoryStream();
            XmlSerializer sSSerializer = new XmlSerializer(typeof(DrawLibData_Maps));
            sSSerializer.Serialize(ms, m_mpsDrawLibDataMaps);
            ms.Seek(0, SeekOrigin.Begin);
            //Save For Data
            FileStream fileStream = new FileStream(m_strXMLFileName, FileMode.Create);
            ms.WriteTo(fileStream);
            fileStream.Close();
            ms.Close();
        }
    }

	public class DrawLibData_Maps : ArrayList
	{
		public new DrawLibData this[int idx]
		{
			get
			{
				// Reads outside the range return null and writes outside it are ignored, instead
				// of throwing.
				if (idx < 0 || idx >= this.Count)
					return null;
				return (DrawLibData)(base[idx]);
			}
			set
			{
				if (idx < 0 || idx >= this.Count)
					return;
                base[idx] = value;
			}
		}


		public DrawLibData_Maps Clone()
		{
			DrawLibData_Maps nResult = new DrawLibData_Maps();
			for (int i = 0; i < this.Count; i++)
			{
				// Each DrawLibData is copied memberwise; its fields are strings and a bool, so
				// each copy is independent of the original.
				nResult.Add(this[i].Clone());
			}
			return nResult;
		}

		public void Add(DrawLibData value)
		{
			base.Add(value);
		}

		/// <summary>
		/// With bEnforce true, the value is always appended. Otherwise a selected value first
		/// clears every selection. An item with the same full path and drawing name, compared
		/// case-insensitively, is then not appended again; it becomes selected instead if the value
		/// was.
		/// </summary>
		public void Add(DrawLibData value, bool bEnforce)
		{
			if (!bEnforce)
			{
				if (value.m_bSelected)
				{
					for (int n=0; n<this.Count; n++)
					{
						this[n].m_bSelected = false;
					}
				}

				FileInfo fileInfo = new FileInfo(value.m_strFilePath);
				string strValue = value.m_strDrawName.ToUpper();
				string strValuePath = fileInfo.FullName.ToUpper();

				for (int i=0; i<this.Count; i++)
				{
					fileInfo = new FileInfo(this[i].m_strFilePath);
					string strItem = this[i].m_strDrawName.ToUpper();
					string strItemPath = fileInfo.FullName.ToUpper();
					if (strItemPath == strValuePath && strItem == strValue)
					{
						if (value.m_bSelected)
						{
							this[i].m_bSelected = true;
						}
						return;
					}
				}
			}
			Add(value);
		}

		public bool Contains(string filePath)
		{
            // The argument is uppercased as given but not resolved, so it matches only when it is
            // already a full path; items with an empty path are skipped.
            string strItemPath = filePath.ToUpper();
			for (int i=0; i<this.Count; i++)
			{
				if (this[i].m_strFilePath.Length != 0)
				{
					FileInfo fileInfo = new FileInfo(this[i].m_strFilePath);
					
					string __strItemPath = fileInfo.FullName.ToUpper();
					if (__strItemPath == strItemPath)
					{
						return true;
					}
				}
			}
			return false;
		}

		public void Invalidates()
		{
			// Walking backwards keeps RemoveAt from shifting items that have not been checked yet.
			for (int i = this.Count - 1; i >= 0; --i)
			{
				bool bExist = File.Exists(this[i].m_strFilePath);
				if (!bExist)
				{
					this.RemoveAt(i);
				}
			}
		}

		public string GetXPropData()
		{
			string tempString = string.Empty;
			for (int i = 0; i < this.Count; i++)
			{
				DrawLibData item = this[i];
				tempString += item.GetXPropData();
				if (i < this.Count - 1)
				{
					tempString += "$";
				}
			}
			return tempString;
		}

		public void SetXPropData(string xpropData)
		{
			char[] arraySeparator = {'$'};
			// An empty string splits into one part, which gives a single entry with empty fields.
			string[] strValues = xpropData.Split(arraySeparator);
			if (strValues == null || strValues.Length < 1) return;

			this.Clear();

			for (int i=0; i<strValues.Length; i++)
			{
				DrawLibData tempData = new DrawLibData();
				tempData.SetXPropData(strValues[i]);
				this.Add(tempData);
			}
		}

	}

	public class DrawLibData
	{
		public string m_strGroupName;
		public bool m_bSelected;
		public string m_strDrawName;
		public string m_strFilePath;


		public DrawLibData()
		{
			m_strGroupName = string.Empty;
			m_bSelected = false;
			m_strDrawName = string.Empty;
			m_strFilePath = string.Empty;
		}

		public DrawLibData(string xpropName)
		{
			SetXPropData(xpropName);
		}

		public DrawLibData(string strGroupName, bool bSelected, string strDrawName, string strFilePath)
		{
			m_strGroupName = strGroupName;
			m_bSelected = bSelected;
			m_strDrawName = strDrawName;
			m_strFilePath = strFilePath;
		}

		public DrawLibData Clone()
		{
			return (DrawLibData)this.MemberwiseClone();
		}

		public string GetXPropData()
		{
			ArrayList arrValueList = new ArrayList();
			arrValueList.Add(m_strGroupName);
			// A bool is written as True or False, which bool.Parse reads back, giving for example
			// G|True|D|P.
			arrValueList.Add(m_bSelected);
			arrValueList.Add(m_strDrawName);
			arrValueList.Add(m_strFilePath);

			string strResult = string.Empty;
			for (int i = 0; i < arrValueList.Count; i++)
			{
				strResult += arrValueList[i].ToString();
				if (i < arrValueList.Count - 1)
				{
					strResult += "|";
				}
			}
			return strResult;
		}

		public void SetXPropData(string xpropData)
		{
			char[] arraySeparator = {'|'};
			string[] strValues = xpropData.Split(arraySeparator);
			// With fewer than three parts nothing is set, so an instance built by the string
			// constructor keeps null strings and false. The fourth part, the path, is optional.
			if (strValues == null || strValues.Length < 3) return;

			m_strGroupName = strValues[0];
			m_bSelected = bool.Parse(strValues[1]);
			m_strDrawName = strValues[2];
			m_strFilePath = strValues.Length > 3 ? strValues[3] : string.Empty;
		}
	}

	public class T_DrawLibStyleData_List : DictionaryBase
	{
		public DrawLibStyleData this[string key]
		{
			get
			{
				// A missing key yields null rather than an exception.
				return ((DrawLibStyleData) (Dictionary[key]));
			}
			set
			{
				Dictionary[key] = value;
			}
		}

		/// <summary>
		/// Adding a key that already exists replaces its value.
		/// </summary>
		public void Add(string key, DrawLibStyleData value)
		{
			if (Dictionary.Contains(key))
			{
				Dictionary.Remove(key);
			}

			Dictionary.Add(key, value);
		}

		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}

		public bool Contains(string key)
		{
			return (Dictionary.Contains(key));
		}
	}

    public class DrawLibStyleData
    {
        /// <summary>
        /// One cached snapshot, stored by SaveData and restored by LoadData.
        /// </summary>
        public DrawLibStyleInCad drwLibStyle;
    }
}
