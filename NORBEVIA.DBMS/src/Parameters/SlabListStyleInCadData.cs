using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using NORBEVIA.Resource;
using System.Xml;

namespace DBMS.AppDB.DataClass.Parameters
{
    #region SlabListStyleInCad
    /// <summary>
    /// 슬라브리스트 그리기를 위한 데이터.
    /// </summary>
    public class SlabListStyleInCad : ICadDrawingStyle, CADDrawingData
    {
        #region Fields
        // 데이터 성성시 자동으로 그룹명을 설정하는 코드를 위해 유니크한값해 추가.
        int m_iXPropGroupNum;
        // 기형을 저장할지 말지 저장할때 현재 수정중인데이터명
        bool m_bCurrentModifyMode;
        string m_strCurrentModifyName;
        string m_strCurrentXPropGroupName;// ID가 무엇인지.
        int m_iDrawType;            //0 단면, 1, 리스트
        // 리스트
        SlabListData_Maps m_mpsSlabListDataMaps;//CAD문서에 저장하므로 이 데이터는 D.B에서 관리하지않는다.
        /// <summary>
        /// This is filled by LoadData and read back by RestoreSlabListDataMaps.
        /// </summary>
        SlabListData_Maps m_mpsOriginalSlabListDataMaps;//리스트취소 버튼을 누르면 원상복귀 하도록 슬라브리스트데이터의 현재것을 저장하는 변수.
        string m_strSlabListHeading;
        double m_dSlabListScale;
        double m_dInsertPosX;
        double m_dInsertPosY;

        // 단면
        // Slab단면의 드로잉 파일 경로명을 저장한다.
        SlabSectData_Maps m_mpsSlabSectDataMaps;// 슬랩단면 데이터
        double m_dSlabSectScale;

        /// <summary>
        /// These are style entries keyed by group name. A Clone shares this same dictionary with
        /// the original.
        /// </summary>
        T_SlabStyleData_List dataList = new T_SlabStyleData_List();
        Point m_pntDialogLocation = Point.Empty;
        // 저장경로
        private string m_strXMLFileName = Application.StartupPath + @"\..\data\DefaultData\SlabListStyles.xml";
        private string m_strXMLFileName2 = Application.StartupPath + @"\..\data\DefaultData\SlabSectStyles.xml";
        #endregion Fields

