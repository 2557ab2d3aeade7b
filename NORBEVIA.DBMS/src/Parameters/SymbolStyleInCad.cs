/*
 * Holds the drawing settings for three kinds of CAD symbols: title, member name and balloon. It
 * packs the active kind's settings into a '!'-separated text that goes into an XProp group name,
 * and can unpack such a name back into fields. Each instance keeps a dictionary of snapshots keyed
 * by group name. SaveData stores a clone under a name; LoadData restores from that snapshot, or
 * decodes an unseen name and stores it. The title list is matched by title ignoring case, each
 * entry packs as 'selected|title', and the whole list is loaded from and saved to an XML file
 * beside the application folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Parameters;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Parameters
{
    //부재변경타입
    public enum SymbolStyleType
    {
        /// <summary>
        /// The numbers are what m_iDrawType holds and what is packed after the prefix. The member
        /// names are the tokens that GetDrawType searches for in an XProp name and that
        /// DrawTypeName writes into one.
        /// </summary>
        TITLE = 0, //제목
        MEMBNAME = 1, //부재명
        BALLOON = 2 //리더라인[기준선]
    }

    /// <summary>
    /// Only the group of fields matching m_iDrawType is packed, copied by SetData or decoded, so
    /// the other two groups keep whatever values they last had.
    /// </summary>
    public class SymbolStyleInCad : ICadDrawingStyle
    {
        /// <summary>
        /// Counter behind NextXPropGroupName, seeded from 0 to 99,999 in the constructor and
        /// pre-incremented on each read; Clone copies it, so a clone continues from the same value.
        /// </summary>
        private int m_iXPropGroupNum;

        /// <summary>
        /// Set to true by LoadData and to false by SaveData; turning it off through the property
        /// also clears m_strCurrentModifyName.
        /// </summary>
        private bool m_bCurrentModifyMode;
        private string m_strCurrentModifyName;
        /// <summary>
        /// The group name last passed to SaveData or LoadData;
        /// CurrentXPropGroupNameReflectedNewInsertPos decodes it and reuses its number.
        /// </summary>
        private string m_strCurrentXPropGroupName;
        private Point m_pntDialogLocation = Point.Empty;
        private TitleListData_Maps m_mpsTitleListDataMaps; //편집 중인 제목 리스트(개별)
        /// <summary>
        /// Only LoadData fills this backup, so RestoreTitleListDataMaps(true) depends on LoadData
        /// having run first.
        /// </summary>
        private TitleListData_Maps m_mpsOriginalTitleListDataMaps; //대화상자 취소 시 복원할 제목 리스트(개별)
        /// <summary>
        /// Snapshots keyed by group name, filled by SaveData and read by LoadData. Clone copies
        /// this reference, so a clone and its source share one dictionary.
        /// </summary>
        private T_SymbolStyleData_List dataList = new T_SymbolStyleData_List();

        /// <summary>
        /// The path goes up from the startup folder, so the file sits in data\DefaultData next to
        /// the application folder rather than inside it; LoadFromXMLFile reads it and SaveToXMLFile
        /// writes it.
        /// </summary>
        private string m_strXMLFileName = Application.StartupPath + "\\..\\data\\DefaultData\\TitleListStyles.xml";  //대체도면 시 선택한 제목리스트 정보가 저장/로딩

        //변경타입=제목
        private int m_iDrawType; //변경타입

        //####기호타입
        private int m_iTitleSymbolType; //기호타입(부재명타입으로 분류된 종류 중 그리기로 설정된 값을 입력)
        /// <summary>
        /// SelectedTitleData snaps an out-of-range value back to 0.
        /// </summary>
        private int m_iTitleSelectIndex; //0:도면명(요소), 1,2:층, 3,4,5,6:축(X,Y축)
        private string m_strTitleTextStyleName;
        private double m_dTitleTextHeight;
        private double m_dTitleTextRotAngle;
        private string m_strTitleTextLayerName;
        private string m_strTitleSymbolLayerName;
        private bool m_bTitleContinuousInsert;
        private double m_dInsertPosX;
        private double m_dInsertPosY;

        //변경타입=부재명
        private int m_iMembNameSymbolType; //기호타입
        private string m_strMembNamePrefix; //부재기호 앞자리
        private string m_strMembNameSubscript; //부재기호 번호
        private bool m_bMembNameNumberDownward; //번호 감소 여부
        private bool m_bMembNameNumberAutoIncrease; //번호 자동증가 여부
        private int m_iMembNameNumIncrement; //번호증가 단위
        private double m_dMembNameOffsetPosX; //세부설정에서 오프셋 위치 값 (체크박스 체크가능한 경우만, 반대는 -1 처리) //"이동하면 수정내용을 적용합니다."
        private double m_dMembNameOffsetPosY; //세부설정에서 오프셋 위치 값 (체크박스 체크가능한 경우만, 반대는 -1 처리)
        private string m_strMembNameTextStyleName;
        private double m_dMembNameTextHeight;
        private double m_dMembNameTextRotAngle;
        private string m_strMembNameTextLayerName;
        private string m_strMembNameSymbolLayerName;
        private bool m_bMembNameContinuousInsert; //연속 그리기

        //변경타입=기준선(풍선)
        private double m_dBalloonDia; //직경
        private double m_dBalloonLineLength; //리더라인 길이
        private double m_dBalloonOffsetDist; //나타나는 거리
        private double m_dBalloonTextHeight;
        private double m_dBalloonTextRotAngle;
        private string m_strBalloonTextStyleName;
        private string m_strBalloonAxisPrefix; //축방향 앞자리
        private string m_strBalloonSubscript; //축방향 번호
        private int m_iBalloonNumIncrement; //번호증가 단위
        private bool m_bBalloonTextHorizontal; //수평흐림 여부
        private bool m_bBalloonNumberDownward; //번호 감소 여부
        private bool m_bBalloonContinuousInsert; //연속 그리기

        /// <summary>
        /// Fills every group with fixed defaults. String fields set to '-' are placeholders that
        /// the matching getters replace with ParaManager names. The title list starts empty, so a
        /// TITLE style has no selected title until Initialize, LoadFromXMLFile or SetXPropData adds
        /// one.
        /// </summary>
        public SymbolStyleInCad()
        {
            //기본값 설정(일반적으로 회사내 기본이 되는 값이 있어야함)
            m_iDrawType = 0;

            m_mpsTitleListDataMaps = new TitleListData_Maps();
            m_iTitleSymbolType = 0;
            m_iTitleSelectIndex = 0;
            m_strTitleTextStyleName = "-";
            m_dTitleTextHeight = 3.0;
            m_dTitleTextRotAngle = 0.0;
            m_strTitleTextLayerName = "-";
            m_strTitleSymbolLayerName = "-";
            m_bTitleContinuousInsert = false;
            m_dInsertPosX = 0.0;
            m_dInsertPosY = 0.0;

            m_iMembNameSymbolType = 0;
            m_strMembNamePrefix = "S";
            m_strMembNameSubscript = "1";
            m_bMembNameNumberDownward = false;
            m_bMembNameNumberAutoIncrease = false;
            m_iMembNameNumIncrement = 1;
            m_dMembNameOffsetPosX = 0.0;
            m_dMembNameOffsetPosY = 0.0;
            m_strMembNameTextStyleName = "-";
            m_dMembNameTextHeight = 3.0;
            m_dMembNameTextRotAngle = 0.0;
            m_strMembNameTextLayerName = "-";
            m_strMembNameSymbolLayerName = "-";
            m_bMembNameContinuousInsert = false;

            m_dBalloonDia = 10.0;
            m_dBalloonLineLength = 3.0;
            m_dBalloonOffsetDist = 0.0;
            m_dBalloonTextHeight = 3.0;
            m_dBalloonTextRotAngle = 90.0;
            m_strBalloonTextStyleName = "-";
            m_strBalloonAxisPrefix = "X";
            m_strBalloonSubscript = "1";
            m_iBalloonNumIncrement = 1;
            m_bBalloonTextHorizontal = false;
            m_bBalloonNumberDownward = false;
            m_bBalloonContinuousInsert = false;

            // Random.Next(100000) yields 0 to 99,999, so instances created separately usually
            // start numbering from different points.
            m_iXPropGroupNum = new Random().Next(100000);
        }

        /// <summary>
        /// With bInitDB true, the title list comes from the XML file, or from Initialize's defaults
        /// when the file or its TitleListData elements are absent; with false it stays empty.
        /// </summary>
        public SymbolStyleInCad(bool bInitDB)
            : this()
        {
            if (bInitDB)
            {
                this.LoadFromXMLFile();
            }
        }

        //변경타입의 '이름'을 반환
        public string DrawTypeName
        {
            get
            {
                // Any value other than 0 or 1 reads as BALLOON here. SetData, GetXPropData and
                // SetXPropData test 2 explicitly, so any other value would carry only the insert
                // position.
                if (m_iDrawType == (int)SymbolStyleType.TITLE)
                    return "TITLE";
                else if (m_iDrawType == (int)SymbolStyleType.MEMBNAME)
                    return "MEMBNAME";
                else
                    return "BALLOON";
            }
        }

        //추가시 사용, 기본 XProp명
        public string NextXPropGroupName
        {
            // Each read advances the counter, so two reads give two names. With the counter at 41
            // and default BALLOON settings, the result is
            // SYMBOL_BALLOON_42_!2!10!3!0!3!90!-!X!1!1!False!False!False!0!0.
            get
            {
				//다른 파일(Lib - 라이브러리)에서도 사용하므로 통일 필요
				return string.Format("SYMBOL_{0}_{1}_{2}", DrawTypeName, ++m_iXPropGroupNum, this.GetXPropData());
            }
        }

        /// <summary>
        /// Read-only from outside; SaveData and LoadData set it.
        /// </summary>
        public string CurrentXPropGroupName
        {
            get { return this.m_strCurrentXPropGroupName; }
        }

        //수정모드체크
        public bool CurrentModifyMode
        {
            get { return this.m_bCurrentModifyMode; }
            set
            {
                this.m_bCurrentModifyMode = value;
                // Turning the mode off wipes the modify name; turning it on leaves the name as it
                // was.
                if (!this.m_bCurrentModifyMode)
                {
                    this.m_strCurrentModifyName = string.Empty;
                }
            }
        }

        //수정승인시 부재이름 변경
        public string CurrentModifyName
        {
            get { return this.m_strCurrentModifyName; }
            set { this.m_strCurrentModifyName = value; }
        }

        //변경 시 최신INSERT값을 반영한 현재XPropGroupName를 반환
        public string CurrentXPropGroupNameReflectedNewInsertPos
        {
            get
            {
                // A fresh instance is decoded from the current name so that the stored settings
                // are kept and only the insert position is replaced. The number is taken from the
                // current name, so the group keeps its identity.
                SymbolStyleInCad tempStyle = new SymbolStyleInCad();
                // SetXPropData writes into tempStyle here, not into this instance. For TITLE it
                // adds the one decoded title to tempStyle's empty list. If the decoded select
                // index is, say, 3, SelectedTitleData in GetXPropData finds only 1 entry, resets
                // the index to 0 and packs that title.
                this.SetXPropData(this.CurrentXPropGroupName, tempStyle); //현재명으로 재설정 후
                // Only the insert position comes from this instance; every other value comes from
                // the decoded name.
                tempStyle.m_dInsertPosX = this.m_dInsertPosX; //INSERT값을 바뀐 값으로 재설정
                tempStyle.m_dInsertPosY = this.m_dInsertPosY;
                // The number is the third '_' token of the first piece returned by
                // XPropNameInfo.Split. If that piece is SYMBOL_MEMBNAME_42_, the tokens are
                // SYMBOL, MEMBNAME and 42, so 42 is kept. The type name comes from this instance's
                // m_iDrawType, not from the decoded one.
                string xpropName = string.Format("SYMBOL_{0}_{1}_{2}", this.DrawTypeName, XPropNameInfo.Split(this.CurrentXPropGroupName)[0].Split('_')[2], tempStyle.GetXPropData()); //생성
                return XPropNameInfo.ConvertToValidData(xpropName); //명 반환
            }
        }
	
        //선택된 제목데이터
        public TitleListData SelectedTitleData
        {
            get
            {
                // This getter can change state. When the index is outside the list, it is reset to
                // 0 and entry 0 is flagged selected, without clearing any other entry's flag. With
                // 7 entries and index 9, entry 0 is returned and the index becomes 0. An empty
                // list returns null and leaves the index unchanged.
                if (this.m_iTitleSelectIndex < 0 || this.m_iTitleSelectIndex >= this.m_mpsTitleListDataMaps.Count)
                {
                    if (this.m_mpsTitleListDataMaps.Count <= 0)
                        return null;

                    this.m_iTitleSelectIndex = 0;
                    this.m_mpsTitleListDataMaps[0].m_bSelected = true;
                }

                return this.m_mpsTitleListDataMaps[this.m_iTitleSelectIndex];
            }
        }

        //대화상자표시위치
        public Point DialogLocation
        {
            get { return m_pntDialogLocation; }
            set { m_pntDialogLocation = value; }
        }

        //제목데이터리스트 (개별)
        public TitleListData_Maps TitleListDataMaps
        {
            get { return this.m_mpsTitleListDataMaps; }
            // The setter stores a copy, so later edits to the caller's list do not reach this
            // style; the getter, however, hands out the live list.
            set { this.m_mpsTitleListDataMaps = value.Clone(); }
        }

        //타입
        public int DrawType
        {
            get { return m_iDrawType; }
            set { m_iDrawType = value; }
        }

        //####기호타입
        public int TitleSymbolType
        {
            get { return m_iTitleSymbolType; }
            set { m_iTitleSymbolType = value; }
        }
        //0:도면명(요소), 1,2:층, 3,4,5,6:축(X,Y축)
        public int TitleSelectIndex
        {
            get { return m_iTitleSelectIndex; }
            set { m_iTitleSelectIndex = value; }
        }
        public string TitleTextStyleName
        {
            get
            {
                // '-' marks an unset name. The first read swaps in a default from ParaManager's
                // plan text styles and keeps it. GetXPropData and SetData read the field directly,
                // so until this getter has run they pass '-' along.
                if (m_strTitleTextStyleName == "-")
                {
                    m_strTitleTextStyleName = ParaManager.Instance.TextStyle_Plan[17].Name;
                }

                return m_strTitleTextStyleName;
            }
            set
            {
                m_strTitleTextStyleName = value;
            }
        }
        public double TitleTextHeight
        {
            get { return m_dTitleTextHeight; }
            set { m_dTitleTextHeight = value; }
        }
        public double TitleTextRotAngle
        {
            get { return m_dTitleTextRotAngle; }
            set { m_dTitleTextRotAngle = value; }
        }
        public string TitleTextLayerName
        {
            get
            {
                // Same '-' rule as TitleTextStyleName, taking the default from ParaManager's plan
                // text layer styles.
                if (m_strTitleTextLayerName == "-")
                {
                    m_strTitleTextLayerName = ParaManager.Instance.TextLayerStyle_Plan[25].Name;
                }

                return m_strTitleTextLayerName;
            }
            set
            {
                m_strTitleTextLayerName = value;
            }
        }
        public string TitleSymbolLayerName
        {
            get
            {
                // Same '-' rule, taking the default from ParaManager's plan line layer styles.
                if (m_strTitleSymbolLayerName == "-")
                {
                    m_strTitleSymbolLayerName = ParaManager.Instance.LineLayerStyle_Plan[2].Name;
                }

                return m_strTitleSymbolLayerName;
            }
            set
            {
                m_strTitleSymbolLayerName = value;
            }
        }
        public bool TitleContinuousInsert
        {
            get { return m_bTitleContinuousInsert; }
            set { m_bTitleContinuousInsert = value; }
        }
        /// <summary>
        /// Shared by all three draw types: SetData always copies the insert position, and
        /// GetXPropData always appends X and then Y as the last two values.
        /// </summary>
        public double InsertPosX
        {
            get { return this.m_dInsertPosX; }
            set { this.m_dInsertPosX = value; }
        }
        public double InsertPosY
        {
            get { return this.m_dInsertPosY; }
            set { this.m_dInsertPosY = value; }
        }

        //변경타입=부재명
        public int MembNameSymbolType
        {
            get { return m_iMembNameSymbolType; }
            set { m_iMembNameSymbolType = value; }
        }
        public string MembNamePrefix
        {
            get { return m_strMembNamePrefix; }
            set { m_strMembNamePrefix = value; }
        }
        public string MembNameSubscript
        {
            get { return m_strMembNameSubscript; }
            set { m_strMembNameSubscript = value; }
        }
        public bool MembNameNumberDownward
        {
            get { return m_bMembNameNumberDownward; }
            set { m_bMembNameNumberDownward = value; }
        }
        public bool MembNameNumberAutoIncrease
        {
            get { return m_bMembNameNumberAutoIncrease; }
            set { m_bMembNameNumberAutoIncrease = value; }
        }
        public int MembNameNumIncrement
        {
            get { return m_iMembNameNumIncrement; }
            set { m_iMembNameNumIncrement = value; }
        }
        public double MembNameOffsetPosX
        {
            get { return m_dMembNameOffsetPosX; }
            set { m_dMembNameOffsetPosX = value; }
        }
        public double MembNameOffsetPosY
        {
            get { return m_dMembNameOffsetPosY; }
            set { m_dMembNameOffsetPosY = value; }
        }
        public string MembNameTextStyleName
        {
            get
            {
                // Same '-' rule as TitleTextStyleName, with the same default source.
                if (m_strMembNameTextStyleName == "-")
                {
                    m_strMembNameTextStyleName = ParaManager.Instance.TextStyle_Plan[17].Name;
                }

                return m_strMembNameTextStyleName;
            }
            set { m_strMembNameTextStyleName = value; }
        }
        public double MembNameTextHeight
        {
            get { return m_dMembNameTextHeight; }
            set { m_dMembNameTextHeight = value; }
        }
        public double MembNameTextRotAngle
        {
            get { return m_dMembNameTextRotAngle; }
            set { m_dMembNameTextRotAngle = value; }
        }
        public string MembNameTextLayerName
        {
            get
            {
                if (m_strMembNameTextLayerName == "-")
                {
                    // Same '-' rule, with the plan text layer style default used for titles.
                    m_strMembNameTextLayerName = ParaManager.Instance.TextLayerStyle_Plan[25].Name;
                }

                return m_strMembNameTextLayerName;
            }
            set { m_strMembNameTextLayerName = value; }
        }
        public string MembNameSymbolLayerName
        {
            get
            {
                if (m_strMembNameSymbolLayerName == "-")
                {
                    // Same '-' rule, with the plan line layer style default used for titles.
                    m_strMembNameSymbolLayerName = ParaManager.Instance.LineLayerStyle_Plan[2].Name;
                }

                return m_strMembNameSymbolLayerName;
            }
            set { m_strMembNameSymbolLayerName = value; }
        }
        public bool MembNameContinuousInsert
        {
            get { return m_bMembNameContinuousInsert; }
            set { m_bMembNameContinuousInsert = value; }
        }

        //변경타입=기준선(풍선)
        public double BalloonDia
        {
            get { return m_dBalloonDia; }
            set { m_dBalloonDia = value; }
        }
        public double BalloonLineLength
        {
            get { return m_dBalloonLineLength; }
            set { m_dBalloonLineLength = value; }
        }
        public double BalloonOffsetDist
        {
            get { return m_dBalloonOffsetDist; }
            set { m_dBalloonOffsetDist = value; }
        }
        public double BalloonTextHeight
        {
            get { return m_dBalloonTextHeight; }
            set { m_dBalloonTextHeight = value; }
        }
        public double BalloonTextRotAngle
        {
            get { return m_dBalloonTextRotAngle; }
            set { m_dBalloonTextRotAngle = value; }
        }
        public string BalloonTextStyleName
        {
            get
            {
                if (m_strBalloonTextStyleName == "-")
                {
                    // Same '-' rule, with the plan text style default used for titles and member
                    // names.
                    m_strBalloonTextStyleName = ParaManager.Instance.TextStyle_Plan[17].Name;
                }

                return m_strBalloonTextStyleName;
            }
            set { m_strBalloonTextStyleName = value; }
        }
        public string BalloonAxisPrefix
        {
            get { return m_strBalloonAxisPrefix; }
            set { m_strBalloonAxisPrefix = value; }
        }
        public string BalloonSubscript
        {
            get { return m_strBalloonSubscript; }
            set { m_strBalloonSubscript = value; }
        }
        public int BalloonNumIncrement
        {
            get { return m_iBalloonNumIncrement; }
            set { m_iBalloonNumIncrement = value; }
        }
        public bool BalloonNumberDownward
        {
            get { return m_bBalloonNumberDownward; }
            set { m_bBalloonNumberDownward = value; }
        }

        public bool BalloonTextHorizontal
        {
            get { return m_bBalloonTextHorizontal; }
            set { m_bBalloonTextHorizontal = value; }
        }
        public bool BalloonContinuousInsert
        {
            get { return m_bBalloonContinuousInsert; }
            set { m_bBalloonContinuousInsert = value; }
        }

        //리스트초기화(개별)
        public void Initialize()
        {
            // Clears an existing list in place rather than replacing it, so anyone holding the
            // list from the TitleListDataMaps getter sees the reset.
            if (this.m_mpsTitleListDataMaps == null)
            {
                this.m_mpsTitleListDataMaps = new TitleListData_Maps();
            }
            else
            {
                this.m_mpsTitleListDataMaps.Clear();
            }

            string strTitleDrawing = string.Format("1{0}{1}   S=1:100", TC._K("A26_FL"), TC._K("A91_SlabPlanDrawing")); //1F 슬래브 평면도   S=1:100
            string strTitleDrawing2 = string.Format("2{0}{1}   S=1:100", TC._K("A26_FL"), TC._K("A91_SlabPlanDrawing")); //2F 슬래브 평면도   S=1:100
            string strTitleDrawingAxis_X1 = string.Format("X1{0}   S=1:100", TC._K("A90_AxisDrawing")); //X1축도     S=1:100
            string strTitleDrawingAxis_X2 = string.Format("X2{0}   S=1:100", TC._K("A90_AxisDrawing")); //X2축도     S=1:100
            string strTitleDrawingAxis_Y1 = string.Format("Y1{0}   S=1:100", TC._K("A90_AxisDrawing")); //Y1축도     S=1:100
            string strTitleDrawingAxis_Y2 = string.Format("Y2{0}   S=1:100", TC._K("A90_AxisDrawing")); //Y2축도     S=1:100
            string strTitleDrawingNote = string.Format("{0}", TC._K("GERNARAL_NOTE_DRAWING")); //일반사항도  

            // With distinct labels, Add appends all seven in order. Entry 0 is the only one
            // created selected, which matches the default m_iTitleSelectIndex of 0.
            this.m_mpsTitleListDataMaps.Add(new TitleListData(true, strTitleDrawing));
            this.m_mpsTitleListDataMaps.Add(new TitleListData(false, strTitleDrawing2));
            this.m_mpsTitleListDataMaps.Add(new TitleListData(false, strTitleDrawingAxis_X1));
            this.m_mpsTitleListDataMaps.Add(new TitleListData(false, strTitleDrawingAxis_X2));
            this.m_mpsTitleListDataMaps.Add(new TitleListData(false, strTitleDrawingAxis_Y1));
            this.m_mpsTitleListDataMaps.Add(new TitleListData(false, strTitleDrawingAxis_Y2));
            this.m_mpsTitleListDataMaps.Add(new TitleListData(false, strTitleDrawingNote));
        }

        //인스턴스 복사
        public SymbolStyleInCad Clone()
        {
            // MemberwiseClone copies every field, so the backup title list and dataList stay
            // shared with the source; only the working title list is deep-copied.
            SymbolStyleInCad membListStyle = (SymbolStyleInCad)MemberwiseClone();
            membListStyle.m_mpsTitleListDataMaps = this.m_mpsTitleListDataMaps.Clone();

            return membListStyle;
        }

        //XProp명 형식확인
        public int GetDrawType(string xpropName)
        {
            // A case-sensitive substring test, tried for TITLE first and then MEMBNAME. Anything
            // containing neither, including an empty string, counts as BALLOON.
            if (xpropName.IndexOf(SymbolStyleType.TITLE.ToString()) >= 0)
                return (int)SymbolStyleType.TITLE;
            else if (xpropName.IndexOf(SymbolStyleType.MEMBNAME.ToString()) >= 0)
                return (int)SymbolStyleType.MEMBNAME;
            else
                return (int)SymbolStyleType.BALLOON;
        }

        //현재 인식중인 객체의 개별인자값 설정, 리스트 // 대화상자에서 사용
        public void SetData(SymbolStyleInCad data)
        {
            // Always takes the draw type and insert position, then only the group of fields for
            // that type; the other two groups keep this instance's values.
            m_iDrawType = data.m_iDrawType;

            this.m_dInsertPosX = data.m_dInsertPosX;
            this.m_dInsertPosY = data.m_dInsertPosY;

            if (m_iDrawType == (int)SymbolStyleType.TITLE) //변경타입=제목
            {
                // The title list is cloned, so later edits here do not reach the source.
                this.m_mpsTitleListDataMaps = data.m_mpsTitleListDataMaps.Clone();
                this.m_iTitleSymbolType = data.m_iTitleSymbolType;
                this.m_iTitleSelectIndex = data.m_iTitleSelectIndex;
                this.m_strTitleTextStyleName = data.m_strTitleTextStyleName;
                this.m_dTitleTextHeight = data.m_dTitleTextHeight;
                this.m_dTitleTextRotAngle = data.m_dTitleTextRotAngle;
                this.m_strTitleTextLayerName = data.m_strTitleTextLayerName;
                this.m_strTitleSymbolLayerName = data.m_strTitleSymbolLayerName;
                this.m_bTitleContinuousInsert = data.m_bTitleContinuousInsert;
            }
            else if (m_iDrawType == (int)SymbolStyleType.MEMBNAME) //변경타입=부재명
            {
                this.m_iMembNameSymbolType = data.m_iMembNameSymbolType;
                this.m_strMembNamePrefix = data.m_strMembNamePrefix;
                this.m_strMembNameSubscript = data.m_strMembNameSubscript;
                this.m_bMembNameNumberDownward = data.m_bMembNameNumberDownward;
                this.m_bMembNameNumberAutoIncrease = data.m_bMembNameNumberAutoIncrease;
                this.m_iMembNameNumIncrement = data.m_iMembNameNumIncrement;
                this.m_dMembNameOffsetPosX = data.m_dMembNameOffsetPosX;
                this.m_dMembNameOffsetPosY = data.m_dMembNameOffsetPosY;
                this.m_strMembNameTextStyleName = data.m_strMembNameTextStyleName;
                this.m_dMembNameTextHeight = data.m_dMembNameTextHeight;
                this.m_dMembNameTextRotAngle = data.m_dMembNameTextRotAngle;
                this.m_strMembNameTextLayerName = data.m_strMembNameTextLayerName;
                this.m_strMembNameSymbolLayerName = data.m_strMembNameSymbolLayerName;
                this.m_bMembNameContinuousInsert = data.m_bMembNameContinuousInsert;
            }
            else if (m_iDrawType == (int)SymbolStyleType.BALLOON) //변경타입=기준선(풍선)
            {
                this.m_dBalloonDia = data.m_dBalloonDia;
                this.m_dBalloonLineLength = data.m_dBalloonLineLength;
                this.m_dBalloonOffsetDist = data.m_dBalloonOffsetDist;
                this.m_dBalloonTextHeight = data.m_dBalloonTextHeight;
                this.m_dBalloonTextRotAngle = data.m_dBalloonTextRotAngle;
                this.m_strBalloonTextStyleName = data.m_strBalloonTextStyleName;
                this.m_strBalloonAxisPrefix = data.m_strBalloonAxisPrefix;
                this.m_strBalloonSubscript = data.m_strBalloonSubscript;
                this.m_iBalloonNumIncrement = data.m_iBalloonNumIncrement;
                this.m_bBalloonTextHorizontal = data.m_bBalloonTextHorizontal;
                this.m_bBalloonNumberDownward = data.m_bBalloonNumberDownward;
                this.m_bBalloonContinuousInsert = data.m_bBalloonContinuousInsert;
            }
        }

        //현재 인식중인 객체의 개별인자값 저장 // CAD에서 사용, 사용자 리스트 저장
        public void SaveData(string strID)
        {
            // Saving always leaves modify mode and records strID as the current group.
            m_bCurrentModifyMode = false;
            m_strCurrentModifyName = string.Empty;

            m_strCurrentXPropGroupName = strID;
            // An ID already stored is not overwritten: LoadData pulls the stored snapshot into
            // this instance instead. Because LoadData turns modify mode on, the next two lines
            // turn it off again.
            if (dataList.Contains(strID))
            {
                LoadData(strID);
                m_bCurrentModifyMode = false;
                m_strCurrentModifyName = string.Empty;
                return;
            }

            // A new ID gets a clone of the current state, so later edits to this instance do not
            // change the stored snapshot.
            SymbolStyleData data = new SymbolStyleData();
            data.membListStyle = Clone();
            dataList.Add(strID, data);
        }

        //현재 인식중인 객체의 개별인자값 저장 후 로드, 리스트 // 저장되어있는 사용자의 리스트를 불러오는 기능
        public void LoadData(string strID)
        {
            // Loading always enters modify mode, with strID as both the modify name and the
            // current group.
            m_bCurrentModifyMode = true;
            m_strCurrentModifyName = strID;
            m_strCurrentXPropGroupName = strID;

            //리스트는 인식중인 객체가 XDATA를 갖고있지 않은경우엔 자동으로 새 값을 부여하므로 주의(Mode.m_dctTitleGropPropValues 값 대치)
            m_mpsOriginalTitleListDataMaps = m_mpsTitleListDataMaps.Clone(); //대화상자 취소 시 복원을 위해 리스트 보관

            // The working list has just been backed up, before SetData or the decoding below can
            // change it. An unseen ID is itself a packed group name: it is decoded into this
            // instance, and SaveData then stores a snapshot under it.
            if (!dataList.Contains(strID))
            {
                //새 리스트인 경우, 새 리스트를 추가하고 개별XpropData 재설정 필요 (RLC를 새로 추가하고 XPropData를 재설정하는 과정을 거침)
                SetXPropData(strID);
                this.SaveData(strID); //저장(resX, resY)

                // SaveData cleared the modify state on its way, so it is set again here.
                m_bCurrentModifyMode = true;
                m_strCurrentModifyName = strID;
                return;
            }

            //인식중인 객체의 데이터를 읽어서 사용자리스트의 데이터로 설정
            this.SetData(dataList[strID].membListStyle.Clone());
        }

        /// <summary>
        /// XData형식 문자열을반환한다.
        /// </summary>
        /// <returns></returns>
        private string GetXPropData()
        {
            // Each value is written as '!' plus its ToString, so the text starts with '!' and has
            // no trailing separator. Booleans come out as True or False, and doubles use the
            // current culture's format, which SetXPropData parses with the culture in effect at
            // that time.
            ArrayList valueList = new ArrayList();

            if (m_iDrawType == (int)SymbolStyleType.TITLE)
            {
                // TITLE packs the selected entry first, as selected|title, so its draw type sits
                // one place later than in the other layouts. String fields are read raw, so an
                // unresolved '-' is packed as is.
                valueList.Add(this.SelectedTitleData.GetXPropData()); 
                valueList.Add(m_iDrawType); 
                valueList.Add(m_iTitleSymbolType); 
                valueList.Add(m_iTitleSelectIndex); 
                valueList.Add(m_strTitleTextStyleName); 
                valueList.Add(m_dTitleTextHeight); 
                valueList.Add(m_dTitleTextRotAngle);
                valueList.Add(m_strTitleTextLayerName);
                valueList.Add(m_strTitleSymbolLayerName);
                valueList.Add(m_bTitleContinuousInsert);
            }
            else if (m_iDrawType == (int)SymbolStyleType.MEMBNAME)
            {
                valueList.Add(m_iDrawType);
                valueList.Add(m_iMembNameSymbolType);
                valueList.Add(m_strMembNamePrefix);
                valueList.Add(m_strMembNameSubscript);
                valueList.Add(m_bMembNameNumberDownward);
                valueList.Add(m_bMembNameNumberAutoIncrease);
                valueList.Add(m_iMembNameNumIncrement);
                valueList.Add(m_dMembNameOffsetPosX);
                valueList.Add(m_dMembNameOffsetPosY);
                valueList.Add(m_strMembNameTextStyleName);
                valueList.Add(m_dMembNameTextHeight);
                valueList.Add(m_dMembNameTextRotAngle);
                valueList.Add(m_strMembNameTextLayerName);
                valueList.Add(m_strMembNameSymbolLayerName);
                valueList.Add(m_bMembNameContinuousInsert);
            }
            else if (m_iDrawType == (int)SymbolStyleType.BALLOON)
            {
                valueList.Add(m_iDrawType);
                valueList.Add(m_dBalloonDia);
                valueList.Add(m_dBalloonLineLength);
                valueList.Add(m_dBalloonOffsetDist);
                valueList.Add(m_dBalloonTextHeight);
                valueList.Add(m_dBalloonTextRotAngle);
                valueList.Add(m_strBalloonTextStyleName);
                valueList.Add(m_strBalloonAxisPrefix);
                valueList.Add(m_strBalloonSubscript);
                valueList.Add(m_iBalloonNumIncrement);
                valueList.Add(m_bBalloonTextHorizontal);
                valueList.Add(m_bBalloonNumberDownward);
                valueList.Add(m_bBalloonContinuousInsert);
            }

            // These are always the last two values; SetXPropData reads them at indexes 11–12,
            // 16–17 and 14–15 for TITLE, MEMBNAME and BALLOON.
            valueList.Add(this.m_dInsertPosX);
            valueList.Add(this.m_dInsertPosY);

            string str = string.Empty;
            foreach (object item in valueList)
            {
                str += "!" + item.ToString();
            }

            return str;
        }

        /// <summary>
        /// XData형식 문자열을 
        /// 재구성한다.
        /// </summary>
        /// <param name="xpropData"></param>
        /// <param name="data"></param>
        private void SetXPropData(string xpropData, SymbolStyleInCad data)
        {
            // Indexes below start at 1 and follow the order GetXPropData writes, so element 0 of
            // the split is not read. bool.Parse accepts the True and False that GetXPropData
            // writes. A value that fails to parse throws, leaving the fields assigned before it
            // already changed.
            string[] xprops = XPropNameInfo.Split(xpropData);
            // The layout is chosen from the type name in the text, not from the draw type value
            // packed inside it.
            int symbolDrawType = GetDrawType(xpropData);

            if (symbolDrawType == (int)SymbolStyleType.TITLE)
            {
                // Added with bEnforce false, so the decoded title is merged into data's existing
                // list. A title already present in any letter case is only re-flagged, and a
                // selected one first clears every other flag.
                data.m_mpsTitleListDataMaps.Add(new TitleListData(xprops[1]), false);
                data.m_iDrawType = int.Parse(xprops[2]);
                data.m_iTitleSymbolType = int.Parse(xprops[3]);
                data.m_iTitleSelectIndex = int.Parse(xprops[4]);
                data.m_strTitleTextStyleName = xprops[5];
                data.m_dTitleTextHeight = double.Parse(xprops[6]);
                data.m_dTitleTextRotAngle = double.Parse(xprops[7]);
                data.m_strTitleTextLayerName = xprops[8];
                data.m_strTitleSymbolLayerName = xprops[9];
                data.m_bTitleContinuousInsert = bool.Parse(xprops[10]);
                data.m_dInsertPosX = double.Parse(xprops[11]);
                data.m_dInsertPosY = double.Parse(xprops[12]);
            }
            else if (symbolDrawType == (int)SymbolStyleType.MEMBNAME)
            {
                data.m_iDrawType = int.Parse(xprops[1]);
                data.m_iMembNameSymbolType = int.Parse(xprops[2]);
                data.m_strMembNamePrefix = xprops[3];
                data.m_strMembNameSubscript = xprops[4];
                data.m_bMembNameNumberDownward = bool.Parse(xprops[5]);
                data.m_bMembNameNumberAutoIncrease = bool.Parse(xprops[6]);
                data.m_iMembNameNumIncrement = int.Parse(xprops[7]);
                data.m_dMembNameOffsetPosX = double.Parse(xprops[8]);
                data.m_dMembNameOffsetPosY = double.Parse(xprops[9]);
                data.m_strMembNameTextStyleName = xprops[10];
                data.m_dMembNameTextHeight = double.Parse(xprops[11]);
                data.m_dMembNameTextRotAngle = double.Parse(xprops[12]);
                data.m_strMembNameTextLayerName = xprops[13];
                data.m_strMembNameSymbolLayerName = xprops[14];
                data.m_bMembNameContinuousInsert = bool.Parse(xprops[15]);
                data.m_dInsertPosX = double.Parse(xprops[16]);
                data.m_dInsertPosY = double.Parse(xprops[17]);
            }
            else if (symbolDrawType == (int)SymbolStyleType.BALLOON)
            {
                data.m_iDrawType = int.Parse(xprops[1]);
                data.m_dBalloonDia = double.Parse(xprops[2]);
                data.m_dBalloonLineLength = double.Parse(xprops[3]);
                data.m_dBalloonOffsetDist = double.Parse(xprops[4]);
                data.m_dBalloonTextHeight = double.Parse(xprops[5]);
                data.m_dBalloonTextRotAngle = double.Parse(xprops[6]);
                data.m_strBalloonTextStyleName = xprops[7];
                data.m_strBalloonAxisPrefix = xprops[8];
                data.m_strBalloonSubscript = xprops[9];
                data.m_iBalloonNumIncrement = int.Parse(xprops[10]);
                data.m_bBalloonTextHorizontal = bool.Parse(xprops[11]);
                data.m_bBalloonNumberDownward = bool.Parse(xprops[12]);
                data.m_bBalloonContinuousInsert = bool.Parse(xprops[13]);
                data.m_dInsertPosX = double.Parse(xprops[14]);
                data.m_dInsertPosY = double.Parse(xprops[15]);
            }
        }

        /// <summary>
        /// XData형식 문자열을 
        /// 재구성한다.
        /// </summary>
        /// <param name="xpropData"></param>
        private void SetXPropData(string xpropData)
        {
            // Decodes into this instance; LoadData uses it for IDs that have no snapshot.
            SetXPropData(xpropData, this);
        }

        /// <summary>
        /// With false nothing happens. With true, the working list becomes a copy of the backup
        /// taken in LoadData.
        /// </summary>
        public void RestoreTitleListDataMaps(bool bRestore)
        {
            if (bRestore == true)
            {
                m_mpsTitleListDataMaps = this.m_mpsOriginalTitleListDataMaps.Clone();
            }
        }

        //계산서XML파일 불러오기, xml파일 리스트 (개별)
        private void LoadFromXMLFile()
        {
            // A missing file falls back to Initialize's seven defaults, as does a file with no
            // TitleListData element.
            FileInfo tempfi = new FileInfo(m_strXMLFileName);
            if (!tempfi.Exists)
            {
                this.Initialize();
                return;
            }

            //xml파일 읽기
            MemoryStream xstream = new MemoryStream();
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, XmlDocument does not fetch external resources such as DTDs
            // referenced by the file.
            xdoc.XmlResolver = null;
            xdoc.Load(m_strXMLFileName);

            string ValueName = "TitleListData";
            XmlNodeList nodelist = xdoc.GetElementsByTagName(ValueName);
            // The element check covers the whole document. When it passes, the parsed document is
            // written into memory and the serializer reads it back as a TitleListData_Maps. That
            // replaces the list object rather than refilling it.
            if (nodelist.Count != 0)
            {
                xdoc.Save(xstream);
                xstream.Seek(0, SeekOrigin.Begin);

                XmlSerializer ser = new XmlSerializer(typeof(TitleListData_Maps));
                m_mpsTitleListDataMaps = (TitleListData_Maps)ser.Deserialize(xstream);
            }
            else
            {
                this.Initialize();
            }

            xstream.Close();
        }

        //계산서XML파일 저장, xml파일 리스트 (개별)
        public void SaveToXMLFile()
        {
            // Creates the target folder on first save.
            DirectoryInfo di = new FileInfo(m_strXMLFileName).Directory;
            if (!di.Exists)
            {
                di.Create();
            }

            // The list is serialized into memory before the file is opened, so a serializer error
            // leaves the existing file untouched.
            MemoryStream xstream = new MemoryStream();
            XmlSerializer ser = new XmlSerializer(typeof(TitleListData_Maps));
            ser.Serialize(xstream, m_mpsTitleListDataMaps);
            xstream.Seek(0, SeekOrigin.Begin);

            FileInfo fi = new FileInfo(m_strXMLFileName);

            //읽기전용 파일은 덮어쓰기가 안되므로 체크해제
            if (fi.Exists) fi.IsReadOnly = false;

            //파일 저장
            FileStream fs = new FileStream(m_strXMLFileName, FileMode.Create);
            // FileMode.Create truncates an existing file, so the new XML fully replaces the old
            // content.
            xstream.WriteTo(fs);
            fs.Close();
            xstream.Close();
        }
    }

    /// <summary>
    /// 제목정보데이터 리스트(개별)
    /// </summary>
    public class TitleListData_Maps : ArrayList
    {
        /// <summary>
        /// Out-of-range reads return null instead of throwing, and out-of-range writes are ignored.
        /// </summary>
        public TitleListData this[int idx]
        {
            get { return idx < 0 || idx >= this.Count ? null : (TitleListData)base[idx]; }
            set { if (idx < 0 || idx >= this.Count) return; base[idx] = value; }
        }

        /// <summary>
        /// Titles match ignoring case. An unselected duplicate is dropped. A selected one removes
        /// every entry with that title and is appended at the end, so its position moves; for
        /// example, adding a selected '1f' entry to a list with '1F' at index 0 removes index 0 and
        /// appends the new entry. Other entries' selection flags are left as they are.
        /// </summary>
        public void Add(TitleListData value)
        {
            if (this.Contains(value) == true)
            {
                //이미 추가된 제목이고 선택된값이 아니면 추가할 이유X
                if (value.m_bSelected == false)
                    return;

                //이미 추가된 제목은 지우고 재추가
                string strTitle = value.m_strTitle.ToUpper();
                // Walks backwards so RemoveAt does not shift entries still to be visited.
                for (int i = this.Count - 1; i >= 0; i--)
                {
                    if (this[i].m_strTitle.ToUpper() == strTitle)
                    {
                        base.RemoveAt(i);
                    }
                }
            }

            base.Add(value);
        }

        /// <summary>
        /// With bEnforce true, the call goes straight to Add(value). With false, a selected value
        /// first clears every flag. A title already present is then only flagged selected when the
        /// value is, and nothing is added. A selected value therefore ends up the only flagged
        /// entry.
        /// </summary>
        public void Add(TitleListData value, bool bEnforce)
        {
            if (bEnforce == false)
            {
                //강제추가X 인 경우
                if (value.m_bSelected == true)
                {
                    //선택값이 포함된 경우는 선택값으로 추가
                    //선택된값 선 초기화
                    for (int i = 0; i < this.Count; i++)
                    {
                        this[i].m_bSelected = false;
                    }
                }

                string strTitle = value.m_strTitle.ToUpper();
                for (int i = 0; i < this.Count; i++)
                {
                    string disp = this[i].m_strTitle.ToUpper();
                    if (disp == strTitle)
                    {
                        if (value.m_bSelected == true)
                        {
                            this[i].m_bSelected = true;
                        }

                        //이미 추가된 경우
                        return; //추가안함
                    }
                }
            }

            //리스트에 추가
            this.Add(value);
        }

        public bool Contains(string title)
        {
            // Both sides are upper-cased, so 'x1' and 'X1' count as the same title.
            string strTitle = title.ToUpper();
            for (int i = 0; i < this.Count; i++)
            {
                string disp = this[i].m_strTitle.ToUpper();
                if (disp == strTitle)
                {
                    return true;
                }
            }

            return false;
        }

        public bool Contains(TitleListData value)
        {
            return this.Contains(value.m_strTitle);
        }

        public TitleListData_Maps Clone()
        {
            TitleListData_Maps titleDataMaps = new TitleListData_Maps();

            for (int i = 0; i < this.Count; i++)
            {
                // Each clone goes through Add, so an entry whose title repeats an earlier one in
                // another case is dropped if unselected, or replaces the earlier one if selected.
                titleDataMaps.Add(this[i].Clone());
            }

            return titleDataMaps;
        }

        //설정값을 XProp으로 반환
        public string GetXPropData()
        {
            // Joins each entry's selected|title text with '$', giving for example True|A$False|B;
            // an empty list gives an empty string.
            string str = string.Empty;
            for (int i = 0; i < this.Count; i++)
            {
                TitleListData item = this[i];
                str += item.GetXPropData();
                if (i < this.Count - 1)
                {
                    str += "$";
                }

            }

            return str;
        }

        //XProp을 설정값으로 설정
        public void SetXPropData(string xpropData)
        {
            // Split yields at least one piece, even for empty text. Each piece is parsed into a
            // new entry and added through Add, which merges duplicate titles.
            char[] separators = new char[1] { '$' };
            string[] datas = xpropData.Split(separators);
            if (datas == null || datas.Length < 1)
                return;

            this.Clear();
            foreach (string str in datas)
            {
                TitleListData item = new TitleListData();
                item.SetXPropData(str);
                this.Add(item);
            }
        }
    }

    /// <summary>
    /// One title with a selection flag; its packed form is the flag and the title joined by '|',
    /// such as True|A.
    /// </summary>
    public class TitleListData
    {
        public bool m_bSelected;
        public string m_strTitle;

        public TitleListData()
        {
        }

        /// <summary>
        /// Builds an entry straight from a packed selected|title text.
        /// </summary>
        public TitleListData(string xpropName)
        {
            this.SetXPropData(xpropName);
        }

        public TitleListData(bool bSelected, string strTitle)
        {
            this.m_bSelected = bSelected;
            this.m_strTitle = strTitle;
        }

        public TitleListData Clone()
        {
            // A memberwise copy is independent of the source, since its fields are a bool and an
            // immutable string.
            return (TitleListData)this.MemberwiseClone();
        }

        public string GetXPropData()
        {
            // SetXPropData keeps only the first two '|' pieces, so any text after a '|' inside a
            // title is not restored.
            ArrayList valueList = new ArrayList();
            valueList.Add(this.m_bSelected);
            valueList.Add(this.m_strTitle);

            string str = string.Empty;
            for (int i = 0; i < valueList.Count; i++)
            {
                str += valueList[i].ToString();
                if (i < valueList.Count - 1)
                {
                    str += "|";
                }

            }

            return str;
        }

        public void SetXPropData(string xpropData)
        {
            // The first piece must read True or False in any case for bool.Parse; the second
            // becomes the title.
            char[] separators = new char[1] { '|' };
            string[] datas = xpropData.Split(separators);
            if (datas == null || datas.Length < 1)
                return;

            this.m_bSelected = bool.Parse(datas[0]);
            this.m_strTitle = datas[1];
        }
    }

    //####리스트####(종류전체)
    /// <summary>
    /// SymbolStyleData에 대한 리스트(문자열로 지정된 키값에 부합하는 결과값을 반환하는)
    /// </summary>	
    public class T_SymbolStyleData_List : System.Collections.DictionaryBase
    {
        /// <summary>
        /// Backed by DictionaryBase's Hashtable, so a missing key reads as null rather than
        /// throwing, and keys compare as case-sensitive strings.
        /// </summary>
        public SymbolStyleData this[string key]
        {
            get
            {
                return ((SymbolStyleData)Dictionary[key]);
            }
            set
            {
                Dictionary[key] = value;
            }
        }

        /// <summary>
        /// Replaces any entry already stored under the key, where Hashtable.Add alone would throw.
        /// </summary>
        public void Add(string key, SymbolStyleData value)
        {
            if (Dictionary.Contains(key))
            {
                Dictionary.Remove(key);
            }

            Dictionary.Add(key, value);
        }

        /// <summary>
        /// Removing an absent key does nothing.
        /// </summary>
        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        public bool Contains(string key)
        {
            return (Dictionary.Contains(key));
        }
    }

    //####클래스####(종류단위)
    /// <summary>
    /// 부재 정보별 Style 클래스로써 설정창에서 사용될 데이터 집합
    /// </summary>
    public class SymbolStyleData
    {
        /// 도면정보, 기호, 축, 제목  양식
        public SymbolStyleInCad membListStyle;
    }
}