        #region Constructors
        /// <summary>
        /// 기본적인 값들을 초기화 합니다.
        /// 나머지 생성자에서는 기본적으로 이 생성자를 먼저 호출 합니다.
        /// </summary>
        public SlabListStyleInCad()
        {
            m_iDrawType = 0;

            m_mpsSlabListDataMaps = new SlabListData_Maps();
            m_mpsSlabSectDataMaps = new SlabSectData_Maps();

            m_strSlabListHeading = TC._K("SLAB_REBARLISTTABLE");
            m_dSlabListScale = 100.0;

            m_dSlabSectScale = 20.0;
            m_dInsertPosX = 0;
            m_dInsertPosY = 0;

            // The serial starts at a random value below 100000 so that separate instances are
            // unlikely to hand out the same group names. After that it only ever goes up by one.
            m_iXPropGroupNum = new Random().Next(100000);
        }
        /// <summary>
        /// 기본적인 값들을 초기화 합니다.
        /// </summary>
        /// <param name="bInitDB">
        /// true : 슬라브 관련 세팅파일에서 값을 읽어 들여 초기화 합니다.
        /// false : 기본에 생성자의 경우와 같이 디폴트값으로 초기화 합니다.
        /// </param>
        public SlabListStyleInCad(bool bInitDB) : this()
        {
            if (bInitDB)
            {
                LoadFromXMLFile();
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// "SECT", "LIST", "OPEN"
        /// </summary>
        public string DrawTypeName
        {
            get
            {
                // Any value other than 0 or 1 is reported as "OPEN".
                if (this.m_iDrawType == 0) return "SECT";
                if (this.m_iDrawType == 1) return "LIST";
                return "OPEN";
            }
        }


        /// <summary>
        /// 다음 xprop에 저장될 xprop 타입명.
        /// </summary>
        public string NextXPropGroupName
        {
            // 단면,테이블 + 유니크한 시리얼번호 + 각각 옵션+선택된 슬라브 단면명
            get
            {
                // Every read of this property bumps the serial, so two reads give two different
                // names. For example, serial 35 in section mode gives
                // "SLAB_SECT_36_!0!20!True|D1|D1.dwg!0!0".
                m_iXPropGroupNum += 1;
                return String.Format("SLAB_{0}_{1}_{2}", DrawTypeName, m_iXPropGroupNum, GetXPropData());
            }
        }
        public string CurrentXPropGroupName
        {
            get { return m_strCurrentXPropGroupName; }
        }
        /// <summary>
        /// 기형등에서 Load후 데이터를 수정하고 저장하려고 할때 현재의 xprop이 수정되는건지, 신규로 디비에 저장하는건지 판별하기 위해서 필요.
        /// </summary>
        public bool CurrentModifyMode
        {
            get { return m_bCurrentModifyMode; }
            set
            {
                m_bCurrentModifyMode = value;
                // Leaving modify mode also forgets which group was being edited.
                if (!m_bCurrentModifyMode) m_strCurrentModifyName = string.Empty;
            }
        }
        public string CurrentModifyName
        {
            get { return m_strCurrentModifyName; }
            set { m_strCurrentModifyName = value; }
        }
        public string CurrentXPropGroupNameReflectedNewInsertPos
        {
            get
            {
                string strReturn;
                SlabListStyleInCad temp = new SlabListStyleInCad();
                // temp comes from the parameterless constructor, so its section map starts empty
                // and holds only the section parsed from the current group name. Its list map
                // starts empty as well.
                SetXPropData(this.CurrentXPropGroupName, temp);
                temp.m_dInsertPosX = this.m_dInsertPosX;// 새로움 InstertPos만 덮어씌운다.
                temp.m_dInsertPosY = this.m_dInsertPosY;
                // This reuses the current name's serial without incrementing it, so the rebuilt name
                // keeps its number and only the insert position changes.
                strReturn = String.Format("SLAB_{0}_{1}_{2}", DrawTypeName
                    , XPropNameInfo.Split(this.CurrentXPropGroupName)[0].Split('_')[2], temp.GetXPropData());
                strReturn = XPropNameInfo.ConvertToValidData(strReturn);
                return strReturn;
            }
        }
        #endregion Properties
        public SlabSectData SelectedSlabSectData
        {
            get
            {
                // This getter is not read-only. If nothing is marked, it marks the first section
                // and returns it. It returns null only when the map is empty.
                foreach (SlabSectData data in m_mpsSlabSectDataMaps)
                {
                    if (data.m_bSelected)
                    {
                        return data;
                    }
                }
                if (m_mpsSlabSectDataMaps.Count > 0)
                {
                    m_mpsSlabSectDataMaps[0].m_bSelected = true;
                    return m_mpsSlabSectDataMaps[0];
                }
                else
                {
                    return null;
                }
            }
        }
        #region ICadDrawingStyle 멤버
        /// <summary>
        /// 다이얼로그 위치 기억.
        /// </summary>
        public Point DialogLocation
        {
            get
            {
                return m_pntDialogLocation;
            }
            set
            {
                m_pntDialogLocation = value;
            }
        }
        /// <summary>
        /// 단면그리기인지, 리스트 그리기인지 알려주는 값.
        /// 0:단면, 1:리스트, 2:개구부 보강 값을 갖는다.
        /// </summary>
        public int DrawType
        {
            get { return m_iDrawType; }
            set { m_iDrawType = value; }
        }
        /// <summary>
        /// 리스트 그리기 옵션.
        /// 슬라브 리스트 항목(Slab No, Slab Th..등등) 들을 가지고 있는 슬라브 리스트 데이터의 컬렉션.
        /// </summary>
        public SlabListData_Maps SlabListDataMaps
        {
            get { return m_mpsSlabListDataMaps; }
            // The setter stores a copy, so later edits to the caller's map do not reach this
            // instance. The getter returns the live map.
            set { m_mpsSlabListDataMaps = value.Clone(); }
        }
        /// <summary>
        /// 리스트 그리기 옵션.
        /// 슬라브 리스트 옴셋(좌측 상단 Rebar List 캡션부분.
        /// </summary>
        public string SlabListHeading
        {
            get { return m_strSlabListHeading; }
            set { m_strSlabListHeading = value; }
        }
        /// <summary>
        /// 리스트 그리기 옵션.
        /// 슬라브 리스트 스케일.
        /// </summary>
        public double SlabListScale
        {
            get { return m_dSlabListScale; }
            set { m_dSlabListScale = value; }
        }
        /// <summary>
        /// 리스트 그리기 옵션.
        /// 슬라브 리스트 아이템 삽임 좌표.
        /// </summary>
        public double InsertPosX
        {
            get { return m_dInsertPosX; }
            set { m_dInsertPosX = value; }
        }
        /// <summary>
        /// 리스트 그리기 옵션.
        /// 슬라브 단면 아이템 삽임 좌표.
        /// </summary>
        public double InsertPosY
        {
            get { return m_dInsertPosY; }
            set { m_dInsertPosY = value; }
        }
        /// <summary>
        /// 단면 그리기 옵션.
        /// 슬라브 단면 선택항목
        /// 평상시는 인스턴스 멤버로써 단면위치 기억등에 사용함.
        /// </summary>
        public SlabSectData_Maps SlabSectDataMaps
        {
            get { return m_mpsSlabSectDataMaps; }
            // The setter stores a copy, while the getter returns the live map.
            set { m_mpsSlabSectDataMaps = value.Clone(); }
        }
        /// <summary>
        /// 단면 그리기 옵션.
        /// 슬라브 단면 스케일.(기본항목은 1/20이므로 20.0)
        /// </summary>
        public double SlabSectScale
        {
            get { return m_dSlabSectScale; }
            set { m_dSlabSectScale = value; }
        }

        // 개구부 보강 철근 상세 (DrawType 2): the settings of the slab-opening dialog.
        /// <summary>개구부 옵션. 원형(지름 D)이면 true, 사각형(B x B)이면 false.</summary>
        public bool OpeningIsCircle { get; set; }
        /// <summary>개구부 옵션. 사각형의 폭 B 또는 원형의 지름 D (mm).</summary>
        public double OpeningSize { get; set; } = 600;
        /// <summary>개구부 옵션. 회전각 (도).</summary>
        public double OpeningRotAngle { get; set; }
        /// <summary>개구부 옵션. 개구부에 X 선(대각선)을 그린다.</summary>
        public bool OpeningDrawXLine { get; set; } = true;
        /// <summary>보강 철근: 한 쪽의 길이방향, 횡방향, 경사 철근 개수와 철근 규격.</summary>
        public int OpeningLongiBarNum { get; set; } = 2;
        public int OpeningTransBarNum { get; set; } = 2;
        public int OpeningInclineBarNum { get; set; } = 1;
        public string OpeningLongiBarDia { get; set; }
        public string OpeningTransBarDia { get; set; }
        public string OpeningInclineBarDia { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="type">0:리스트 초기화, 1: 단면 초기화</param>
        public void Initialize(int type)
        {
            // These numbers are the opposite of DrawType: here 0 resets the list and 1 resets the
            // sections, while DrawType uses 0 for section and 1 for list.
            if (type == 0)
            {
                if (m_mpsSlabListDataMaps == null)
                {
                    m_mpsSlabListDataMaps = new SlabListData_Maps();
                }
                else
                {
                    m_mpsSlabListDataMaps.Clear();
                }
                // The three arrays and the loop bound of 10 must stay the same length.
                string[] slabName = { "S1", "S2", "S3", "S4", "S5", "S6", "FS1", "FS2", "DS1", "DS2" };
                string[] slabThick = { "120", "150", "180", "200", "250", "300", "400", "500", "105+75", "75+75" };
                string[] slabNote = { "", "", "", "", "", "", "", "", "ALN", "ALN" };
                for (int i = 0; i < 10; i++)
                {
                    SlabListData sd = new SlabListData();
                    sd.slabName = slabName[i];
                    sd.slabThick = slabThick[i];
                    sd.topNote = slabNote[i];
                    sd.botNote = slabNote[i];
                    m_mpsSlabListDataMaps.Add(sd);
                }
            }
            else if (type == 1)
            {
                if (m_mpsSlabSectDataMaps == null)
                {
                    m_mpsSlabSectDataMaps = new SlabSectData_Maps();
                }
                else
                {
                    m_mpsSlabSectDataMaps.Clear();
                }
                //Initialize : 단면들의 dwg 파일을 읽어서 반복문으로 SectSlabData 인스턴스 생성해서 SlabSectData_Maps 에 Add 함수로 담는다.
                // 상대경로 : /data/DefaultData/DeckSlab/
                List<string> fileNames = new List<string>();
                GetDeckSlabFileList(fileNames);
                for (int i = 0; i < fileNames.Count; i++)
                {
                    if (System.IO.File.Exists(fileNames[i]))
                    {
                        SlabSectData d = new SlabSectData();
                        // Selection follows the file index, not the added count. If the first file
                        // is missing, no entry is marked, and SelectedSlabSectData later picks the
                        // first one that was added.
                        d.m_bSelected = i == 0 ? true : false;
                        d.m_strDrawName = Path.GetFileNameWithoutExtension(fileNames[i]);
                        d.m_strFilePath = fileNames[i];
                        m_mpsSlabSectDataMaps.Add(d);
                    }
                }
            }
        }

        private void GetDeckSlabFileList(List<string> fileNames)
        {
            string innerPath = Application.StartupPath + @"\..\data\DefaultData\DeckSlab\";
            DirectoryInfo dirSlabs = new DirectoryInfo(innerPath);
            if (dirSlabs.Exists)
            {
                FileInfo[] files = dirSlabs.GetFiles();
                foreach (FileInfo file in files)
                {
                    // An error on one file entry is swallowed so that the rest of the directory is
                    // still listed.
                    try
                    {
                        string strExt = file.Extension.ToLower();
                        // The extension is compared in lower case, so ".DWG" and ".Dxf" are
                        // accepted too. Any other file is skipped.
                        if (!(strExt == ".dwg" || strExt == ".dxf")) continue;
                        fileNames.Add(file.FullName);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// 정보복사.
        /// </summary>
        /// <returns>현재 데이터와 복사된 데이터</returns>
        public SlabListStyleInCad Clone()
        {
            // MemberwiseClone leaves dataList, m_mpsOriginalSlabListDataMaps and the name fields
            // shared with the copy; only the list map and the section map get new copies below.
            SlabListStyleInCad ssic = (SlabListStyleInCad)(this.MemberwiseClone());
            ssic.m_mpsSlabListDataMaps = m_mpsSlabListDataMaps.Clone();
            ssic.m_mpsSlabSectDataMaps = m_mpsSlabSectDataMaps.Clone();

            return ssic;
        }
        /// <summary>
        /// 그룹명으로 그리기 그릴 데이터 타이 설정.
        /// </summary>
        /// <param name="xpropName">그리기 데이터의 그룹명</param>
        public int GetDrawType(string xpropName)
        {
            // The first match wins, so a name that contains both words gives 0. Any name with
            // neither word gives 2, which DrawTypeName reports as "OPEN".
            if (xpropName.IndexOf("SECT") >= 0) return 0;
            if (xpropName.IndexOf("LIST") >= 0) return 1;
            return 2;
        }
        /// <summary>
        /// 현재 인스턴의 각 멤버 변수값들을 인수로 넘어온 데이터는의 값으로 대입.
        /// </summary>
        /// <param name="data">데이터 복사원본.</param>
        public void SetData(SlabListStyleInCad data)
        {
            // 그리기 종류도 이쪽을 따라가도록.(인스턴스에 관한건 현재를 따라가도록)
            m_iDrawType = data.m_iDrawType;
            // Only the settings of the source's draw type are copied. This instance keeps the
            // settings of the other type. The insert position is always copied.
            if (data.m_iDrawType == 0)//단면
            {
                m_mpsSlabSectDataMaps = data.m_mpsSlabSectDataMaps.Clone();
                m_dSlabSectScale = data.m_dSlabSectScale;
            }
            else if (data.m_iDrawType == 1)//리스트
            {
                m_mpsSlabListDataMaps = data.m_mpsSlabListDataMaps.Clone();
                m_strSlabListHeading = data.m_strSlabListHeading;
                m_dSlabListScale = data.m_dSlabListScale;
            }
            m_dInsertPosX = data.m_dInsertPosX;
            m_dInsertPosY = data.m_dInsertPosY;
        }

        /// <summary>
        /// 현재의 인스턴스의 값들을 기본적으로 인수로 넘어온 이름으로 저장.(외부에서 이름을 자동으로 생성후 호출할때)
        /// </summary>
        /// <param name="strID">
        /// 그리기 종류와 상수 값이 담긴 그룹명(예시 : SLAB_SECT_35)
        /// </param>
        public void SaveData(string strID)
        {
            // 그룹명과 데이터:(폼내용)을 연동시킨다.
            SaveData(strID, this);
        }

        /// <summary>
        /// 인수로 넘어온 값을 인수로 넘어온 이름으로 저장.(외부에서 지정해줄때)
        /// </summary>
        /// <param name="strID">
        /// 그리기 종류와 상수 값이 담긴 그룹명(예시 : SLAB_SECT_35)
        /// </param>
        /// <param name="list">저장할 값</param>
        public void SaveData(string strID, SlabListStyleInCad list)
        {
            // An ID that is already stored is not overwritten. Its stored values are loaded into
            // this instance instead, and LoadData's modify mode is undone afterwards.
            m_bCurrentModifyMode = false;
            m_strCurrentModifyName = string.Empty;

            m_strCurrentXPropGroupName = strID;
            if (dataList.Contains(strID))
            {
                LoadData(strID);
                m_bCurrentModifyMode = false;
                m_strCurrentModifyName = string.Empty;
                return;
            }
            SlabStyleData d = new SlabStyleData();
            // A clone is stored so that later edits to list do not change the stored entry.
            d.slabStyle = list.Clone();
            dataList.Add(strID, d);
        }

        /// <summary>
        /// 인수에 넘어온 그룹명에 맞는 데이터를 가져온다.
        /// </summary>
        /// <param name="strID">
        /// 그리기 종류와 상수 값이 담긴 그룹명(예시 : SLAB_SECT_35)
        /// </param>
        public void LoadData(string strID)
        {
            m_bCurrentModifyMode = true;
            m_strCurrentModifyName = strID;

            m_strCurrentXPropGroupName = strID;
            // 원본을 복사해 놓는다.
            // 다른 다이얼로그에서 '모두적용' 버튼을 누른뒤 이 다이얼로그에서 '취소'했을때 원본으로 돌아가도록..
            m_mpsOriginalSlabListDataMaps = m_mpsSlabListDataMaps.Clone();
            m_iDrawType = GetDrawType(strID);
            // An unknown group name is decoded into this instance and then stored under that name.
            // SaveData clears modify mode, so the next two lines set it again.
            if (!dataList.Contains(strID))
            {
                SetXPropData(strID);
                SaveData(strID);
                m_bCurrentModifyMode = true;
                m_strCurrentModifyName = strID;
                return;
            }
            // The stored entry is cloned first so that SetData cannot alias it.
            SetData(dataList[strID].slabStyle.Clone());
        }
        /// <summary>
        /// 인수로 넘겨받은 인스턴스의 값과 그것을 포함한 그룹명을 새로고침 한다.
        /// </summary>
        /// <param name="list">데미터 원본 인스턴수</param>
        /// <returns>그룹명</returns>
        public string GetXPropGroupName(SlabListStyleInCad list)
        {
            // 단면, 리스트 + 유니크한 시리얼번호 + 각각 옵션 + 선택된 슬라브 단면명
            return String.Format("SLAB_{0}_{1}_{2}", DrawTypeName, ++m_iXPropGroupNum, list.GetXPropData());
        }

        /// <summary>
        /// 현재 값들을 xprop 에 기록하기 위해 이 인스턴스에 저장되있는 값들조합으로 캐드에서 해석할 문자열만들기.
        /// </summary>
        /// <returns>캐드가 해석할 문자열</returns>
        private string GetXPropData()
        {
            ArrayList value = new ArrayList();
            value.Add(this.m_iDrawType);
            if (this.m_iDrawType == 0)//단면
            {
                value.Add(this.m_dSlabSectScale);
                // Section mode needs at least one section in the map, because SelectedSlabSectData
                // returns null when it is empty.
                value.Add(this.SelectedSlabSectData.GetXPropData());
            }
            else if (this.m_iDrawType == 1)
            {
                value.Add(this.m_strSlabListHeading);
                value.Add(this.m_dSlabListScale);
                value.Add(m_mpsSlabListDataMaps.GetXPropData());
            }
            value.Add(this.m_dInsertPosX);
            value.Add(this.m_dInsertPosY);

            string strReturn = string.Empty;
            foreach (object o in value)
            {
                // Each value is prefixed with "!", so the result always starts with "!". Top
                // level: "!", rows: "$", row fields: "|". A heading, name, note or path that
                // contains one of these characters shifts the fields when read back.
                strReturn += "!" + o.ToString();
            }
            return strReturn;
        }
        /// <summary>
        /// 캐드에서 넘겨받는 문자열을 분해해서 넘어온 인수로 넘어온 인스턴스에 대입함.
        /// </summary>
        /// <param name="xpropData">캐드에서 넘겨 받는 문자열</param>
        /// <param name="data">값을 대입할 인스턴스</param>
        private void SetXPropData(string xpropData, SlabListStyleInCad data)
        {
            // 단면, 리스트 + 유니크한 시리얼번호 + 각각 옵션 + 선택된 슬라브 단면명
            string[] strValues = XPropNameInfo.Split(xpropData);
            // The fields are read by position, in the order GetXPropData writes them. With fewer
            // than 6 pieces, data is left unchanged.
            if (strValues == null || strValues.Length < 6) return;

            data.m_iDrawType = int.Parse(strValues[1]);
            if (data.m_iDrawType == 0)
            {
                data.m_dSlabSectScale = double.Parse(strValues[2]);
                // bEnforce false keeps the same path and name from being added twice. It only
                // carries the selected flag over to an entry that already exists.
                data.m_mpsSlabSectDataMaps.Add(new SlabSectData(strValues[3]), false);
                data.m_dInsertPosX = double.Parse(strValues[4]);
                data.m_dInsertPosY = double.Parse(strValues[5]);
            }
            else if (data.m_iDrawType == 1)
            {
                data.m_strSlabListHeading = strValues[2];
                data.m_dSlabListScale = double.Parse(strValues[3]);
                data.m_mpsSlabListDataMaps.SetXPropData(strValues[4]);
                data.m_dInsertPosX = double.Parse(strValues[5]);
                data.m_dInsertPosY = double.Parse(strValues[6]);
            }
        }

        /// <summary>
        /// 캐드에서 넘겨받는 문자열을 분해해서 넘어온 인수로 넘어온 인스턴스에 대입함.
        /// </summary>
        /// <param name="xpropData">캐드에서 넘겨 받는 문자열</param>
        private void SetXPropData(string xpropData)
        {
            SetXPropData(xpropData, this);
        }

        public void RestoreSlabListDataMaps(bool bRestore)
        {
            if (bRestore)
            {
                m_mpsSlabListDataMaps = m_mpsOriginalSlabListDataMaps.Clone();
            }
        }

        // 저장경로에 XML파일로부터 정보를 로드해온다.
        private void LoadFromXMLFile()
        {
            LoadSlabListDataFromXMLFile();
            LoadSlabSectDataFromXMLFile();
        }
        private void LoadSlabListDataFromXMLFile()
        {
            FileInfo fi = new FileInfo(m_strXMLFileName);
            if (!fi.Exists)
            {
                Initialize(0);
                return;
            }
            MemoryStream GSTM = new MemoryStream();
            XmlDocument xmldoc = new XmlDocument();
            // With a null resolver, external resources referenced by the file are not fetched
            // while loading.
            xmldoc.XmlResolver = null;
            xmldoc.Load(m_strXMLFileName);
            string strSearch = "SlabListData";

            XmlNodeList XMLNodeList = xmldoc.GetElementsByTagName(strSearch);
            // The tag check only decides whether to fall back to the defaults. When the tag is
            // present, the whole document is deserialized as one map.
            if (XMLNodeList.Count != 0)
            {
                xmldoc.Save(GSTM);
                GSTM.Seek(0, SeekOrigin.Begin);
                XmlSerializer xmlDeserialize = new XmlSerializer(typeof(SlabListData_Maps));
                m_mpsSlabListDataMaps = (SlabListData_Maps)xmlDeserialize.Deserialize(GSTM);
            }
            else
            {
                Initialize(0);
            }
            GSTM.Close();
        }
        private void LoadSlabSectDataFromXMLFile()
        {
            FileInfo fi = new FileInfo(m_strXMLFileName2);
            if (!fi.Exists)
            {
                Initialize(1);
                return;
            }
            MemoryStream GSTM = new MemoryStream();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(m_strXMLFileName2);
            string strSearch = "SlabSectData";

            XmlNodeList XMLNodeList = xmldoc.GetElementsByTagName(strSearch);
            if (XMLNodeList.Count != 0)
            {
                xmldoc.Save(GSTM);
                GSTM.Seek(0, SeekOrigin.Begin);
                XmlSerializer xmlDeserialize = new XmlSerializer(typeof(SlabSectData_Maps));
                m_mpsSlabSectDataMaps = (SlabSectData_Maps)xmlDeserialize.Deserialize(GSTM);
            }
            else
            {
                Initialize(1);
            }
            // Entries whose drawing files no longer exist are dropped. This applies to both the
            // loaded entries and the defaults.
            m_mpsSlabSectDataMaps.Invalidates();
            GSTM.Close();
        }
        // 지정경로에 XML파일로부터 정보를 지정파일에 저장한다.
        public void SaveToXMLFile()
        {
            SaveSlabListDataToXMLFile();
            SaveSlabSectDataToXMLFile();
        }
        private void SaveSlabListDataToXMLFile()
        {
            DirectoryInfo dir = new FileInfo(m_strXMLFileName).Directory;
            if (!dir.Exists)
            {
                dir.Create();
            }
            MemoryStream GSTM = new MemoryStream();
            XmlSerializer xmlSerialize = new XmlSerializer(typeof(SlabListData_Maps));
            xmlSerialize.Serialize(GSTM, m_mpsSlabListDataMaps);

            GSTM.Seek(0, SeekOrigin.Begin);
            // IsReadOnly 속성 체크
            FileInfo fiNewFile = new FileInfo(m_strXMLFileName);
            // 파일이 존재하면 
            if (fiNewFile.Exists)
            {
                // 속성을 읽기전용 속성을 변경
                fiNewFile.IsReadOnly = false;
            }
            // 파일 명을 할당하여 파일 객체 생성
            FileStream fsOutput = new FileStream(m_strXMLFileName, FileMode.Create);
            GSTM.WriteTo(fsOutput);

            // 파일 닫기
            fsOutput.Close();
            GSTM.Close();
        }
        private void SaveSlabSectDataToXMLFile()
        {
            DirectoryInfo dir = new FileInfo(m_strXMLFileName2).Directory;
            if (!dir.Exists)
            {
                dir.Create();
            }
            MemoryStream GSTM = new MemoryStream();
            XmlSerializer xmlSerialize = new XmlSerializer(typeof(SlabSectData_Maps));
            xmlSerialize.Serialize(GSTM, m_mpsSlabSectDataMaps);

            GSTM.Seek(0, SeekOrigin.Begin);
            // IsReadOnly 속성 체크
            FileInfo fiNewFile = new FileInfo(m_strXMLFileName2);
            // 파일이 존재하면 
            if (fiNewFile.Exists)
            {
                // 속성을 읽기전용 속성을 변경
                fiNewFile.IsReadOnly = false;
            }
            // 파일 명을 할당하여 파일 객체 생성
            FileStream fsOutput = new FileStream(m_strXMLFileName2, FileMode.Create);
            GSTM.WriteTo(fsOutput);

            // 파일 닫기
            fsOutput.Close();
            GSTM.Close();
        }
        #endregion Methods
    }

    #region SlabListData_Maps
    /// <summary>
    /// Out-of-range indexes give null on read and are ignored on write, instead of throwing.
    /// </summary>
    public class SlabListData_Maps : ArrayList
    {
        public new SlabListData this[int idx]
        {
            get
            {
                if (idx < 0 || idx >= this.Count)
                    return null;
                return (SlabListData)base[idx];
            }
            set
            {
                if (idx < 0 || idx >= this.Count)
                    return;
                base[idx] = value;
            }
        }
        public void Add(SlabListData value)
        {
            base.Add(value);
        }
        public void Remove(string key)
        {
            for (int i = 0; i < Count; i++)
            {
                if (((SlabListData)base[i]).slabName == key)
                {
                    base.RemoveAt(i);
                    // Step back so that the element that shifted into slot i is checked too. Every
                    // row with the name is removed, not just the first.
                    i--;
                }
            }
        }
        public SlabListData_Maps Clone()
        {
            SlabListData_Maps rebarlistdata_maps = new SlabListData_Maps();
            for (int i = 0; i < Count; i++)
            {
                rebarlistdata_maps.Add(this[i].Clone());
            }
            return rebarlistdata_maps;
        }
        // 캐드xprop에 저장시 짧은 길이의 문자열로 저장하기 위하여  이데이터를 팩킹하여 문자열화 한다.
        public string GetXPropData()
        {
            //슬라브 리스트 원소 + $ + 슬라브 리스트 원소 + .....
            string strReturn = string.Empty;
            for (int i = 0; i < Count; i++)
            {
                SlabListData data = this[i];
                strReturn += data.GetXPropData();
                // No "$" is written after the last row. For example, two rows give "row1$row2".
                if (i < Count - 1) strReturn += "$";
            }
            return strReturn;
        }
        public void SetXPropData(string xpropData)
        {
            char[] splitter = { '$' };
            string[] strValues = xpropData.Split(splitter);
            if (strValues == null || strValues.Length < 1) return;
            // The map is cleared before the rows are rebuilt, so it ends up holding only the
            // parsed rows.
            this.Clear();

            foreach (string value in strValues)
            {
                SlabListData data = new SlabListData();
                data.SetXPropData(value);
                Add(data);
            }
        }
    }
    public class SlabListData
    {
        public string slabName;
        public string slabThick;
        public string topShortBar;
        public string botShortBar;
        public string topLongBar;
        public string botLongBar;
        public string topNote;
        public string botNote;
        public SlabListData()
        {
            // Every new row needs the current rebar reference from ParaManager, including rows
            // that are about to be overwritten by SetXPropData.
            RebarReference rr = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            slabName = "S1";
            slabThick = "150";
            topShortBar = rr.GetDiaName(10) + "@200";
            botShortBar = rr.GetDiaName(10) + "@200";
            topLongBar = rr.GetDiaName(10) + "@300";
            botLongBar = rr.GetDiaName(10) + "@300";
            topNote = string.Empty;
            botNote = string.Empty;
        }
        public SlabListData Clone()
        {
            return (SlabListData)this.MemberwiseClone();
        }

        // 캐드xprop에 저장시 짧은 길이의 문자열로 저장하기 위하여  이데이터를 팩킹하여 문자열화 한다.
        public string GetXPropData()
        {
            ArrayList value = new ArrayList();
            value.Add(slabName);
            value.Add(slabThick);
            value.Add(topShortBar);
            value.Add(botShortBar);
            value.Add(topLongBar);
            value.Add(botLongBar);
            value.Add(topNote);
            value.Add(botNote);

            string strReturn = string.Empty;
            for (int i = 0; i < value.Count; i++)
            {
                strReturn += value[i].ToString();
                // The fields are joined by "|" in the fixed order that SetXPropData reads them
                // back, so the two orders must match.
                if (i < value.Count - 1) strReturn += "|";
            }
            return strReturn;
        }

        // 그리고 길이가 서로 다른 동일 항목들을 문자열 하나의로 만들면, 항목구분을 위해, $, |같은 구분자가 반드시 필요하다.
        public void SetXPropData(string xpropData)
        {
            char[] splitter = { '|' };
            string[] strValues = xpropData.Split(splitter);
            if (strValues == null || strValues.Length < 1) return;

            slabName = strValues[0];
            slabThick = strValues[1];
            topShortBar = strValues[2];
            botShortBar = strValues[3];
            topLongBar = strValues[4];
            botLongBar = strValues[5];
            topNote = strValues[6];
            botNote = strValues[7];
        }
        
    }
    #endregion SlabListData_Maps
    #region SlabSectData_Maps
    public class SlabSectData_Maps : ArrayList
    {
        public new SlabSectData this[int idx]
        {
            get
            {
                if (idx < 0 || idx >= this.Count)
                    return null;
                return (SlabSectData)base[idx];
            }
            set
            {
                if (idx < 0 || idx >= this.Count)
                    return;
                base[idx] = value;
            }
        }
        public void Add(SlabSectData value)
        {
            base.Add(value);
        }
        /// <summary>
        /// bEnforce true always appends. With false, a selected value first clears every other
        /// selection, and a duplicate is not appended.
        /// </summary>
        public void Add(SlabSectData value, bool bEnforce)
        {
            if (!bEnforce)
            {
                // m_bSelected 에 따라서 이전것은 다 꺼줌.
                if (value.m_bSelected)
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        this[i].m_bSelected = false;
                    }
                }
                // Both paths are expanded to full form and compared in upper case, so relative and
                // absolute spellings of the same file count as one entry. m_strFilePath must be
                // set here.
                FileInfo fi = new FileInfo(value.m_strFilePath);
                string strFileName = value.m_strDrawName.ToUpper();
                string strFilePath = fi.FullName.ToUpper();
                // 동일 단면명이라도 단면 파일들은 다 다르다.
                for (int i = 0; i < this.Count; i++)
                {
                    fi = new FileInfo(this[i].m_strFilePath);
                    string strIFileName = this[i].m_strDrawName.ToUpper();
                    string strIFilePath = fi.FullName.ToUpper();
                    // The path and the name must both match. The same name with a different file
                    // is a separate entry.
                    if (strIFilePath == strFilePath && strIFileName == strFileName)
                    {
                        if (value.m_bSelected)
                        {
                            this[i].m_bSelected = true;
                        }
                        return;
                    }
                }
            }
            base.Add(value);
        }
        public bool Contains(string filePath)
        {
            // Only filePath is upper-cased, not expanded, so the caller must pass a full path.
            // Entries with an empty path are skipped.
            string strFilePath = filePath.ToUpper();
            for (int i = 0; i < Count; i++)
            {
                if (this[i].m_strFilePath.Length > 0)
                {
                    FileInfo fi = new FileInfo(this[i].m_strFilePath);
                    string strTempPath = fi.FullName.ToUpper();
                    if (strTempPath == strFilePath)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public SlabSectData_Maps Clone()
        {
            SlabSectData_Maps rebarlistdata_maps = new SlabSectData_Maps();
            for (int i = 0; i < Count; i++)
            {
                rebarlistdata_maps.Add(this[i].Clone());
            }
            return rebarlistdata_maps;
        }
        public void Invalidates()
        {
            // Iterating backwards keeps RemoveAt from shifting the entries that have not been
            // checked yet.
            for (int i = Count - 1; i >= 0; i--)
            {
                bool bIsValid = System.IO.File.Exists(this[i].m_strFilePath);
                if (!bIsValid)
                {
                    this.RemoveAt(i);
                }
            }
        }
        public string GetXPropData()
        {
            //슬라브 단면1$슬라브 단면2....
            string strReturn = string.Empty;
            for (int i = 0; i < Count; i++)
            {
                SlabSectData data = this[i];
                strReturn += data.GetXPropData();
                if (i < Count - 1) strReturn += "$";
            }
            return strReturn;
        }
        public void SetXPropData(string xpropData)
        {
            char[] splitter = { '$' };
            string[] strValues = xpropData.Split(splitter);
            if (strValues == null || strValues.Length < 1) return;
            this.Clear();

            foreach (string value in strValues)
            {
                SlabSectData data = new SlabSectData();
                data.SetXPropData(value);
                Add(data);
            }
        }
    }
    public class SlabSectData
    {
        public bool m_bSelected;
        public string m_strDrawName;
        public string m_strFilePath;
        public SlabSectData()
        {
        }
        public SlabSectData(string xpropName)
        {
            SetXPropData(xpropName);
        }
        public SlabSectData(bool bSelected, string strDrawName, string strFilePath)
        {
            m_bSelected = bSelected;
            m_strDrawName = strDrawName;
            m_strFilePath = strFilePath;
        }
        public SlabSectData Clone()
        {
            return (SlabSectData)this.MemberwiseClone();
        }

        public string GetXPropData()
        {
            ArrayList value = new ArrayList();
            // Written as "True|name|path", using Boolean's own text, which Boolean.Parse reads
            // back.
            value.Add(m_bSelected);
            value.Add(m_strDrawName);
            value.Add(m_strFilePath);

            string strReturn = string.Empty;
            for (int i = 0; i < value.Count; i++)
            {
                strReturn += value[i].ToString();
                if (i < value.Count - 1) strReturn += "|";
            }
            return strReturn;
        }

        public void SetXPropData(string xpropData)
        {
            char[] splitter = { '|' };
            string[] strValues = xpropData.Split(splitter);
            // With fewer than 3 pieces, the fields keep their previous values, which are false and
            // null on a new instance.
            if (strValues == null || strValues.Length < 3) return;

            m_bSelected = Boolean.Parse(strValues[0]);
            m_strDrawName = strValues[1];
            m_strFilePath = strValues[2];
        }
    }
    #endregion SlabSectData_Maps

    #region SlabStyleData
    /// <summary>
    /// 그리기 속성들은 xprop 을 따로 관리한다.
    /// 사용자가 지정해놓은 속성들을 xprop에 담아서 관리하기 위한 클래스.
    /// (해당 CAD 문서에서만 유지되는 세팅 정보를 저장하기 위해 필요)
    /// </summary>
    public class T_SlabStyleData_List : DictionaryBase
    {
        public SlabStyleData this[string key]
        {
            // A missing key gives null rather than an exception.
            get { return (SlabStyleData)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }
        public void Add(string key, SlabStyleData value)
        {
            // Add replaces an existing key instead of failing on a duplicate.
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
            return Dictionary.Contains(key);
        }
    }
    /// <summary>
    /// 그리기 속성들은 xprop 을 따로 관리한다.
    /// 사용자가 지정해놓은 속성들을 xprop에 담아서 관리하기 위한 클래스.
    /// (해당 CAD 문서에서만 유지되는 세팅 정보를 저장하기 위해 필요)
    /// </summary>
    public class SlabStyleData
    {
        public SlabListStyleInCad slabStyle;
    }
    #endregion SlabStyleData
    #endregion SlabListStyleInCad
}
