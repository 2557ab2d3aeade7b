/*
 * Holds one lazily created shared set of detailing and drawing parameters for the program. This
 * covers the design code defaults per member type, the rebar and concrete tables, the layer, text,
 * hatch and dimension styles, the preferences and the output selections. Initialize rebuilds the
 * defaults in a fixed order, several of them per floor from DBManager. The preference and style
 * files are binary records written and read in matching orders. Rebar queries go through
 * RebarRefMap, filled from XML files keyed by material codes 1 to 8. The same object rebuilds
 * continuous beam rebar records and, in GenerateSimilarFloor, links members to their reference
 * floor and stores each group's governing rebar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass
{
	/// <summary>
	/// Reached only through Instance, because the constructor is private. The constructor gives
	/// values only to the material, size and design code selectors. Every parameter object stays
	/// null until the preference loading and the Initialize steps have run.
	/// </summary>
	public class ParaManager
	{
		/// <summary>
		/// Created on the first read of Instance and kept from then on. Static members such as
		/// GetLengthStringUnit read this field directly, so they need Instance to have been touched
		/// and the preferences to be loaded first.
		/// </summary>
		private static ParaManager instance;
		private Codes.BeamCode beamcode;
		private Codes.ColumnCode columncode;
		private Codes.WallCode wallcode;
		public Codes.SteelCode steelcode;
		private Codes.SRCCode srccode;
		private Codes.IsoFootingCode isofootingcode;
		private Codes.Rebars rebars;
		private Codes.RebarGrades rebargrades;
		/// <summary>
		/// Maps a material code to its rebar reference and is filled by LoadRebarReference. Almost
		/// every default and rebar query reads its current entry, so it has to be loaded before
		/// Initialize or any Init_*Code method runs.
		/// </summary>
		private Parameters.RebarRefCodeMap _rebarRefMap;
		private Codes.Concretes concretes;
		private Codes.ConcreteRefCodeMap _concreteRefMap;
		private Codes.EntityPrefixName entityprefixname;
		private Parameters.GeneralNote.GeneralRules generalrules;
		private Parameters.ProjectInformation projectinformation;
		private Parameters.AxisSymbleDim axissymbledim;
		private Parameters.PlanStyle planstyle;
		private Parameters.SectionStyle sectionstyle;
		private Parameters.BeamListStyle beamliststyle;
		private Parameters.SlabStyle _slabStyle;
		private Parameters.SlabListStyle slabliststyle;
		private Parameters.ColumnListStyle columnliststyle;
		private Parameters.WallListStyle wallliststyle;
		private Parameters.IsoFootingListStyle isoFootingListStyle;
		private Parameters.GeneralNoteListStyle generalnoteliststyle;
		private Parameters.OutputOption outputoption;
		private Parameters.ImportGenOption importgenoption;
		/// <summary>
		/// One map per view (form, general note, plan, section, list and slab) for line layers,
		/// text layers and text styles. Within a view, the Init_LayerStyle methods never give the
		/// same key to both the line map and the text map.
		/// </summary>
		private Settings.T_LineLayerStyle_Map mapLineLayerStyle_Form;
		private Settings.T_LineLayerStyle_Map mapLineLayerStyle_GenNote;
		private Settings.T_LineLayerStyle_Map mapLineLayerStyle_Plan;
		private Settings.T_LineLayerStyle_Map mapLineLayerStyle_Section;
		private Settings.T_LineLayerStyle_Map mapLineLayerStyle_List;
		private Settings.T_LineLayerStyle_Map mapLineLayerStyle_Slab;
		private Settings.T_TextLayerStyle_Map mapTextLayerStyle_Form;
		private Settings.T_TextLayerStyle_Map mapTextLayerStyle_GenNote;
		private Settings.T_TextLayerStyle_Map mapTextLayerStyle_Plan;
		private Settings.T_TextLayerStyle_Map mapTextLayerStyle_Section;
		private Settings.T_TextLayerStyle_Map mapTextLayerStyle_List;
		private Settings.T_TextLayerStyle_Map mapTextLayerStyle_Slab;
		private Settings.T_TextStyle_Map mapTextStyle_Form;
		private Settings.T_TextStyle_Map mapTextStyle_GenNote;
		private Settings.T_TextStyle_Map mapTextStyle_Plan;
		private Settings.T_TextStyle_Map mapTextStyle_Column;
		private Settings.T_TextStyle_Map mapTextStyle_Section;
		private Settings.T_TextStyle_Map mapTextStyle_List;
		private Settings.T_TextStyle_Map mapTextStyle_Slab;
		private Settings.PlanDimStyle plandimstyle;
		private Settings.SectionDimStyle sectiondimstyle;
		private Settings.ListDimStyle listdimstyle;
		public Parameters.GeneratedDwgs GeneratedDwgs;
		public Parameters.ProjectStatus ProjectStatus;
		/// <summary>
		/// Display type used to spell rebar names. SavePreferenceData and LoadPreferenceData copy
		/// it from PrefDrawing.ExpressRebarSize through GetRebarSeries each time they run.
		/// </summary>
		private uint _rebarDisplayType;
		private Parameters.PrefGeneral _prefGeneral;
		private Parameters.PrefView _prefView;
		private Parameters.PrefDevelopSplice _prefDevelopSplice;
		private Parameters.PrefDrawing _prefDrawing;
		private Parameters.PrefRebarSpace _prefRebarSpace;
		/// <summary>
		/// Display and style objects that SavePreferenceData and SaveStyleData do not write.
		/// InitializeUnsavedParas creates the ones that are missing.
		/// </summary>
		public Parameters.DisplaySwitch DisplaySwitch;
		public Parameters.PlanStyleInDrop PlanStyleInDrop;
		public Parameters.SectionStyleInDrop SectionStyleInDrop;
		public Parameters.DrawStyleInDrop DrawStyleInDrop;
		public Parameters.StairStyleInCad StairStyleInCad;
		public Parameters.SlabListStyleInCad SlabListStyleInCad;
		public Parameters.MemberListStyleInCad MemberListStyleInCad;
		public Parameters.SymbolStyleInCad SymbolStyleInCad;
		public Parameters.DrawLibStyleInCad DrawLibStyleInCad;
		public Parameters.FormEditStyleInCad FormEditStyleInCad;
		public Parameters.CadDefaultStyle CadDefaultStyle;
		private Settings.T_HatchStyle_Map _hatchStyleMap;
		/// <summary>
		/// Records whether the continuous beam rebar records were last built by frame.
		/// SetContRebarBeamDB compares it with the beam code's setting and rebuilds only when the
		/// two differ.
		/// </summary>
		private bool _isPrevSettingByFrame;
		/// <summary>
		/// Caches from the last by-frame build: axis-to-key lists for girders and for beams, the
		/// keys kept from the by-floor pass, and the deepest section found on each floor.
		/// </summary>
		private Types.T_KeyList_Map _axisContRebarGirderMap;
		private Types.T_KeyList_Map _axisContRebarSubeamMap;
		private Types.T_Key_List _belowFloorContBeamKeys;
		private Types.T_Double_Map _maxFloorGirderMap;
		/// <summary>
		/// Multiplier from neutral lengths to display lengths, equal to 1 divided by
		/// GetUnitLengthValue of the chosen unit. It is 0 until SetCurrentUnitLength runs, so every
		/// conversion before that call sees a factor of 0.
		/// </summary>
		private double _unitLengthFactor;
		/// <summary>
		/// Keys into RebarRefMap and ConcreteRefMap. Rebar codes 1 to 8 match both the names in
		/// GetMaterialCodeName and the file names in LoadRebarReference.
		/// </summary>
		private uint _currentRebarMaterialCode;
		private uint _currentConcreteMaterialCode;
		private Settings.DesignCode _currentDesignCode;
		private Settings.RebarSizeCode _currentRebarSizeCode;
		private Settings.DWGSETTINGTYPE _currentDwgType;
		private bool _remainAxisLength;
		/// <summary>
		/// Seismic detailing classes 0 to 3 for main and for secondary members. UpdateGeneralRules
		/// spells them out, and SavePreferenceData stores them after the five preference records.
		/// </summary>
		private int _sesimicType;
		private int _sesimicTypeSub;

		/// <summary>
		/// This and LimitRebarPercentage read and write the beam code directly. Both therefore
		/// throw a NullReferenceException until an Init_BeamCode method has created beamcode.
		/// </summary>
		public bool DuctileDetailing
		{
			get
			{
				return this.beamcode.DuctileDetailing;
			}
			set
			{
				this.beamcode.DuctileDetailing = value;
			}
		}
		public bool LimitRebarPercentage
		{
			get
			{
				return this.beamcode.LimitRebarPercentage;
			}
			set
			{
				this.beamcode.LimitRebarPercentage = value;
			}
		}
		public Settings.T_HatchStyle_Map HatchStyles
		{
			get
			{
				return _hatchStyleMap;
			}
			set
			{
				_hatchStyleMap = value;
			}
		}
		public Parameters.RebarRefCodeMap RebarRefMap
		{
			get
			{
				return _rebarRefMap;
			}
			set
			{
				_rebarRefMap = value;
			}
		}
		public Codes.ConcreteRefCodeMap ConcreteRefMap
		{
			get
			{
				return _concreteRefMap;
			}
			set
			{
				_concreteRefMap = value;
			}
		}

		#region Static Method
		/// <summary>
		/// Creates the object on first use without calling Initialize. Callers load the preferences
		/// and run Initialize themselves before they read any of the parameter objects.
		/// </summary>
		public static ParaManager Instance
		{
			get
			{
				if(instance==null)
				{
					instance = new ParaManager();
				}
				return instance;
			}
		}
		#endregion		

		/// <summary>
		/// When true, GenerateSimilarFloor keeps for each reference member the largest rebar found
		/// among all floors of its group. When false, it copies only the reference member's own
		/// rebar. Init_IsMaxRebarSimilarFloor sets this back to true on every Initialize.
		/// </summary>
		private bool _isMaxRebarSimilarFloor = true;

		/// <summary>
		/// Font name passed to every text style map. InitializeFont may replace it according to the
		/// language before the Init_TextStyle methods read it.
		/// </summary>
		private string initFont = NORBEVIA.Resource.TC.CurrentFont;

		/// <summary>
		/// Sets rebar and concrete material 2, the code that GetMaterialCodeName spells EN04,
		/// together with BS/EN bar sizes and the NTC 2008 design code. Every other member keeps its
		/// default value until Initialize runs.
		/// </summary>
		private ParaManager()
		{
			_currentConcreteMaterialCode = 2;
			_currentRebarMaterialCode = 2;
			_currentRebarSizeCode = Settings.RebarSizeCode.kRebarBS_EN;
			_currentDesignCode = Settings.DesignCode.NTC2008;
		}
		/// <summary>
		/// The call order matters. The font is chosen before the text style maps use it.
		/// InitializeWithoutFloor creates beamcode before InitializeRebarLayoutMethod writes to it.
		/// The per-floor maps come after the code objects exist, and the unsaved display objects
		/// and caches come last.
		/// </summary>
		public void Initialize()
		{
            InitializeFont();
            InitializeWithoutFloor();
			InitializeRebarLayoutMethod();		
			InitializeWithFloor();
			InitializeUnsavedParas();
		}

        /// <summary>
        /// Initialize used font by language
        /// </summary>
        private void InitializeFont()
        {
            // Japanese, Korean and English keep TC.CurrentFont, the same value the field
            // initializer already read. Both Chinese cultures get one fixed font name. Any other
            // culture leaves initFont as it was.
            if (NORBEVIA.Resource.TC.CurrentLanguage == "ja-JP")
            {
                initFont = NORBEVIA.Resource.TC.CurrentFont;
            }
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "ko-KR")
            {
                initFont = NORBEVIA.Resource.TC.CurrentFont;
            }
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "en-US")
            {
                initFont = NORBEVIA.Resource.TC.CurrentFont;
            }
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "zh-CN" || NORBEVIA.Resource.TC.CurrentLanguage == "zh-TW")
            {
                initFont = "新細明體";
            }
        }
        /// <summary>
        /// Objects that already exist are kept unchanged, except MemberListStyleInCad, which is
        /// reinitialized. Only missing objects are created here.
        /// </summary>
        public void InitializeUnsavedParas()
		{
			if(DisplaySwitch==null)
			{
				DisplaySwitch = new Parameters.DisplaySwitch();
			}
			if(PlanStyleInDrop==null)
			{
				PlanStyleInDrop = new Parameters.PlanStyleInDrop();
			}
			if(SectionStyleInDrop==null)
			{
				SectionStyleInDrop = new Parameters.SectionStyleInDrop();
			}
			if(DrawStyleInDrop==null)
			{
				DrawStyleInDrop = new Parameters.DrawStyleInDrop();
			}
			if(StairStyleInCad==null)
			{
				StairStyleInCad = new Parameters.StairStyleInCad();
			}
			if(SlabListStyleInCad==null)
			{
				SlabListStyleInCad = new Parameters.SlabListStyleInCad(true);
			}
			if(SymbolStyleInCad==null)
			{
				SymbolStyleInCad = new Parameters.SymbolStyleInCad(true);
			}
			if(DrawLibStyleInCad==null)
			{
				DrawLibStyleInCad = new Parameters.DrawLibStyleInCad(true);
			}
			if(FormEditStyleInCad==null)
			{
				FormEditStyleInCad = new Parameters.FormEditStyleInCad();
			}
			if(MemberListStyleInCad!=null)
			{
				MemberListStyleInCad.Initialize();
			}
			else
			{
				MemberListStyleInCad = new Parameters.MemberListStyleInCad(true);				
			}
			if(CadDefaultStyle==null)
			{
				CadDefaultStyle = new Parameters.CadDefaultStyle(true);
			}
			// Clearing the by-frame flag and emptying the four caches means the next
			// SetContRebarBeamDB rebuilds whenever the beam code is set to by frame. It returns at
			// once when the code is set to by floor.
			_isPrevSettingByFrame = false;
			if(_axisContRebarGirderMap==null)
			{
				_axisContRebarGirderMap = new Types.T_KeyList_Map();
			}
			else
			{
				_axisContRebarGirderMap.Clear();
			}
			if(_axisContRebarSubeamMap==null)
			{
				_axisContRebarSubeamMap = new Types.T_KeyList_Map();
			}
			else
			{
				_axisContRebarSubeamMap.Clear();
			}
			if(_belowFloorContBeamKeys==null)
			{
				_belowFloorContBeamKeys = new Types.T_Key_List();
			}
			else
			{
				_belowFloorContBeamKeys.Clear();
			}
			if(_maxFloorGirderMap==null)
			{
				_maxFloorGirderMap = new Types.T_Double_Map();
			}
			else
			{
				_maxFloorGirderMap.Clear();
			}
		}
		/// <summary>
		/// Needs beamcode to exist, which is why Initialize calls it after InitializeWithoutFloor.
		/// The four selectors are plain integers whose meaning lies in the beam code.
		/// </summary>
		public void InitializeRebarLayoutMethod()
		{
			this.beamcode.RebarHookMethod = 1;
			this.beamcode.RebarThroughMethod = 1;
			this.beamcode.RebarTwoLayerMethod = 1;
			this.beamcode.RebarOnlyOneInSecondLayerMethod = 3;
		}
		/// <summary>
		/// Defaults that do not depend on the floor list. Init_GeneralRules runs here, before
		/// Init_Preference, so the seismic lines it writes use whatever classes are set at this
		/// moment. On a first run those are the ones loaded by GetGssFileFromPreferenceSetting.
		/// </summary>
		public void InitializeWithoutFloor()
		{
			Init_BeamCode_WithoutFloor();
			Init_ColumnCode_WithoutFloor();
			Init_WallCode_WithoutFloor();
			Init_IsoFootingCode ();
			Init_SteelCode();
			Init_SRCCode();
			Init_Rebars();
			Init_RebarGrades();
			Init_Concretes();
			Init_GeneralRules();
			Init_ProjectInformation();
			Init_AxisSymbleDim();
			Init_EntityPrefixName();
			Init_PlanStyle();
			Init_SectionStyle();
			Init_BeamListStyle();
			Init_SlabStyle();
			Init_SlabListStyle();
			Init_ColumnListStyle();
			Init_WallListStyle();
			Init_IsoFootingListStyle();
			Init_GeneralNoteListStyle();
			Init_ImportGenOption();
			Init_LayerStyle_Form();
			Init_LayerStyle_GenNote();
			Init_LayerStyle_Plan();
			Init_LayerStyle_Section();
			Init_LayerStyle_List();
			Init_LayerStyle_Slab();
			Init_TextStyle_Form();
			Init_TextStyle_GenNote();
			Init_TextStyle_Plan();
			Init_TextStyle_Column();
			Init_TextStyle_Section();
			Init_TextStyle_List();
			Init_TextStyle_Slab();
			Init_PlanDimStyle();
			Init_SectionDimStyle();
			Init_ListDimStyle();
			// An existing GeneratedDwgs is reset in place; a new one is created only when the
			// field is null.
			if(GeneratedDwgs==null)
			{
				GeneratedDwgs = new Parameters.GeneratedDwgs();
			}
			else
			{
				GeneratedDwgs.Initialize();
			}
			Init_ProjectStatus();
			Init_Preference();
			Init_IsMaxRebarSimilarFloor();
			Init_HatchStyle_List();
		}
		/// <summary>
		/// Each per-floor map gets one entry for every floor that DBManager holds when this runs.
		/// Floors added later get no entry until InitializeWithFloor runs again.
		/// </summary>
		public void InitializeWithFloor()
		{
			Init_BeamCode_WithFloor();
			Init_ColumnCode_WithFloor();
			Init_WallCode_WithFloor();
			Init_OutputOption();
		}
		/// <summary>
		/// The map is emptied, or created, and then refilled. In the form view the line layer takes
		/// key 0 and the two text layers take keys 1 and 2.
		/// </summary>
		private void Init_LayerStyle_Form()
		{		
			if(mapLineLayerStyle_Form==null)
			{
				mapLineLayerStyle_Form = new Settings.T_LineLayerStyle_Map();
			}
			else
			{
				mapLineLayerStyle_Form.Clear();
			}
			Settings.LineLayerStyle line;
			line = new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("LAYOUTLINE"), "01", 1, 0, 0, 40, "");
			mapLineLayerStyle_Form.Add(0, line);

			if(mapTextLayerStyle_Form==null)
			{
				mapTextLayerStyle_Form = new Settings.T_TextLayerStyle_Map();
			}
			else
			{
				mapTextLayerStyle_Form.Clear();
			}
			Settings.TextLayerStyle txt;
			txt = new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("LAYTOUTTEXT"), "02", 7, NORBEVIA.Resource.TC._K("LAYTOUTTEXT"));
			mapTextLayerStyle_Form.Add(1, txt);
			txt = new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("ITEMTEXT"), "100", 7, NORBEVIA.Resource.TC._K("COMMENT_2"));
			mapTextLayerStyle_Form.Add(2, txt);
		}
		/// <summary>
		/// Same pattern as the form view, with the line layer at key 0 and the text layer at key 1.
		/// After Clear the map is replaced by a new one, so the result is a fresh map on either
		/// path.
		/// </summary>
		private void Init_LayerStyle_GenNote()
		{
			if(mapLineLayerStyle_GenNote==null)
			{
				mapLineLayerStyle_GenNote = new Settings.T_LineLayerStyle_Map();
			}
			else
			{
				mapLineLayerStyle_GenNote.Clear();
			}
			mapLineLayerStyle_GenNote = new Settings.T_LineLayerStyle_Map();
			Settings.LineLayerStyle line;
			line = new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("NOTELINE"), "03", 7, 0, 0, 15, "");
			mapLineLayerStyle_GenNote.Add(0, line);

			if(mapTextLayerStyle_GenNote==null)
			{
				mapTextLayerStyle_GenNote = new Settings.T_TextLayerStyle_Map();
			}
			else
			{
				mapTextLayerStyle_GenNote.Clear();
			}
			Settings.TextLayerStyle txt;
			txt = new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("ITEMTEXT"), "200", 3, NORBEVIA.Resource.TC._K("COMMENT_1"));
			mapTextLayerStyle_GenNote.Add(1, txt);
		}
		/// <summary>
		/// Line layers use keys 0 to 22, plus 46 for nodes, and text layers use 23 to 45, so a key
		/// names one style in only one of the two maps. Most element layers come in line and text
		/// pairs with the same TC._K name and the same second and third values, for example PILE2
		/// with "4" and 3 in both.
		/// </summary>
		private void Init_LayerStyle_Plan()
		{
			if(mapLineLayerStyle_Plan==null)
			{
				mapLineLayerStyle_Plan = new Settings.T_LineLayerStyle_Map();
			}
			else
			{
				mapLineLayerStyle_Plan.Clear();
			}
			mapLineLayerStyle_Plan.Add(0 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("AXIS2"), "1", 1, 108, 108, 15, ""));
			mapLineLayerStyle_Plan.Add(1 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("DIMENSIONLINE"), "2", 254, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(2 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("AXISLINE"), "3", 7, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(3 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("PILE2"), "4", 3, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(4 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A14_Footing"), "5", 3, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(5 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A18_Column"), "6", 2, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(6 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("WALL(MEMB)"), "7", 4, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(7 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("RETAININGWALL(PLATE)"), "8", 4, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(8 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A17_Brace"), "9", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(9 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER(STN)"), "10", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(10,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER(SEC)"), "11", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(11,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT(STN)"), "12", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(12,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM(STN)"), "13", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(13,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM(SEC)"), "14", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(14,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT(STN)"), "15", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(15,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("____SLAB"), "16", 3, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(16,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_CANT"), "17", 3, 0, 103, 15, ""));
			mapLineLayerStyle_Plan.Add(17,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("COLUMN_S"), "18", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(18,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_S"), "19", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(19,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT_S"), "20", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(20,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM_S"), "21", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(21,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT_S"), "22", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(22,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_S"), "23", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Plan.Add(46,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("NODE"), "24", 3, 0, 103, 15, ""));
			
			if(mapTextLayerStyle_Plan==null)
			{
				mapTextLayerStyle_Plan = new Settings.T_TextLayerStyle_Map();
			}
			else
			{
				mapTextLayerStyle_Plan.Clear();
			}
			mapTextLayerStyle_Plan.Add(23,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("DRAWINGNAME_COMM"), "101", 1, NORBEVIA.Resource.TC._K("COMMENT_4")));
			mapTextLayerStyle_Plan.Add(24,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("DIMENSIONTEXT2"), "2", 254,  NORBEVIA.Resource.TC._K("COMMENT_3")));
			mapTextLayerStyle_Plan.Add(25,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("AXISNAME"), "3", 7, ""));
			mapTextLayerStyle_Plan.Add(26,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("PILE2"), "4", 3, ""));
			mapTextLayerStyle_Plan.Add(27,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A14_Footing"),"5", 3, ""));
			mapTextLayerStyle_Plan.Add(28,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A18_Column"), "6", 2, ""));
			mapTextLayerStyle_Plan.Add(29,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("WALL(MEMB)"), "7", 4, ""));
			mapTextLayerStyle_Plan.Add(30,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("RETAININGWALL(PLATE)"), "8", 4, ""));
			mapTextLayerStyle_Plan.Add(31,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A17_Brace"), "9", 6, ""));
			mapTextLayerStyle_Plan.Add(32,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER(STN)"), "10", 6, ""));
			mapTextLayerStyle_Plan.Add(33,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER(SEC)"), "11", 6, ""));
			mapTextLayerStyle_Plan.Add(34,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT(STN)"), "12", 6, ""));
			mapTextLayerStyle_Plan.Add(35,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM(STN)"), "13", 6, ""));
			mapTextLayerStyle_Plan.Add(36,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM(SEC)"), "14", 6, ""));
			mapTextLayerStyle_Plan.Add(37,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT(STN)"), "15", 6, ""));
			mapTextLayerStyle_Plan.Add(38,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("____SLAB"), "16", 3, ""));
			mapTextLayerStyle_Plan.Add(39,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_CANT"), "17", 3, ""));
			mapTextLayerStyle_Plan.Add(40,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("COLUMN_S"), "18", 2, ""));
			mapTextLayerStyle_Plan.Add(41,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_S"), "19", 2, ""));
			mapTextLayerStyle_Plan.Add(42,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT_S"), "20", 2, ""));
			mapTextLayerStyle_Plan.Add(43,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM_S"), "21", 2, ""));
			mapTextLayerStyle_Plan.Add(44,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT_S"), "22", 2, ""));
			mapTextLayerStyle_Plan.Add(45,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_S"), "23", 2, ""));
		}
		/// <summary>
		/// Line keys run from 0 to 24 but skip 12 and 15, and text keys run from 25 to 47. The wall
		/// text layers use the names WALL_MEMB and WALL_PLATE, where the line layers use WALL(MEMB)
		/// and RETAININGWALL(PLATE).
		/// </summary>
		private void Init_LayerStyle_Section()
		{
			if(mapLineLayerStyle_Section==null)
			{
				mapLineLayerStyle_Section = new Settings.T_LineLayerStyle_Map();
			}
			else
			{
				mapLineLayerStyle_Section.Clear();
			}
			mapLineLayerStyle_Section.Add (0 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("AXIS2"), "1", 1, 108, 108, 15, ""));
			mapLineLayerStyle_Section.Add (1 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("DIMENSIONLINE"), "2", 254, 0, 0, 15, ""));
			mapLineLayerStyle_Section.Add (2 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("AXISLINE"), "3", 7, 0, 0, 15, ""));
			mapLineLayerStyle_Section.Add (3 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("PILE2"), "4", 3, 0, 0, 15, ""));
			mapLineLayerStyle_Section.Add (4 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A14_Footing"), "5", 3, 0, 0, 15, ""));
			mapLineLayerStyle_Section.Add (5 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A18_Column"), "6", 2, 0, 0, 15, ""));
			mapLineLayerStyle_Section.Add (6 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("WALL(MEMB)"), "7", 4, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (7 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("RETAININGWALL(PLATE)"), "8", 4, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (8 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A17_Brace"), "9", 6, 0, 0, 15, ""));
			mapLineLayerStyle_Section.Add (9 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("WALLOPEN"), "9", 6, 0,101, 15, ""));
			mapLineLayerStyle_Section.Add (10,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("WALLOPENX"), "9", 6, 100, 100, 15, ""));
			mapLineLayerStyle_Section.Add (11,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER"), "10", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (13,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT"), "12", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (14,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("A30_Beam"), "13", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (16,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT"), "15", 6, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (17,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("____SLAB"), "16", 3, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (18,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_CANT"), "17", 3, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (19,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("COLUMN_S"), "18", 2, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (20,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_S"), "19", 2, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (21,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT_S"), "20", 2, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (22,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM_S"), "21", 2, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (23,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT_S"), "22", 2, 0, 103, 15, ""));
			mapLineLayerStyle_Section.Add (24,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_S"), "23", 2, 0, 103, 15, ""));

			if(mapTextLayerStyle_Section==null)
			{
				mapTextLayerStyle_Section = new Settings.T_TextLayerStyle_Map();
			}
			else
			{
				mapTextLayerStyle_Section.Clear();
			}
			mapTextLayerStyle_Section.Add(25,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("DRAWINGNAME_COMM"), "101", 1, NORBEVIA.Resource.TC._K("COMMENT_5")));
			mapTextLayerStyle_Section.Add(26,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("DIMENSIONTEXT2"), "2", 254,""));
			mapTextLayerStyle_Section.Add(27,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("AXISNAME"), "3", 7, ""));
			mapTextLayerStyle_Section.Add(28,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("PILE2"), "4", 3, ""));
			mapTextLayerStyle_Section.Add(29,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A14_Footing"),"5", 3, ""));
			mapTextLayerStyle_Section.Add(30,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A18_Column"), "6", 2, ""));
			mapTextLayerStyle_Section.Add(31,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("WALL_MEMB"), "7", 4, ""));
			mapTextLayerStyle_Section.Add(32,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("WALL_PLATE"), "8", 4, ""));
			mapTextLayerStyle_Section.Add(33,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A17_Brace"), "9", 6, ""));
			mapTextLayerStyle_Section.Add(34,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("WALLOPEN"), "10", 6, ""));
			mapTextLayerStyle_Section.Add(35,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("WALLOPENX"), "11", 6, ""));
			mapTextLayerStyle_Section.Add(36,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER"), "12", 6, ""));
			mapTextLayerStyle_Section.Add(37,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT"), "13", 6, ""));
			mapTextLayerStyle_Section.Add(38,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("A30_Beam"), "14", 6, ""));
			mapTextLayerStyle_Section.Add(39,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT"), "15", 6, ""));
			mapTextLayerStyle_Section.Add(40,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("____SLAB"), "16", 3, ""));
			mapTextLayerStyle_Section.Add(41,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_CANT"), "17", 3, ""));
			mapTextLayerStyle_Section.Add(42,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("COLUMN_S"), "18", 2, ""));
			mapTextLayerStyle_Section.Add(43,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_S"), "19", 2, ""));
			mapTextLayerStyle_Section.Add(44,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("GIRDER_CANT_S"), "20", 2, ""));
			mapTextLayerStyle_Section.Add(45,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM_S"), "21", 2, ""));
			mapTextLayerStyle_Section.Add(46,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("BEAM_CANT_S"), "22", 2, ""));
			mapTextLayerStyle_Section.Add(47,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_S"), "23", 2, ""));
		}
		/// <summary>
		/// Line keys are 0 to 6 plus 17 and 18, and text keys are 7 to 16, so the two maps still
		/// never share a key. Every list text layer except the drawing name uses the second value
		/// "33" and the third value 7.
		/// </summary>
		private void Init_LayerStyle_List()
		{
			if(mapLineLayerStyle_List==null)
			{
				mapLineLayerStyle_List = new Settings.T_LineLayerStyle_Map();
			}
			else
			{
				mapLineLayerStyle_List.Clear();
			}
			mapLineLayerStyle_List.Add(0 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("DRAWING_LINE"), "26", 1, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(1 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SECTION_LINE"),"27", 2, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(2 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("STIRRUP_HOOP"), "28", 6, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(3 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("MAINBAR"), "29", 7, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(4 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SKINBAR"), "30", 7, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(5 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("RL_STEEL"), "31", 4, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(6 ,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("DIMENSIONLINE"), "32", 3, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(17,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SEPERATE_LINE"),"29", 7, 0, 0, 15, ""));
			mapLineLayerStyle_List.Add(18,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SECTION_SYMBOL"), "29", 7, 0, 0, 15, ""));

			if(mapTextLayerStyle_List==null)
			{
				mapTextLayerStyle_List = new Settings.T_TextLayerStyle_Map();
			}
			else
			{
				mapTextLayerStyle_List.Clear();
			}
			mapTextLayerStyle_List.Add(7,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("DRAWINGNAME_COMM"), "101", 1, ""));
			mapTextLayerStyle_List.Add(8,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("FLOORSYMBOL"), "33", 7, ""));
			mapTextLayerStyle_List.Add(9,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("DIMENSIONTEXT2"), "33", 7, ""));
			mapTextLayerStyle_List.Add(10,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("ITEMTEXT"),"33", 7, ""));
			mapTextLayerStyle_List.Add(11,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("RL_NAME"), "33", 7, ""));
			mapTextLayerStyle_List.Add(12,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SECTIONTEXT"), "33", 7, ""));
			mapTextLayerStyle_List.Add(14,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("MAINBAR"), "33", 7, ""));
			mapTextLayerStyle_List.Add(13,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("STIRRUP_TEXT"), "33", 7, ""));
			mapTextLayerStyle_List.Add(15,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SKINBAR"), "33", 7, ""));
			mapTextLayerStyle_List.Add(16,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("RL_STEEL"), "33", 7, ""));
		}
		/// <summary>
		/// Slab line keys are 0, 1, 4 to 8 and 10; text keys are 2, 3 and 9. The top and bottom
		/// rebar lines both use "26" and differ only in their third values, 5 and 1.
		/// </summary>
		private void Init_LayerStyle_Slab()
		{			
			if(mapLineLayerStyle_Slab==null)
			{
				mapLineLayerStyle_Slab = new Settings.T_LineLayerStyle_Map();
			}
			else
			{
				mapLineLayerStyle_Slab.Clear();
			}
			mapLineLayerStyle_Slab.Add(0,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_REBARLINE_TOP"), "26", 5, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(4,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_REBARDIM_TOP"), "27", 3, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(1,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_REBARLINE_BOT"), "26", 1, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(5,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_REBARDIM_BOT"), "27", 3, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(6,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_OUTLINE"), "27", 6, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(10,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_OPENING"), "27", 6, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(7,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_BASICREBAR_OUTLINE"), "27", 3, 0, 0, 15, ""));
			mapLineLayerStyle_Slab.Add(8,new Settings.LineLayerStyle(NORBEVIA.Resource.TC._K("SLAB_BASICREBAR"), "26", 1, 0, 0, 15, ""));			
			if(mapTextLayerStyle_Slab==null)
			{
				mapTextLayerStyle_Slab = new Settings.T_TextLayerStyle_Map();
			}
			else
			{
				mapTextLayerStyle_Slab.Clear();
			}
			mapTextLayerStyle_Slab.Add(2,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_REBARTEXT_TOP"), "101",3, ""));
			mapTextLayerStyle_Slab.Add(3,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_REBARTEXT_BOT"), "101", 3, ""));
			mapTextLayerStyle_Slab.Add(9,new Settings.TextLayerStyle(NORBEVIA.Resource.TC._K("SLAB_BASICREBAR_TEXT"), "101", 2, ""));
		}
		/// <summary>
		/// Keys 0, 1 and 3 to 6 are filled; there is no entry at 2. Column and wall hatches use 252
		/// and 2.0. The four slab hatches use 1 to 4 with 10.0. All six use the pattern name
		/// ANSI37.
		/// </summary>
		private void Init_HatchStyle_List()
		{
			if (_hatchStyleMap == null)
			{
                _hatchStyleMap = new Settings.T_HatchStyle_Map();
			}
			else
			{
                _hatchStyleMap.Clear();
			}

            _hatchStyleMap.Add(0, new Settings.HatchStyle(NORBEVIA.Resource.TC._K("A18_Column"),252, "ANSI37", 2.0, NORBEVIA.Resource.TC._K("COLUMN HATCH")));
            _hatchStyleMap.Add(1, new Settings.HatchStyle(NORBEVIA.Resource.TC._K("A13_Wall"),252, "ANSI37", 2.0, NORBEVIA.Resource.TC._K("SHEARWALL HATCH")));
            _hatchStyleMap.Add(3, new Settings.HatchStyle(NORBEVIA.Resource.TC._K("SLAB_SUB_BOT"), 4, "ANSI37", 10.0, NORBEVIA.Resource.TC._K("SUBBOT_SLABHATCH")));
            _hatchStyleMap.Add(4, new Settings.HatchStyle(NORBEVIA.Resource.TC._K("SLAB_SUB_TOP"), 1, "ANSI37", 10.0, NORBEVIA.Resource.TC._K("SUBTOP_SLABHATCH")));
            _hatchStyleMap.Add(5, new Settings.HatchStyle(NORBEVIA.Resource.TC._K("SLAB_MAIN_BOT"), 2, "ANSI37", 10.0, NORBEVIA.Resource.TC._K("MAINBOT_SLABHATCH")));
            _hatchStyleMap.Add(6, new Settings.HatchStyle(NORBEVIA.Resource.TC._K("SLAB_MAIN_TOP"), 3, "ANSI37", 10.0, NORBEVIA.Resource.TC._K("MAINTOP_SLABHATCH")));
		}
		/// <summary>
		/// The text style maps share key meanings. Wherever keys 8, 11 and 13 to 18 appear, they
		/// carry the same TC._K entry, so key 11 is always DRAWING_NAME. Key 9 is the exception: it
		/// is CONSTNAME here and ITEM in the general note and list maps. Every flag argument is
		/// false in every map.
		/// </summary>
		private void Init_TextStyle_Form()
		{
			if(mapTextStyle_Form==null)
			{
				mapTextStyle_Form = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_Form.Clear();
			}
			mapTextStyle_Form.Add(0, new Settings.TextStyle(NORBEVIA.Resource.TC._K("LAYTOUTTEXT"),	this.initFont, 4.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(1, new Settings.TextStyle(NORBEVIA.Resource.TC._K("COMPANY_NAME"),	this.initFont, 5.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(2, new Settings.TextStyle(NORBEVIA.Resource.TC._K("NO."),		this.initFont, 4.000000, false, false, false, 1, ""));			
			mapTextStyle_Form.Add(9, new Settings.TextStyle(NORBEVIA.Resource.TC._K("CONSTNAME"),	this.initFont, 4.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(11, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DRAWING_NAME"),	this.initFont, 4.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(3, new Settings.TextStyle(NORBEVIA.Resource.TC._K("_DRAWINGNUMBER"),this.initFont, 4.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(12, new Settings.TextStyle(NORBEVIA.Resource.TC._K("_SCALE"),		this.initFont, 3.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(4, new Settings.TextStyle(NORBEVIA.Resource.TC._K("_CHARGE"),		this.initFont, 3.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(5, new Settings.TextStyle(NORBEVIA.Resource.TC._K("REVISION_NO"),this.initFont, 3.000000, false, false, false, 1, ""));
			mapTextStyle_Form.Add(6, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DATETIME"),	this.initFont, 3.000000, false, false, false, 1, ""));
		}
		/// <summary>
		/// Key 16 is the only entry with 0.8 as its seventh argument, and SYMBOL_AXIS2 has that
		/// value in every map that contains it. Keys 9 and 10 both carry ITEM, with third values
		/// 4.0 and 3.0.
		/// </summary>
		private void Init_TextStyle_GenNote()
		{
			if(mapTextStyle_GenNote==null)
			{
				mapTextStyle_GenNote = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_GenNote.Clear();
			}
			mapTextStyle_GenNote.Add(7,	new Settings.TextStyle(NORBEVIA.Resource.TC._K("TITLE"),		this.initFont, 5.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(9,	new Settings.TextStyle(NORBEVIA.Resource.TC._K("ITEM"),		this.initFont, 4.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(11, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DRAWING_NAME"),	this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(17, new Settings.TextStyle(NORBEVIA.Resource.TC._K("NUMBER"),		this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(13, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_AXIS2"),	this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(14, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_INSIDE"),	this.initFont, 2.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(16, new Settings.TextStyle(NORBEVIA.Resource.TC._K("SYMBOL_AXIS2"),	this.initFont, 3.0, false, false, false, 0.8, ""));
			mapTextStyle_GenNote.Add(8,	new Settings.TextStyle(NORBEVIA.Resource.TC._K("FLOORSYMBOL"),	this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_GenNote.Add(10, new Settings.TextStyle(NORBEVIA.Resource.TC._K("ITEM"), this.initFont, 3.0, false, false, false, 1, ""));
		}
		private void Init_TextStyle_Plan()
		{
			if(mapTextStyle_Plan==null)
			{
				mapTextStyle_Plan = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_Plan.Clear();
			}
			mapTextStyle_Plan.Add(11,new Settings.TextStyle(NORBEVIA.Resource.TC._K("DRAWING_NAME"),this.initFont, 5.0, false, false, false, 1, ""));
			mapTextStyle_Plan.Add(13,new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_AXIS2"),this.initFont, 4.0, false, false, false, 1, ""));
			mapTextStyle_Plan.Add(14,new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_INSIDE"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Plan.Add(15,new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_SEC"),this.initFont,3.0, false, false, false, 1, ""));
			mapTextStyle_Plan.Add(16,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SYMBOL_AXIS2"), this.initFont, 4.0, false, false, false, 0.8, ""));
			mapTextStyle_Plan.Add(17,new Settings.TextStyle(NORBEVIA.Resource.TC._K("NUMBER"),this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Plan.Add(18,new Settings.TextStyle(NORBEVIA.Resource.TC._K("_SPECIALCOMMENT"),this.initFont, 4.0, false, false, false, 1, ""));
		}
		/// <summary>
		/// The column map equals the plan map except at key 16, whose third value is 6.0 here and
		/// 4.0 in the plan.
		/// </summary>
		private void Init_TextStyle_Column()
		{
			if(mapTextStyle_Column==null)
			{
				mapTextStyle_Column = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_Column.Clear();
			}
			mapTextStyle_Column.Add(11, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DRAWING_NAME"), this.initFont, 5.0, false, false, false, 1, ""));
			mapTextStyle_Column.Add(13, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_AXIS2"), this.initFont, 4.0, false, false, false, 1, ""));
			mapTextStyle_Column.Add(14, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_INSIDE"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Column.Add(15, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_SEC"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Column.Add(16,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SYMBOL_AXIS2"), this.initFont, 6.0, false, false, false, 0.8, ""));
			mapTextStyle_Column.Add(17, new Settings.TextStyle(NORBEVIA.Resource.TC._K("NUMBER"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Column.Add(18, new Settings.TextStyle(NORBEVIA.Resource.TC._K("_SPECIALCOMMENT"), this.initFont, 4.0, false, false, false, 1, ""));
		}
		/// <summary>
		/// Same entries and values as the plan map, plus FLOORSYMBOL at key 8 with 3.0.
		/// </summary>
		private void Init_TextStyle_Section()
		{
			if(mapTextStyle_Section==null)
			{
				mapTextStyle_Section = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_Section.Clear();
			}
			mapTextStyle_Section.Add(11, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DRAWING_NAME"), this.initFont, 5.0, false, false, false, 1, ""));
			mapTextStyle_Section.Add(13, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_AXIS2"), this.initFont, 4.0, false, false, false, 1, ""));
			mapTextStyle_Section.Add(14, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_INSIDE"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Section.Add(15, new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_SEC"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Section.Add(16,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SYMBOL_AXIS2"), this.initFont, 4.0, false, false, false, 0.8, ""));
			mapTextStyle_Section.Add(17, new Settings.TextStyle(NORBEVIA.Resource.TC._K("NUMBER"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Section.Add(8, new Settings.TextStyle(NORBEVIA.Resource.TC._K("FLOORSYMBOL"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Section.Add(18, new Settings.TextStyle(NORBEVIA.Resource.TC._K("_SPECIALCOMMENT"), this.initFont, 4.0, false, false, false, 1, ""));
		}
		private void Init_TextStyle_List()
		{
			if(mapTextStyle_List==null)
			{
				mapTextStyle_List = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_List.Clear();
			}
			mapTextStyle_List.Add(11,new Settings.TextStyle(NORBEVIA.Resource.TC._K("DRAWING_NAME"), this.initFont, 5.0, false, false, false, 1, ""));
			mapTextStyle_List.Add(15,new Settings.TextStyle(NORBEVIA.Resource.TC._K("DIM_SEC"), this.initFont, 2.0, false, false, false, 1, ""));
			mapTextStyle_List.Add(17,new Settings.TextStyle(NORBEVIA.Resource.TC._K("NUMBER"), this.initFont, 4.0, false, false, false, 1, ""));
			mapTextStyle_List.Add(8,new Settings.TextStyle(NORBEVIA.Resource.TC._K("FLOORSYMBOL"), this.initFont, 4.0, false, false, false, 1, ""));
			mapTextStyle_List.Add(9,new Settings.TextStyle(NORBEVIA.Resource.TC._K("ITEM"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_List.Add(18,new Settings.TextStyle(NORBEVIA.Resource.TC._K("_SPECIALCOMMENT"), this.initFont, 4.0, false, false, false, 1, ""));
		}
		/// <summary>
		/// Keys 19 to 23 appear only in the slab map. The rebar diameter, rebar length and
		/// dimension styles use a third value of 1.0; the basic rebar and zone rebar texts use 3.0.
		/// </summary>
		private void Init_TextStyle_Slab()
		{
			if(mapTextStyle_Slab==null)
			{
				mapTextStyle_Slab = new Settings.T_TextStyle_Map();
			}
			else
			{
				mapTextStyle_Slab.Clear();
			}
			mapTextStyle_Slab.Add(19,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SLAB_REBAR_DIA"), this.initFont, 1.0, false, false, false, 1, ""));
			mapTextStyle_Slab.Add(20,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SLAB_REBAR_LENGTH"), this.initFont, 1.0, false, false, false, 1, ""));
			mapTextStyle_Slab.Add(21,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SLAB_DIM"), this.initFont, 1.0, false, false, false, 1, ""));
			mapTextStyle_Slab.Add(22,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SLAB_BASICREBAR_TEXT"), this.initFont, 3.0, false, false, false, 1, ""));
			mapTextStyle_Slab.Add(23,new Settings.TextStyle(NORBEVIA.Resource.TC._K("SLAB_ZONE_REBAR"), this.initFont, 3.0, false, false, false, 1, ""));

		}
		/// <summary>
		/// Resets the beam defaults that do not depend on floors, reading bar sizes from the
		/// current rebar reference. An existing beamcode keeps its object, and only its two side
		/// bar tables are emptied before they are refilled below.
		/// </summary>
		public void Init_BeamCode_WithoutFloor()
		{
			#region Rebar Distance
			if(beamcode==null)
			{
				beamcode = new Codes.BeamCode();
			}
			else
			{
				if(beamcode.SideBars_Beam==null)
				{
					beamcode.SideBars_Beam = new T_SkinBarStruc_List();
				}
				else 
				{
					beamcode.SideBars_Beam.Clear();
				}

				if(beamcode.SideBars_FBeam==null)
				{
					beamcode.SideBars_FBeam = new T_SkinBarStruc_List();
				}
				else 
				{
					beamcode.SideBars_FBeam.Clear();
				}
			}

			// Needs RebarRefMap loaded with a current reference that has at least one size. Index
			// 0 and the last index give the smallest and largest names, which become the main bar
			// and stirrup limits.
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			beamcode.Cover_Inner = 25;
			beamcode.Cover_Outer = 25;
			beamcode.MainBarDia_Min = rr.RebarSizes[0].Name;
			beamcode.MainBarDia_Max = rr.RebarSizes[rr.RebarSizes.Length - 1].Name;
			beamcode.MainBarAcAtRo_Min = 0.25;
			beamcode.MainBarAcAtRo_Max = 1;
			beamcode.MainBarAcAtRoEnd_Min = 0.5;
			beamcode.MainBarAcAtRoEnd_Max = 1;
			beamcode.StirrupDia_Min = rr.RebarSizes[0].Name;
			beamcode.StirrupDia_Max = rr.RebarSizes[rr.RebarSizes.Length-1].Name;
			beamcode.StirrupRo_Min = 0.002;
			beamcode.StirrupRo_Max = 0.004;
			// The side bar rows cover consecutive ranges in their first two arguments, meeting end
			// to end: 0 to 600, 600 to 900, 900 to 1200, 1200 to 1500, and 1500 to 100000. The
			// next two arguments rise by 2 and by 1 from one row to the next.
			SkinBarStruc rebarsm = new SkinBarStruc(0, 600, 0, 0, rr.GetDiaName(10),1000);
			beamcode.SideBars_Beam.Add(rebarsm);
			rebarsm = new SkinBarStruc(600, 900, 2, 1, rr.GetDiaName(10),1000);
			beamcode.SideBars_Beam.Add(rebarsm);
			rebarsm = new SkinBarStruc(900, 1200, 4, 2, rr.GetDiaName(10),1000);
			beamcode.SideBars_Beam.Add(rebarsm);
			rebarsm = new SkinBarStruc(1200, 1500, 6, 3, rr.GetDiaName(10),1000);
			beamcode.SideBars_Beam.Add(rebarsm);
			rebarsm = new SkinBarStruc(1500, 100000, 8, 4, rr.GetDiaName(10),1000);
			beamcode.SideBars_Beam.Add(rebarsm);

			// The FBeam table steps by 450 after the first 600 (600 to 1050, 1050 to 1500, 1500 to
			// 1950, 1950 to 2400). It has a sixth row from 2400 to 100000 with 10 and 5.
			rebarsm = new SkinBarStruc(0, 600, 0, 0, rr.GetDiaName(10),1000);
			beamcode.SideBars_FBeam.Add(rebarsm);
			rebarsm = new SkinBarStruc(600, 1050, 2, 1, rr.GetDiaName(10),1000);
			beamcode.SideBars_FBeam.Add(rebarsm);
			rebarsm = new SkinBarStruc(1050, 1500, 4, 2, rr.GetDiaName(10),1000);
			beamcode.SideBars_FBeam.Add(rebarsm);
			rebarsm = new SkinBarStruc(1500, 1950, 6, 3, rr.GetDiaName(10),1000);
			beamcode.SideBars_FBeam.Add(rebarsm);
			rebarsm = new SkinBarStruc(1950, 2400, 8, 4, rr.GetDiaName(10),1000);
			beamcode.SideBars_FBeam.Add(rebarsm);
			rebarsm = new SkinBarStruc(2400, 100000, 10, 5, rr.GetDiaName(10),1000);
			beamcode.SideBars_FBeam.Add(rebarsm);
			beamcode.GroupingRatio_Rebar = 0.01;
			beamcode.Dia_WidthSupportBarBeam = rr.GetDiaName(10);
			beamcode.Space_WidthSupportBarBeam = 1000;
			beamcode.Dia_WidthSupportBarFBeam = rr.GetDiaName(10);
			beamcode.Space_WidthSupportBarFBeam = 1000;

			beamcode.Show_WarningMessageBox = true;

			// Girders and beams are given identical factors. The one info object is refilled with
			// the same six values before each of the two assignments.
			Codes.BeamRebarAssignInfo bInfo = new DBMS.AppDB.DataClass.Codes.BeamRebarAssignInfo();
			bInfo.TopExFactor = 0.25;
			bInfo.TopInFactor = 0.25;
			bInfo.BotExFactor = 0.10;
			bInfo.BotInFactor = 0.15;
			bInfo.StirrupEnd = 0.25;
			bInfo.StirrupMid = 0.50;
			beamcode.GirderRebarAssignInfo = bInfo;
			bInfo.TopExFactor = 0.25;
			bInfo.TopInFactor = 0.25;
			bInfo.BotExFactor = 0.10;
			bInfo.BotInFactor = 0.15;
			bInfo.StirrupEnd = 0.25;
			bInfo.StirrupMid = 0.50;
			beamcode.BeamRebarAssignInfo = bInfo;

			beamcode.RebarSpliceMethod = 1;
			beamcode.BeamRebarSectViewStyle = 2;
			beamcode.ShowAxisDimension = true;
			beamcode.BeamGroupingLengthTolerance = 50;
			beamcode.BeamSideBarDia = rr.GetDiaName(10);
			
			#endregion
		}
		/// <summary>
		/// Gives every floor the same automatic diameters for girders and for beams. Any diameters
		/// stored for floors earlier are cleared first when beamcode already exists.
		/// </summary>
		public void Init_BeamCode_WithFloor()
		{
			if(beamcode==null)
			{
				beamcode = new Codes.BeamCode();
			}
			else
			{
				if(this.beamcode.GirderDiameters_Auto==null)
				{
					beamcode.GirderDiameters_Auto = new T_MultipleDiaStruct_Map();
				}
				else 
				{
					this.beamcode.GirderDiameters_Auto.Clear();
				}

				if(this.beamcode.BemDiameters_Auto==null)
				{
					beamcode.BemDiameters_Auto = new T_MultipleDiaStruct_Map();
				}
				else 
				{
					this.beamcode.BemDiameters_Auto.Clear();
				}
			}

			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			// Takes the size named by GetDiaName(10) and the three sizes after it in RebarSizes,
			// then reverses the list so the largest comes first. If that name sits at index 5, the
			// list is sizes 8, 7, 6, 5. The reference needs at least three sizes after that index.
			int index = rr.GetRebarIndexOf(rr.GetDiaName(10));
			List <string> rebarStringList = new List<string>();
			for (int i = index; i < index + 4; i++)
			{
				rebarStringList.Add(rr.RebarSizes[i].Name);
			}
			rebarStringList.Reverse();

			#region Rebar Diameters
			int nFloorKey = 0;
			MultipleDiaStruct multipleDiastruct = new MultipleDiaStruct(4);

			Floor pFlrInfo = null;
            // DBManager hands out floors by position. Iteration starts at GetFloorStartPosition,
            // and GetFloorNextData fills the key and the floor and advances the position. The loop
            // ends once the position is no longer positive.
            int iPosFloor = DBManager.Instance.GetFloorStartPosition();
			while(iPosFloor > 0)
			{
				DBManager.Instance.GetFloorNextData(ref iPosFloor, ref nFloorKey, ref pFlrInfo);
				// A MultipleDiaStruct is built from the shared list for each floor, first for the
				// girder map and then for the beam map. The map key is the floor key that
				// GetFloorNextData returned.
				multipleDiastruct = new MultipleDiaStruct(rebarStringList);
				beamcode.GirderDiameters_Auto.Add(nFloorKey, multipleDiastruct);
				multipleDiastruct = new MultipleDiaStruct(rebarStringList);
				beamcode.BemDiameters_Auto.Add(nFloorKey, multipleDiastruct);
			}
			beamcode.Show_WarningMessageBox = true;
			beamcode.ShowStirrupLeg = true;
			beamcode.ShowSidebar = true;
			
			#endregion


		}
		/// <summary>
		/// Only scalar defaults are written here; nothing is cleared. The ratios are fractions:
		/// 0.01 to 0.04 for main bars, 0.002 to 0.01 for stirrups, and 0.003 as the non-seismic
		/// minimum.
		/// </summary>
		public void Init_ColumnCode_WithoutFloor()
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			if(columncode==null)
			{
				columncode = new Codes.ColumnCode();
			}
			columncode.Cover_Inner = 25;
			columncode.Cover_Outer = 25;
			columncode.MainBarDia_Min = rr.RebarSizes[0].Name;
			columncode.MainBarDia_Max = rr.RebarSizes[rr.RebarSizes.Length-1].Name;
			columncode.MainBarRo_Min = 0.01;
			columncode.MainBarRo_Max = 0.04;
			columncode.StirrupDia_Min = rr.RebarSizes[0].Name;
			columncode.StirrupDia_Max = rr.RebarSizes[rr.RebarSizes.Length - 1].Name;
			columncode.StirrupRo_Min = 0.002;
			columncode.StirrupRo_Max = 0.01;
			columncode.ColGroupingRatio_Rebar = 0.01;
			columncode.BraceGroupingRatio_Rebar = 0.01;
			columncode.ColumnRebarSpliceMethod = 1;
			columncode.BraceRebarSpliceMethod = 1;
			columncode.RcBracePlanDisplay = true;
			columncode.RcBraceDiplayAngle = 0.5235987755982988;	// toRadian(30)
			columncode.RcBraceDiplayCutDistance = 900;
			columncode.MainBarRoNonSeismic_Min = 0.003;

		}
		/// <summary>
		/// Columns use three sizes instead of four. With GetDiaName(10) at index 5, each floor gets
		/// sizes 7, 6, 5. Braces get one diameter pair shared by all floors. The brace display
		/// values repeat those set in Init_ColumnCode_WithoutFloor.
		/// </summary>
		public void Init_ColumnCode_WithFloor()
		{
			if(columncode==null)
			{
				columncode = new Codes.ColumnCode();
			}
			else 
			{
				if(columncode.ColDiameters_Auto==null)
				{
					columncode.ColDiameters_Auto = new T_MultipleDiaStruct_Map();
				}
				else
				{
					columncode.ColDiameters_Auto.Clear();
				}
			}

			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			int index = rr.GetRebarIndexOf(rr.GetDiaName(10));
			List <string> rebarStringList = new List<string>();
			for (int i = index; i < index + 3; i++)
			{
				rebarStringList.Add(rr.RebarSizes[i].Name);
			}
			rebarStringList.Reverse();

			#region Rebar Diameters
			int nFloorKey = 0;
			MultipleDiaStruct multipleDiastruct;
			Floor pFlrInfo = null;
            int iPosFloor = DBManager.Instance.GetFloorStartPosition();
			while(iPosFloor > 0)
			{
				DBManager.Instance.GetFloorNextData(ref iPosFloor, ref nFloorKey, ref pFlrInfo);				
				multipleDiastruct = new MultipleDiaStruct(rebarStringList);
				columncode.ColDiameters_Auto.Add(nFloorKey, multipleDiastruct);
			}
			// Brace
			columncode.BraceDiameters_Auto.Dia1 = rr.GetDiaName(10);
			columncode.BraceDiameters_Auto.Dia2 = rr.GetDiaName(10);
			// Plan Display
			columncode.RcBracePlanDisplay = true;
			columncode.RcBraceDiplayAngle = 0.5235987755982988;	// toRadian(30)
			columncode.RcBraceDiplayCutDistance = 900;
			// Stirrup
			columncode.ShowStirrup = true;
			
			#endregion
		}
		/// <summary>
		/// The wall ratios are written as percent over 100, so 0.25/100 is 0.0025 and 4.0/100 is
		/// 0.04. Both values apply to the horizontal and the vertical direction.
		/// </summary>
		public void Init_WallCode_WithoutFloor()
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			if(wallcode==null)
			{
				wallcode = new Codes.WallCode();
			}
			
			wallcode.Cover_Inner = 25;
			wallcode.Cover_Outer = 25;
			wallcode.ReBarDia_Min = rr.RebarSizes[0].Name;
			wallcode.ReBarDia_Max = rr.RebarSizes[rr.RebarSizes.Length-1].Name;
			wallcode.ReBarRo_H_Min = 0.25/100;
			wallcode.ReBarRo_H_Max = 4.0/100;
			wallcode.ReBarRo_V_Min = 0.25/100;
			wallcode.ReBarRo_V_Max = 4.0/100;
			wallcode.ZigZag = false;
			wallcode.GroupingRatio_Rebar = 0.01;
			wallcode.WallGroupingMethod = 1;
		}
		/// <summary>
		/// Every floor gets a TwoDiaStruc that holds the GetDiaName(10) name twice. The map is
		/// cleared first when wallcode already exists.
		/// </summary>
		public void Init_WallCode_WithFloor()
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			if(wallcode==null)
			{
				wallcode = new Codes.WallCode();
			}
			else 
			{
				if(wallcode.Diameters_Auto==null)
				{
					wallcode.Diameters_Auto = new T_TwoDiaStruc_Map();
				}
				else
				{
					wallcode.Diameters_Auto.Clear();
				}
			}

			#region Rebar Diameters
			int nFloorKey = 0;
			TwoDiaStruc twoDiaStruc;
			Floor pFlrInfo = null;
            int iPosFloor = DBManager.Instance.GetFloorStartPosition();
			while(iPosFloor > 0)
			{
				DBManager.Instance.GetFloorNextData(ref iPosFloor, ref nFloorKey, ref pFlrInfo);
				twoDiaStruc = new TwoDiaStruc(rr.GetDiaName(10),rr.GetDiaName(10));
				wallcode.Diameters_Auto.Add(nFloorKey, twoDiaStruc);
			}
			#endregion
		}
		/// <summary>
		/// The footing ratios 0.4 and 1.0 are written without the division by 100 used for walls.
		/// The automatic diameter pair is a single pair, not one per floor.
		/// </summary>
		public void Init_IsoFootingCode()
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			if(isofootingcode==null)
			{
				isofootingcode = new Codes.IsoFootingCode();
			}
			// Foundation
			isofootingcode.Cover = 70;						// Fixed Value
			isofootingcode.ReBarDia_Min = rr.RebarSizes[0].Name;
			isofootingcode.ReBarDia_Max = rr.RebarSizes[rr.RebarSizes.Length-1].Name;
			isofootingcode.ReBarRo_Min = 0.4;
			isofootingcode.ReBarRo_Max = 1.0;
			isofootingcode.GroupingRatio_Rebar = 0.01;
			isofootingcode.Diameters_Auto.Dia1 = rr.GetDiaName(10);
			isofootingcode.Diameters_Auto.Dia2 = rr.GetDiaName(10);
		}
		/// <summary>
		/// An existing steel code, like the SRC code below, is reset through its own Initialize
		/// rather than field by field.
		/// </summary>
		public void Init_SteelCode()
		{
			if(steelcode==null)
			{
				steelcode = new Codes.SteelCode();
			}
			steelcode.Initialize();
		}
		public void Init_SRCCode()
		{
			if(srccode==null)
			{
				srccode = new Codes.SRCCode();
			}
			srccode.Initialize();
		}
		public void Init_Rebars()
		{
			// PreferenceDevelopSplice is reached through the static instance, which is this
			// object. Init_Preference runs later in InitializeWithoutFloor, so the preference
			// objects must already exist when this line runs.
			instance.PreferenceDevelopSplice.RebarProductLength.Initialize();
			if(rebars==null)
			{
				rebars = new Codes.Rebars();
			}
			else
			{
				rebars.Datas.Clear();
			}
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			Codes.RebarObjStruc rebarobjstruc;
			foreach(Parameters.S_REBAR_D data in rr.RebarSizes)
			{
				// Each size of the current reference becomes one entry keyed by its name, built
				// from the name, the constant 4, its Orb value and 0. Assigning through the
				// indexer lets a repeated name replace the earlier entry.
				rebarobjstruc = new DBMS.AppDB.DataClass.Codes.RebarObjStruc(data.Name, 4, data.Orb, 0);
				rebars[data.Name] = rebarobjstruc;
			}
		}
		public void Init_RebarGrades()
		{
			if(rebargrades==null)
			{
				rebargrades = new Codes.RebarGrades();
			}
			else
			{
				rebargrades.Datas.Clear();
			}
			// Indexing by _currentRebarMaterialCode, instead of calling GetCurrentRebarRef, ties
			// the grades to the selected rebar material. That code has to be one of the keys in
			// RebarRefMap.
			Parameters.RebarReference rr = this.RebarRefMap[(int)this._currentRebarMaterialCode];
			string matlCodeName = this.GetMaterialCodeName(_currentRebarMaterialCode);
			Codes.RebarGradeStruc rebargradestruc;
			foreach(Parameters.S_REBARMATL_D data in rr.RebarMatls)
			{
				// Each grade records the short name of the material code together with its own
				// name and Fy. For code 2 the short name is EN04.
				rebargradestruc = new DBMS.AppDB.DataClass.Codes.RebarGradeStruc(matlCodeName, data.Name, data.Fy);
				rebargrades.Datas.Add(data.Name, rebargradestruc);
			}
		}
		/// <summary>
		/// Codes 1 to 8 map to the same standards as the file names in LoadRebarReference. Any
		/// other code gives an empty string. The order of the cases does not matter, so code 8 can
		/// sit after code 4.
		/// </summary>
		public string GetMaterialCodeName(uint currentRebarMaterialCode)
		{
			string matlCodeName = "";
			switch(currentRebarMaterialCode)
			{
				case 1:	matlCodeName = "EN";	break;
				case 2:	matlCodeName = "EN04";	break;
				case 3: matlCodeName = "UNI";	break;
				case 4:	matlCodeName = "NTC08";	break;
                case 8:	matlCodeName = "NTC18";	break;
				case 5:	matlCodeName = "BS";		break;
				case 6: matlCodeName = "IS";		break;
				case 7: matlCodeName = "ASTM";	break;

			}
			return matlCodeName;
		}
		/// <summary>
		/// Only empties or creates the table. The concrete grades used by the Fc lists come from
		/// ConcreteRefMap instead.
		/// </summary>
		public void Init_Concretes()
		{
			if(concretes==null)
			{
				concretes = new Codes.Concretes();
			}
			else
			{
				concretes.Datas.Clear();
			}
		}
		/// <summary>
		/// Writes the two seismic detailing lines as items 1 and 2 of the general notes code list.
		/// It replaces items that already exist or appends new ones. A class outside 0 to 3 leaves
		/// the text after the colon empty.
		/// </summary>
		public void UpdateGeneralRules()
		{
			string minSesmicString = string.Empty;
			string subSesmicString = string.Empty;
			switch (this._sesimicType)
			{
				case 0:
					minSesmicString = "Non sismici";
					break;
				case 1:
					minSesmicString = "CD'A";
					break;
				case 2:
					minSesmicString = "CD'B";
					break;
				case 3:
					minSesmicString = "Nessuno";
					break;
				default:
					break;
			}
			switch (this._sesimicTypeSub)
			{
				case 0:
					subSesmicString = "Non sismici";
					break;
				case 1:
					subSesmicString = "CD'A";
					break;
				case 2:
					subSesmicString = "CD'B";
					break;
				case 3:
					subSesmicString = "Nessuno";
					break;
				default:
					break;
			}
			DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc thirdCodeItemStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc(true, "NTC '08", "Dettagli Costruttvi : " + minSesmicString); 
			DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc fourthCodeItemStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc(true, "NTC '08", "Dettagli Costruttvi elementi secondari : " + subSesmicString);

			// After Init_GeneralRules the list holds one item, so the first call appends both
			// lines (count 1, then 2, then 3), and later calls overwrite indices 1 and 2. If the
			// list were empty, the main line would land at index 0.
			if (generalrules.listCodeItems.Count > 1)
			{
				generalrules.listCodeItems[1] = thirdCodeItemStruc;
			}
			else
			{
				generalrules.listCodeItems.Add(thirdCodeItemStruc);
			}

			if (generalrules.listCodeItems.Count > 2)
			{
				generalrules.listCodeItems[2] = fourthCodeItemStruc;
			}
			else
			{
				generalrules.listCodeItems.Add(fourthCodeItemStruc);
			}
		}
		/// <summary>
		/// Builds a new GeneralRules on every call instead of reusing the old object. Any edits
		/// made to the notes since the last call are therefore dropped.
		/// </summary>
		public void Init_GeneralRules()
		{
			generalrules = new Parameters.GeneralNote.GeneralRules();
			generalrules.m_bDesigner = true;
			generalrules.m_strDesigner = NORBEVIA.Resource.TC._K("GENERALRULE_DESIGNER"); 
			generalrules.m_bCodes = true;
			DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc firstCodeItemStruc = null;
			firstCodeItemStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc(true, "NTC '08", "Norme Tecniche per le Costruzioni");
			
			generalrules.listCodeItems.Add(firstCodeItemStruc);

			// Has to follow the Add of the main code item so that the seismic lines land at
			// indices 1 and 2, after it.
			this.UpdateGeneralRules();
			
			generalrules.m_bMaterials = true;
			generalrules.listMaterialInFloor = new Parameters.GeneralNote.T_MaterialInAFlrStruc_List();
			Parameters.GeneralNote.MaterialInAFlrStruc materialInFlrStruc;
			// Two sample floors are written. Fl.1 gets one concrete entry and one SRC entry with
			// the same values. Fl.2 gets one concrete entry and one blank steel entry.
			materialInFlrStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.MaterialInAFlrStruc();
            materialInFlrStruc.strFloor = "Fl.1";
            Parameters.GeneralNote.MaterialItemStruc materialItemStruc;
            materialItemStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.MaterialItemStruc();
            materialItemStruc.Concrete = "Standard";
            materialItemStruc.Fc = "28";
            materialItemStruc.MainRebar = "FeB38k";
            materialItemStruc.SubRebar = "FeB22k";
            materialItemStruc.SRC = "";
            materialItemStruc.Comment = "";
            materialInFlrStruc.listConcMat.Add(materialItemStruc);
            Parameters.GeneralNote.MaterialItemStruc materialItemStruc2;
            materialItemStruc2 = new DBMS.AppDB.DataClass.Parameters.GeneralNote.MaterialItemStruc();
            materialItemStruc2.Concrete = "Standard";
            materialItemStruc2.Fc = "28";
            materialItemStruc2.MainRebar = "FeB38k";
            materialItemStruc2.SubRebar = "FeB22k";
            materialItemStruc2.SRC = "";
            materialItemStruc2.Comment = "";
            materialInFlrStruc.listSRCMat.Add(materialItemStruc2);
            generalrules.listMaterialInFloor.Add(materialInFlrStruc);
			materialInFlrStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.MaterialInAFlrStruc();
            materialInFlrStruc.strFloor = "Fl.2";
            Parameters.GeneralNote.MaterialItemStruc materialItemStruc_R;
			materialItemStruc = new DBMS.AppDB.DataClass.Parameters.GeneralNote.MaterialItemStruc();
			materialItemStruc.Concrete = "Standard";
			materialItemStruc.Fc = "28";
			materialItemStruc.MainRebar = "FeB38k";
			materialItemStruc.SubRebar = "FeB22k";
			materialItemStruc.SRC = "";
			materialItemStruc.Comment = "";
            materialInFlrStruc.listConcMat.Add(materialItemStruc);
			materialItemStruc_R = new DBMS.AppDB.DataClass.Parameters.GeneralNote.MaterialItemStruc();
			materialItemStruc_R.Concrete = "";
            materialItemStruc_R.Fc = "";
            materialItemStruc_R.MainRebar = "";
            materialItemStruc_R.SubRebar = "";
            materialItemStruc_R.SRC = "";
            materialItemStruc_R.Comment = "";
            materialInFlrStruc.listSteelMat.Add(materialItemStruc_R);
			generalrules.listMaterialInFloor.Add(materialInFlrStruc);

			generalrules.m_bMarkPrint = false;

			generalrules.m_bRebarMark = false;
			generalrules.m_bSRCMark = false;

            generalrules.m_bRebarConection = true;
	
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			string culture = "";
			if (culture == "jp-JP")
			{
				generalrules.m_rebarLap.String1 =  GetCurrentRebar("P19") + NORBEVIA.Resource.TC._K("LESS_"); 
				generalrules.m_rebarWelding.String1 =  GetCurrentRebar("P22") + NORBEVIA.Resource.TC._K("MORE_"); 
			}
			else
			{
				// The lap and welding texts place the LESS_ and MORE_ texts in front of the name
				// that GetDiaName(10) returns for the current reference.
				generalrules.m_rebarLap.String1 =  NORBEVIA.Resource.TC._K("LESS_") +rr.GetDiaName(10);
				generalrules.m_rebarWelding.String1 =  NORBEVIA.Resource.TC._K("MORE_") + rr.GetDiaName(10);
			}
			
			generalrules.m_rebarLap.String2 = ""; 
			generalrules.m_rebarWelding.String2 = ""; 

			generalrules.m_bSteelConection = true;
			// The steel connection rows for column, girder, beam and buttress all start with empty
			// second and third strings.
			Parameters.ThreeStringStruc threeStringStruc = new DBMS.AppDB.DataClass.Parameters.ThreeStringStruc(NORBEVIA.Resource.TC._K("A18_Column"), "", ""); 
			generalrules.m_listSteelConection.Add(threeStringStruc);
			threeStringStruc = new DBMS.AppDB.DataClass.Parameters.ThreeStringStruc(NORBEVIA.Resource.TC._K("A29_Girder"), "", ""); 
			generalrules.m_listSteelConection.Add(threeStringStruc);
			threeStringStruc = new DBMS.AppDB.DataClass.Parameters.ThreeStringStruc(NORBEVIA.Resource.TC._K("A30_Beam"), "", ""); 
			generalrules.m_listSteelConection.Add(threeStringStruc);
			threeStringStruc = new DBMS.AppDB.DataClass.Parameters.ThreeStringStruc(NORBEVIA.Resource.TC._K("A31_Butress"), "", ""); 
			generalrules.m_listSteelConection.Add(threeStringStruc);

			generalrules.m_bIsoFooting = true;
			Parameters.ThreeStringStruc isofooting1 = new DBMS.AppDB.DataClass.Parameters.ThreeStringStruc("Footing Type", NORBEVIA.Resource.TC._K("ISOLATE"), "Cont./Mat/Pile Foundation");
			generalrules.m_isofootingStyle = isofooting1;
            // The first three footing rows carry "50" and "50" in their second and third strings;
            // the last row carries "0" and "100".
            Parameters.FourStringStruc isofooting3 = new DBMS.AppDB.DataClass.Parameters.FourStringStruc(NORBEVIA.Resource.TC._K("A33_BFoot1"), "50", "50", "");
            generalrules.m_listIsoFooting.Add(isofooting3);
            Parameters.FourStringStruc isofooting4 = new DBMS.AppDB.DataClass.Parameters.FourStringStruc(NORBEVIA.Resource.TC._K("A34_BFoot2"), "50", "50", "");
			generalrules.m_listIsoFooting.Add(isofooting4);
            Parameters.FourStringStruc isofooting5 = new DBMS.AppDB.DataClass.Parameters.FourStringStruc(NORBEVIA.Resource.TC._K("A35_Bplate"), "50", "50", "");
			generalrules.m_listIsoFooting.Add(isofooting5);
			Parameters.FourStringStruc isofooting6 = new DBMS.AppDB.DataClass.Parameters.FourStringStruc(NORBEVIA.Resource.TC._K("A36_Sconc"), "0", "100", "");
			generalrules.m_listIsoFooting.Add(isofooting6);
		}
		/// <summary>
		/// An existing ProjectInformation keeps its object, but every field gets a new pair of
		/// empty strings and the comment is emptied.
		/// </summary>
		public void Init_ProjectInformation()
		{
			if(projectinformation==null)
			{
				projectinformation = new Parameters.ProjectInformation();
			}
			projectinformation.ProjName = new Parameters.TwoStringStruc("", "");
			projectinformation.Designer = new Parameters.TwoStringStruc("", "");
			projectinformation.Company = new Parameters.TwoStringStruc("", "");
			projectinformation.RegistNum = new Parameters.TwoStringStruc("", "");
			projectinformation.Address= new Parameters.TwoStringStruc("", "");
			projectinformation.Telephone = new Parameters.TwoStringStruc("", "");
			projectinformation.Fax = new Parameters.TwoStringStruc("", "");
			projectinformation.HomePage = new Parameters.TwoStringStruc("", "");
			projectinformation.Email = new Parameters.TwoStringStruc("", "");
			projectinformation.Comment = "";
		}
		public void Init_AxisSymbleDim()
		{
			if(axissymbledim==null)
			{
				axissymbledim = new Parameters.AxisSymbleDim();
			}
			axissymbledim.Diameter = 10;
			axissymbledim.Length = 2;
			axissymbledim.Distance = 6;
			axissymbledim.OffDistance_Plan = 5;
			axissymbledim.OffDistance_Sect = 5;
            axissymbledim.UseDivisionUnit = false;
		}
		/// <summary>
		/// Several element kinds share one prefix. X and Y beams both use J, all four wall kinds
		/// use W, and the SRC prefixes repeat the steel ones (SC, SB, SG and so on), so a prefix
		/// alone cannot tell these kinds apart.
		/// </summary>
		public void Init_EntityPrefixName()
		{
			if(entityprefixname==null)
			{
				entityprefixname = new Codes.EntityPrefixName();
			}
			// MEMBER STANDARD
			entityprefixname.Pile = "P";
			entityprefixname.IsoFooting = "F";
			entityprefixname.FootingGirderX = "FB";
			entityprefixname.FootingGirderY = "FG";
			entityprefixname.FootingCantGirderX = "CFB";
			entityprefixname.FootingCantGirderY = "CFG";
			entityprefixname.FootingBeamX = "FJ";
			entityprefixname.FootingBeamY = "FJ";
			entityprefixname.FootingCantBeamX = "CFJ";
			entityprefixname.FootingCantBeamY = "CFJ";
			entityprefixname.FootingSlab = "FS";
			entityprefixname.FootingCantSlab = "CFS";
			entityprefixname.Column = "C";
			entityprefixname.BColumn = "BC";
			entityprefixname.GirderX = "B";
			entityprefixname.GirderY = "G";
			entityprefixname.CantGirderX = "CB";
			entityprefixname.CantGirderY = "CG";
			entityprefixname.BeamX = "J";
			entityprefixname.BeamY = "J";
			entityprefixname.CantBeamX = "CJ";
			entityprefixname.CantBeamY = "CJ";
			entityprefixname.Slab = "S";
			entityprefixname.CantSlab = "CS";
			entityprefixname.EWX = "W";
			entityprefixname.EWY = "W";
			entityprefixname.WX = "W";
			entityprefixname.WY = "W";
			entityprefixname.Brace = "BR";
			entityprefixname.SteelColumn = "SC";
			entityprefixname.SteelBColumn = "SBC";
			entityprefixname.SteelGirderX = "SB";
			entityprefixname.SteelGirderY = "SG";
			entityprefixname.SteelCantGirderX = "SCB";
			entityprefixname.SteelCantGirderY = "SCG";
			entityprefixname.SteelBeamX = "SJ";
			entityprefixname.SteelBeamY = "SJ";
			entityprefixname.SteelCantBeamX = "SCJ";
			entityprefixname.SteelCantBeamY = "SCJ";
			entityprefixname.SteelBrace = "SBR";
			entityprefixname.SRCBColumn = "SBC";
			entityprefixname.SRCBeamX = "SJ";
			entityprefixname.SRCBeamY = "SJ";
			entityprefixname.SRCBrace = "SBR";
			entityprefixname.SRCCantBeamX = "SCJ";
			entityprefixname.SRCCantBeamY = "SCJ";
			entityprefixname.SRCCantGirderX = "SCB";
			entityprefixname.SRCCantGirderY = "SCG";
			entityprefixname.SRCColumn = "SC";
			entityprefixname.SRCGirderX = "SB";
			entityprefixname.SRCGirderY = "SG";
		}
		/// <summary>
		/// Every name location is a new object. Girders, beams and braces sit at 60, 50 and 40 in
		/// LocPercent on the upper left, walls on the lower right, columns at the left top and
		/// footings at the right top, both 2 off in X and Y.
		/// </summary>
		public void Init_PlanStyle()
		{
			if(planstyle==null)
			{
				planstyle = new Parameters.PlanStyle();
			}

			Parameters.PlanDirecEtcStruc ptDEtc = new Parameters.PlanDirecEtcStruc();
			ptDEtc.Direction_Floor = Parameters.Enums.PlanViewDirection.DOWN;
			ptDEtc.Direction_BelowFloor = Parameters.Enums.PlanViewDirection.DOWN;
			ptDEtc.Direction_IsoFooting = Parameters.Enums.PlanViewDirection.DOWN;
			ptDEtc.ColumnSymble = true;
			ptDEtc.ColumnDetailScaleInPlan = 2;
			ptDEtc.ColumnDetailScaleInZxt = 2;
			planstyle.DirectionEtc = ptDEtc;

			Parameters.HzEntityNameLocStruc nameLoc;
			nameLoc = new Parameters.HzEntityNameLocStruc();
			nameLoc.NameLocation = Parameters.Enums.HzEntityNameLocation.UP_LEFT;
			nameLoc.LocPercent = 60.0;
			nameLoc.Distance = 1.0;
			planstyle.GirderNameLocation = nameLoc;
			
			nameLoc = new Parameters.HzEntityNameLocStruc();
			nameLoc.NameLocation = Parameters.Enums.HzEntityNameLocation.UP_LEFT;
			nameLoc.LocPercent = 50.0;
			nameLoc.Distance = 1.0;
			planstyle.BeamNameLocation = nameLoc;

			Parameters.VtEntityNameLocStrucInPlan nameLoc2;
			nameLoc2 = new Parameters.VtEntityNameLocStrucInPlan();
			nameLoc2.NameLocation = Parameters.Enums.VtEntityNameLocation.LEFT_TOP;
			nameLoc2.Distance_X = 2;
			nameLoc2.Distance_Y = 2;
			planstyle.ColumnNameLocation = nameLoc2;

			nameLoc = new Parameters.HzEntityNameLocStruc();
			nameLoc.NameLocation = Parameters.Enums.HzEntityNameLocation.UP_LEFT;
			nameLoc.LocPercent = 40.0;
			nameLoc.Distance = 1.0;
			planstyle.BraceNameLocation = nameLoc;

			nameLoc = new Parameters.HzEntityNameLocStruc();
			nameLoc.NameLocation = Parameters.Enums.HzEntityNameLocation.DOWN_RIGHT;
			nameLoc.LocPercent = 50.0;
			nameLoc.Distance = 1.0;
			planstyle.WallNameLocation = nameLoc;

			nameLoc2 = new Parameters.VtEntityNameLocStrucInPlan();
			nameLoc2.NameLocation = Parameters.Enums.VtEntityNameLocation.RIGHT_TOP;
			nameLoc2.Distance_X = 2;
			nameLoc2.Distance_Y = 2;
			planstyle.IsoFootingNameLocation = nameLoc2;
		}
		/// <summary>
		/// Girders and beams are given the same name location value here, while columns and braces
		/// each get their own.
		/// </summary>
		public void Init_SectionStyle()
		{
			if(sectionstyle==null)
			{
				sectionstyle = new Parameters.SectionStyle();
			}

			Parameters.SectionDirecEtcStruc sEtc = new Parameters.SectionDirecEtcStruc();
			sEtc.SectionDirection = Parameters.Enums.HzEntityNameLocation.UP_LEFT;
			sEtc.ColumnNameLoc = Parameters.Enums.NameLocInSectionViw.LOWEST_FLR;
			sEtc.GirderNameLoc = Parameters.Enums.NameLocInSectionViw.TOPEST_FLR;
			sEtc.WallNameLoc = Parameters.Enums.NameLocInSectionViw.LOWEST_FLR;
			sEtc.BraceNameVisable = true;
			sEtc.OpeningXLineVisable = false;
			sectionstyle.DirectionEtc = sEtc;

			Parameters.HzEntityNameLocStruc nameLoc;
			nameLoc = new Parameters.HzEntityNameLocStruc();
			nameLoc.NameLocation = Parameters.Enums.HzEntityNameLocation.UP_LEFT;
			nameLoc.LocPercent = 60.0;
			nameLoc.Distance = 1.0;
			sectionstyle.GirderNameLocation = nameLoc;
			sectionstyle.BeamNameLocation = nameLoc;

			Parameters.VtEntityNameLocStrucInSection nameLoc2;
			nameLoc2 = new Parameters.VtEntityNameLocStrucInSection();
			nameLoc2.NameLocation = Parameters.Enums.VtEntityNameLocation.LEFT_TOP;
			nameLoc2.LocPercent = 50;
			nameLoc2.Distance = 2.0;
			sectionstyle.ColumnNameLocation = nameLoc2;
			
			nameLoc2 = new Parameters.VtEntityNameLocStrucInSection();
			nameLoc2.NameLocation = Parameters.Enums.VtEntityNameLocation.LEFT_TOP;
			nameLoc2.LocPercent = 40.0;
			nameLoc2.Distance = 1.0;
			sectionstyle.BraceNameLocation = nameLoc2;

			Parameters.WallNameLocStrucInSection nameLoc3;
			nameLoc3 = new Parameters.WallNameLocStrucInSection();
			nameLoc3.LocPercent_X = 50.0;
			nameLoc3.LocPercent_Y = 50.0;
			sectionstyle.WallNameLocation = nameLoc3;

			nameLoc3 = new Parameters.WallNameLocStrucInSection();
			nameLoc3.LocPercent_X = 2;
			nameLoc3.LocPercent_Y = 2;
			sectionstyle.IsoFootingNameLocation = nameLoc3;
		}
		/// <summary>
		/// PaperPath points at a1.dwg in the data folder one level above the startup folder,
		/// matching the A1 paper name set below.
		/// </summary>
		public void Init_BeamListStyle()
		{
			if(beamliststyle==null)
			{
				beamliststyle = new Parameters.BeamListStyle();
			}
			beamliststyle.A=34;
			beamliststyle.B=40;
			beamliststyle.C=65;
			beamliststyle.D=4;
			beamliststyle.E=2;
			beamliststyle.F=9;
			beamliststyle.G=40;
			beamliststyle.DiaScale=2;
			beamliststyle.DistanceScale=1;
			beamliststyle.Lists_X=7;
			beamliststyle.Lists_Y=6;
			beamliststyle.SlabVisable=true;
			beamliststyle.SlabThickness=150;
			beamliststyle.BeamDimVisible=true;
            beamliststyle.PaperPath = System.Windows.Forms.Application.StartupPath + "\\..\\data\\ExternalLibrary\\a1.dwg";
			beamliststyle.PaperName="A1";
			beamliststyle.DepthScaleUpRatio=1;
			beamliststyle.ScaleUpRatioBetweenLayers=1;
			beamliststyle.DrawingScale = 100;
			beamliststyle.MemberScale = 50;
			beamliststyle.SectionRatio=2;
			beamliststyle.ColumnCuttingDistance=150;
			beamliststyle.SeperateDistance=150;
			beamliststyle.FormColNum = 4;
			beamliststyle.FormRowNum = 3;
			beamliststyle.DistanceBetweenCols = 50;
			beamliststyle.DistanceBetweenRows = 50;
		}
		/// <summary>
		/// Sets the text layout for drawing all rebars and for representative rebars. The format
		/// strings use composite placeholders such as {0} and {5}, whose arguments are supplied
		/// wherever these strings are formatted.
		/// </summary>
		public void Init_SlabStyle()
		{
			if(this._slabStyle==null)
			{
				this._slabStyle = new Parameters.SlabStyle();
			}
			this._slabStyle.DrawAllRebar.PositionDia = Parameters.SlabRebarTextPosition.LeftTop;
			this._slabStyle.DrawAllRebar.FormatDia = "{0}/{1} {5}";
			this._slabStyle.DrawAllRebar.SpaceDia = 1;
			this._slabStyle.DrawAllRebar.DisplayTypeDia = Parameters.SlabRebarTextDisplayType.Longest;
			this._slabStyle.DrawAllRebar.PositionLength = Parameters.SlabRebarTextPosition.RightTop;
            this._slabStyle.DrawAllRebar.FormatLength = "L = {2} {4}";
			this._slabStyle.DrawAllRebar.SpaceLength = 1;
			this._slabStyle.DrawAllRebar.DisplayTypeLength = Parameters.SlabRebarTextDisplayType.Range;
			this._slabStyle.DrawAllRebar.RangeLength = 200;
			this._slabStyle.DrawAllRebar.MultipleLength = 3;
			this._slabStyle.DrawRepresentativeRebar.PositionDia = Parameters.SlabRebarTextPosition.CenterTop;
			this._slabStyle.DrawRepresentativeRebar.FormatDia = "{0}/{1} {5}";
			this._slabStyle.DrawRepresentativeRebar.SpaceDia = 1;
			this._slabStyle.DrawRepresentativeRebar.PositionLength = Parameters.SlabRebarTextPosition.CenterBot;
            this._slabStyle.DrawRepresentativeRebar.FormatLength = "L = {2} {4}";
			this._slabStyle.DrawRepresentativeRebar.SpaceLength = 1;
			this._slabStyle.DrawRepresentativeRebar.LinePos = 0.5;
			this._slabStyle.DrawRepresentativeRebar.DimPos = 0.7;
			this._slabStyle.DrawRepresentativeRebar.DimTextPos = 0.5;
			this._slabStyle.DrawRepresentativeRebar.DimTextSpace = 1;
            this._slabStyle.DrawRepresentativeRebar.FormatDimText = "L = {3} {4}";
			this._slabStyle.DrawRepresentativeRebar.DimArrowSize = 2;
		}
		public void Init_ColumnListStyle()
		{
			if(columnliststyle==null)
			{
				columnliststyle = new Parameters.ColumnListStyle();
			}
			columnliststyle.A=24;
			columnliststyle.B=40;
			columnliststyle.C=90;
			columnliststyle.D=4;
			columnliststyle.E=2;
			columnliststyle.F=9;
			columnliststyle.G=40;
			columnliststyle.DiaScale=2;
			columnliststyle.DistanceScale=1;
			columnliststyle.Lists_X=7;
			columnliststyle.Lists_Y=3;
			columnliststyle.ColumnDimVisible=true;
		}
		public void Init_WallListStyle()
		{
			if(wallliststyle==null)
			{
				wallliststyle = new Parameters.WallListStyle();
			}
			wallliststyle.A = 24;
			wallliststyle.B = 24;
			wallliststyle.C = 40;
			wallliststyle.D = 40;
			wallliststyle.E = 4;
			wallliststyle.F = 2;
			wallliststyle.G = 1;
			wallliststyle.DiaScale = 2;
			wallliststyle.Lists_Y = 10;
		}
		public void Init_IsoFootingListStyle()
		{
			if(isoFootingListStyle==null)
			{
				isoFootingListStyle = new Parameters.IsoFootingListStyle();
			}
			isoFootingListStyle.A = 24;
			isoFootingListStyle.B = 80;
			isoFootingListStyle.C = 40;
			isoFootingListStyle.D = 30;
			isoFootingListStyle.E = 4;
			isoFootingListStyle.F = 2;
			isoFootingListStyle.DiaScale = 2;
			isoFootingListStyle.Lists_Y = 10;
		}
		public void Init_GeneralNoteListStyle()
		{
			if(generalnoteliststyle==null)
			{
				generalnoteliststyle = new Parameters.GeneralNoteListStyle();
			}
			generalnoteliststyle.A = 12;
			generalnoteliststyle.B = 50;
			generalnoteliststyle.C = 410;
			generalnoteliststyle.D = 10;
			generalnoteliststyle.E = 2;
			generalnoteliststyle.F = 5;
		}
		public void Init_SlabListStyle()
		{
			if(slabliststyle==null)
			{
				slabliststyle = new Parameters.SlabListStyle();
			}
			slabliststyle.A = 24;
			slabliststyle.B = 24;
			slabliststyle.C = 50;
			slabliststyle.D = 40;
			slabliststyle.E = 4;
			slabliststyle.F = 2;
			slabliststyle.ListNum = 7;
		}
		/// <summary>
		/// Selects every floor and every named axis for output. Each floor row takes the floor's
		/// name, and its tree text is that name, a space and the PLANDRAWING text. An existing
		/// option object is reset through Initialize before the rows are added.
		/// </summary>
		public void Init_OutputOption()
		{
			if(outputoption==null)
			{
				outputoption = new Parameters.OutputOption();
			}
			else
			{
				outputoption.Initialize();
			}
			outputoption.CADOption = Parameters.Enums.OutCADOption.MIDASCAD;
			Parameters.OutItemStruc outAFlrSelectInfo;
			int nKey = 0;
			DBMS.AppDB.DataClass.Model.Floor pFlrInfo = null;
            int iPosFloor = DBManager.Instance.GetFloorStartPosition();
			while(iPosFloor > 0)
			{
				DBManager.Instance.GetFloorNextData(ref iPosFloor, ref nKey, ref pFlrInfo);
				outAFlrSelectInfo = new DBMS.AppDB.DataClass.Parameters.OutItemStruc();
				outAFlrSelectInfo.Checked = true;
				outAFlrSelectInfo.ID = nKey;
				outAFlrSelectInfo.Name = pFlrInfo.Name;
				outAFlrSelectInfo.NameInTree = string.Format("{0} " + NORBEVIA.Resource.TC._K("PLANDRAWING"), pFlrInfo.Name);
				outputoption.OutFloors.Add(outAFlrSelectInfo);
			}
			// The axis walk follows the same position pattern as the floor walk, reusing the
			// position variable and the key. Axes with an empty name get no row.
			DBMS.AppDB.DataClass.Model.Axis pAxisInfo = null;
			nKey = 0;
            iPosFloor = DBManager.Instance.GetAxisStartPosition();
			while(iPosFloor > 0)
			{
				DBManager.Instance.GetAxisNextData(ref iPosFloor, ref nKey, ref pAxisInfo);
				if(pAxisInfo.Name.Length!=0)
				{
					outAFlrSelectInfo = new DBMS.AppDB.DataClass.Parameters.OutItemStruc();
					outAFlrSelectInfo.Checked = true;
					outAFlrSelectInfo.ID = nKey;
					outAFlrSelectInfo.Name = pAxisInfo.Name;
					outAFlrSelectInfo.NameInTree = string.Format(NORBEVIA.Resource.TC._K("LISTSECTION"), pAxisInfo.Name);
					outputoption.OutAxises.Add(outAFlrSelectInfo);
				}
			}
		}
		public void Init_ImportGenOption()
		{
			if(importgenoption==null)
			{
				importgenoption = new Parameters.ImportGenOption();
			}
			importgenoption.Beam = false;
            importgenoption.Column = true;
            importgenoption.Brace = true;
			importgenoption.Wall = false;
			importgenoption.IsoFooting = false;
		}
		/// <summary>
		/// Plan dimensions are shown on the left and bottom, section dimensions on the left and
		/// top, and list dimensions on the right and bottom.
		/// </summary>
		public void Init_PlanDimStyle()
		{
			if(plandimstyle==null)
			{
				plandimstyle = new Settings.PlanDimStyle();
			}
			plandimstyle.Dim_Axis = new Settings.NormalDimStruc(0.0, 10.0, 20.0, 15.0, 1.6, 0.8, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Above);
			plandimstyle.Dim_Inner = new Settings.NormalDimStruc(1.0, 8.0, 15.0, 5.0, 1.0, 0.6, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Above);
			plandimstyle.Dim_Leader = new Settings.LeaderDimStruc(2.0, 0.8, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Right);
			plandimstyle.Left = true;
			plandimstyle.Right = false;
			plandimstyle.Up = false;
			plandimstyle.Bottom = true;
		}
		public void Init_SectionDimStyle()
		{
			if(sectiondimstyle==null)
			{
				sectiondimstyle = new Settings.SectionDimStyle();
			}
			sectiondimstyle.Dim_Axis = new Settings.NormalDimStruc(0.0, 10.0, 20.0, 15.0, 1.6, 0.8, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Above);
			sectiondimstyle.Dim_Inner = new Settings.NormalDimStruc(0.0, 0.7, 25.0, 12.0, 1.0, 0.6, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Above);
			sectiondimstyle.Dim_Leader = new Settings.LeaderDimStruc(2.0, 0.8, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Right);
			sectiondimstyle.Left = true;
			sectiondimstyle.Right = false;
			sectiondimstyle.Up = true;
			sectiondimstyle.Bottom = false;
			sectiondimstyle.Dim_Elev = new Settings.ElevDimStruc(1.5,true,false,true,2.5);
		}
		public void Init_ListDimStyle()
		{
			if(listdimstyle==null)
			{
				listdimstyle = new DBMS.AppDB.DataClass.Settings.ListDimStyle();
			}
			listdimstyle.Dim_Inner = new DBMS.AppDB.DataClass.Settings.NormalDimStruc(0.0, 0.0, 5.0, 1.0, 1.0, 0.8, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Above);
			listdimstyle.Dim_Leader = new DBMS.AppDB.DataClass.Settings.LeaderDimStruc(2.0, 0.8, Settings.DimStyleEnum.Circle, Settings.DimLederSideEnum.Right);
			listdimstyle.Left = false;
			listdimstyle.Right = true;
			listdimstyle.Up = false;
			listdimstyle.Bottom = true;
		}
		
		/// <summary>
		/// Always replaces ProjectStatus with a new object, even when one already exists.
		/// </summary>
		public void Init_ProjectStatus()
		{
			ProjectStatus = new Parameters.ProjectStatus();
		}

		/// <summary>
		/// Reading this property touches the disk. It creates the folder under APPDATA when missing
		/// and, when no user file exists, copies the default file there and sets its attributes to
		/// Normal. An existing file with a version below 180731 is overwritten by the default. When
		/// GetPreferenceFileVersion fails, the version stays 0, so an unreadable file is also
		/// replaced whenever a default exists.
		/// </summary>
		public string PreferencePath
		{
			get
			{
				System.Collections.IDictionary idic = System.Environment.GetEnvironmentVariables();
				string appDataPath = idic["APPDATA"].ToString() + "\\NORBEVIA\\DShop";
				bool isDir = System.IO.Directory.Exists(appDataPath);
				if (!isDir)
				{
					System.IO.Directory.CreateDirectory(appDataPath);
				}

				string prferencePath = appDataPath + "\\Preference.prf";
				if (!System.IO.File.Exists(prferencePath))
				{
					if (System.IO.File.Exists(this.DefaultPreferencePath))
					{
						System.IO.File.Copy(this.DefaultPreferencePath, prferencePath);
						System.IO.File.SetAttributes(prferencePath, System.IO.FileAttributes.Normal);
					}
				}
				else
				{
					uint version;
					this.GetPreferenceFileVersion(prferencePath, out version);

					if (version < 180731)
					{
						if (System.IO.File.Exists(this.DefaultPreferencePath))
						{
							System.IO.File.Copy(this.DefaultPreferencePath, prferencePath, true);
							System.IO.File.SetAttributes(prferencePath, System.IO.FileAttributes.Normal);
						}
					}
				}
				return prferencePath;
			}
		}
		/// <summary>
		/// Resolved relative to the startup folder, one level up and then into data\options. The
		/// property does not check that the file exists; its callers do.
		/// </summary>
		public string DefaultPreferencePath
		{
			get
			{
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
				return di.FullName + "\\..\\data\\options\\DefaultPreference.prf";
			}
		}
		/// <summary>
		/// Does nothing once _prefGeneral exists, so preferences loaded earlier survive Initialize.
		/// Otherwise the five records start as new objects with seismic classes 2 and 3, and the
		/// loads below overwrite them. PreferencePath copies the default into place when it can, so
		/// the fallback call matters only when that copy did not happen.
		/// </summary>
		public void Init_Preference()
		{
			if(_prefGeneral==null)
			{
				_prefGeneral = new Parameters.PrefGeneral();
				_prefDrawing = new Parameters.PrefDrawing();
				_prefDevelopSplice = new Parameters.PrefDevelopSplice();
				_prefView = new Parameters.PrefView();
				_prefRebarSpace = new Parameters.PrefRebarSpace();
				_sesimicType = 2;
				_sesimicTypeSub = 3;
				if (!LoadPreferenceData(PreferencePath))
				{
				    LoadPreferenceData(DefaultPreferencePath);
				}
			}
		}

		private void Init_IsMaxRebarSimilarFloor()
		{
			this._isMaxRebarSimilarFloor = true;
		}

		public void AddRecentFileName(string fileName)
		{
			// The name is added to the general preference record, so it reaches disk on the next
			// SavePreferenceData.
			this._prefGeneral.RecentFileNames.Add(fileName);
		}
		/// <summary>
		/// Save Preference Data.
		/// </summary>
		public void SavePreferenceData(string fileName)
		{
			// Writes in the order LoadPreferenceData reads: the start marker, the general,
			// drawing, develop splice, view and rebar space records, both seismic classes and the
			// end marker. A failure is shown in a message box and not rethrown. The finally block
			// flushes and closes the writer, then closes the stream.
			System.IO.BinaryWriter bw = null;
			System.IO.FileStream fs = null;
			try
			{
				if(System.IO.File.Exists(fileName))
				{
					fs = new System.IO.FileStream( fileName, System.IO.FileMode.Open, 
												   System.IO.FileAccess.Write, System.IO.FileShare.None );					
				}
				else
				{
                    fs = new System.IO.FileStream( fileName, System.IO.FileMode.Create,
                                                   System.IO.FileAccess.Write, System.IO.FileShare.None);                    
				}
				bw = new System.IO.BinaryWriter(fs);

				bw.Write("_START_");
				this._prefGeneral.Write(bw);
				this._prefDrawing.Write(bw);				
				this._prefDevelopSplice.Write(bw);
				this._prefView.Write(bw);
				this._prefRebarSpace.Write(bw);
				bw.Write(this._sesimicType);
				bw.Write(this._sesimicTypeSub);
				bw.Write("_END_");

				// Refreshes the display type from the drawing record just written, the same step
				// LoadPreferenceData takes after reading.
				this._rebarDisplayType = GetRebarSeries(this._prefDrawing.ExpressRebarSize);
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show( string.Format(NORBEVIA.Resource.TC._K("SAVE_ERROR_N_{0}_N_N{1}"),e.Message, e.StackTrace) );
			}
			finally
			{
				if(bw!=null)
				{
					bw.Flush();
					bw.Close();
				}
				if(fs!=null)
				{
					fs.Close();
				}
			}
		}
		/// <summary>
		/// Values 0 to 3 map to themselves. Any other value keeps the start value -9999 before the
		/// cast to uint, so it yields none of the display types 0 to 3.
		/// </summary>
		public static uint GetRebarSeries(uint expressRebarSize)
		{
			int series = -9999;
			switch(expressRebarSize)
			{
				case 0: series = 0; break;
				case 1: series = 1; break;
				case 2: series = 2; break;
				case 3: series = 3; break;
			}
			return (uint)series;
		}
		/// <summary>
		/// Load Preference Data.
		/// </summary>
		public bool LoadPreferenceData(string fileName)
		{
			// Returns false only when the file is absent. Each record is stored in its field as
			// soon as it is read, and the develop splice reader receives the general record's
			// version. Files below version 71031 get a fresh initialized rebar space record, and
			// files below 101115 get seismic classes 2 and 3 instead of reading them.
			if(!System.IO.File.Exists(fileName))
			{
				return false;
			}
			System.IO.BinaryReader br = null;
			System.IO.FileStream fs = null;
			try
			{
				fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				br = new System.IO.BinaryReader(fs);
				// The start marker is read and discarded without comparing its text; the end
				// marker after the records is treated the same way.
				br.ReadString();
				this._prefGeneral = Parameters.PrefGeneral.Read(br);
				this._prefDrawing = Parameters.PrefDrawing.Read(br);				
				this._prefDevelopSplice = Parameters.PrefDevelopSplice.Read(this._prefGeneral.Version, br);
				this._prefView = Parameters.PrefView.Read(br);
				if(this._prefGeneral.Version>=71031)
				{
					this._prefRebarSpace = Parameters.PrefRebarSpace.Read(br);
				}
				else
				{
					this._prefRebarSpace = new Parameters.PrefRebarSpace();
					this._prefRebarSpace.Initialize();
				}
				if (this._prefGeneral.Version >= 101115)
				{
					this._sesimicType = br.ReadInt32();
					this._sesimicTypeSub = br.ReadInt32();
				}
				else
				{
					this._sesimicType = 2;
					this._sesimicTypeSub = 3;
				}
				br.ReadString();
				this._rebarDisplayType = GetRebarSeries(this._prefDrawing.ExpressRebarSize);
			}
			catch(System.Exception e)
			{
				// On any failure the message is shown and, unless this already was the default
				// file, the default file is loaded in its place. The method still returns true.
				// Records stored before the failure stay until that reload replaces them, and they
				// stay for good when the default file itself was being read.
				System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}",e.Message, e.StackTrace));
				if(fileName!=DefaultPreferencePath)
				{
					LoadPreferenceData(DefaultPreferencePath);
				}
			}
			finally
			{
				if(br!=null)
				{
					br.Close();
				}
				if(fs!=null)
				{
					fs.Close();
				}
			}
			return true;
		}
		/// <summary>
		/// Saves the drawing style records (axis, plan, section and list styles, layers, text, dimension
		/// and hatch styles) to a settings file: "_START_", the file header whose version the records'
		/// Read methods check, each record by its own Write, and "_END_". LoadStyleData reads the same order.
		/// </summary>
		public void SaveStyleData(string fileName)
		{
			try
			{
				// FileMode.Create empties an existing file first. The using block closes the
				// writer even when one of the Write calls throws.
				using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)))
				{
					bw.Write("_START_");
					new DBMS.AppDB.File.MGGFIleHdr().Write(bw);
					this.AxisSymbleDim.Write(bw);
					this.PlanStyle.Write(bw);
					this.SectionStyle.Write(bw);
					this.BeamListStyle.Write(bw);
					this.ColumnListStyle.Write(bw);
					this.WallListStyle.Write(bw);
					this.IsoFootingListStyle.Write(bw);
					this.GeneralNoteListStyle.Write(bw);
					this.SlabListStyle.Write(bw);
					this.LineLayerStyle_Form.Write(bw);
					this.LineLayerStyle_GenNote.Write(bw);
					this.LineLayerStyle_Plan.Write(bw);
					this.LineLayerStyle_Section.Write(bw);
					this.LineLayerStyle_List.Write(bw);
					this.LineLayerStyle_Slab.Write(bw);
					this.TextLayerStyle_Form.Write(bw);
					this.TextLayerStyle_GenNote.Write(bw);
					this.TextLayerStyle_Plan.Write(bw);
					this.TextLayerStyle_Section.Write(bw);
					this.TextLayerStyle_List.Write(bw);
					this.TextLayerStyle_Slab.Write(bw);
					this.TextStyle_Form.Write(bw);
					this.TextStyle_GenNote.Write(bw);
					this.TextStyle_Plan.Write(bw);
					this.TextStyle_Column.Write(bw);
					this.TextStyle_Section.Write(bw);
					this.TextStyle_List.Write(bw);
					this.TextStyle_Slab.Write(bw);
					this.PlanDimStyle.Write(bw);
					this.SectionDimStyle.Write(bw);
					this.ListDimStyle.Write(bw);
					this.HatchStyles.Write(bw);
					this.SlabStyle.Write(bw);
					bw.Write("_END_");
				}
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show( string.Format(NORBEVIA.Resource.TC._K("SAVE_ERROR_N_{0}_N_N{1}"),e.Message, e.StackTrace) );
			}
		}
		/// <summary>
		/// Loads the drawing style records that SaveStyleData wrote; false when the file does not exist
		/// or its header is refused. The records are read under the file's header, and the open
		/// project's header is put back afterwards.
		/// </summary>
		public bool LoadStyleData(string fileName)
		{
			if(!System.IO.File.Exists(fileName))
			{
				return false;
			}
			// The project's header is kept aside so the finally block can put it back. This also
			// happens after the early return for a refused header, since that return passes
			// through finally.
			DBMS.AppDB.File.MGGFIleHdr projectHeader = DBMS.AppDB.File.MGDFile.INST.FileHeader;
			try
			{
				using (System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)))
				{
					br.ReadString();
					DBMS.AppDB.File.MGDFile.INST.FileHeader = DBMS.AppDB.File.MGGFIleHdr.Read(br);
					if (DBMS.AppDB.File.MGDFile.INST.FileHeader == null)
					{
						return false;
					}
					this.AxisSymbleDim = Parameters.AxisSymbleDim.Read(br);
					this.PlanStyle = Parameters.PlanStyle.Read(br);
					this.SectionStyle = Parameters.SectionStyle.Read(br);
					this.BeamListStyle = Parameters.BeamListStyle.Read(br);
					this.ColumnListStyle = Parameters.ColumnListStyle.Read(br);
					this.WallListStyle = Parameters.WallListStyle.Read(br);
					this.IsoFootingListStyle = Parameters.IsoFootingListStyle.Read(br);
					this.GeneralNoteListStyle = Parameters.GeneralNoteListStyle.Read(br);
					this.SlabListStyle = Parameters.SlabListStyle.Read(br);
					this.LineLayerStyle_Form = Settings.T_LineLayerStyle_Map.Read(br);
					this.LineLayerStyle_GenNote = Settings.T_LineLayerStyle_Map.Read(br);
					this.LineLayerStyle_Plan = Settings.T_LineLayerStyle_Map.Read(br);
					this.LineLayerStyle_Section = Settings.T_LineLayerStyle_Map.Read(br);
					this.LineLayerStyle_List = Settings.T_LineLayerStyle_Map.Read(br);
					this.LineLayerStyle_Slab = Settings.T_LineLayerStyle_Map.Read(br);
					this.TextLayerStyle_Form = Settings.T_TextLayerStyle_Map.Read(br);
					this.TextLayerStyle_GenNote = Settings.T_TextLayerStyle_Map.Read(br);
					this.TextLayerStyle_Plan = Settings.T_TextLayerStyle_Map.Read(br);
					this.TextLayerStyle_Section = Settings.T_TextLayerStyle_Map.Read(br);
					this.TextLayerStyle_List = Settings.T_TextLayerStyle_Map.Read(br);
					this.TextLayerStyle_Slab = Settings.T_TextLayerStyle_Map.Read(br);
					this.TextStyle_Form = Settings.T_TextStyle_Map.Read(br);
					this.TextStyle_GenNote = Settings.T_TextStyle_Map.Read(br);
					this.TextStyle_Plan = Settings.T_TextStyle_Map.Read(br);
					this.TextStyle_Column = Settings.T_TextStyle_Map.Read(br);
					this.TextStyle_Section = Settings.T_TextStyle_Map.Read(br);
					this.TextStyle_List = Settings.T_TextStyle_Map.Read(br);
					this.TextStyle_Slab = Settings.T_TextStyle_Map.Read(br);
					this.PlanDimStyle = Settings.PlanDimStyle.Read(br);
					this.SectionDimStyle = Settings.SectionDimStyle.Read(br);
					this.ListDimStyle = Settings.ListDimStyle.Read(br);
					this.HatchStyles = Settings.T_HatchStyle_Map.Read(br);
					this.SlabStyle = Parameters.SlabStyle.Read(br);
					br.ReadString();
				}
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}",e.Message, e.StackTrace));
			}
			finally
			{
				DBMS.AppDB.File.MGDFile.INST.FileHeader = projectHeader;
			}
			// Also returns true after a caught exception. Any records read before the failure keep
			// their new values.
			return true;
		}
		/// <summary>
		/// Reads a whole preference file into locals without changing this object's fields, then
		/// returns the record whose type matches the object passed in. Passing a PrefView, for
		/// example, gives the file's view record. It returns false for a missing file, for a type
		/// that is none of the five, or when reading failed before that record was set; in the last
		/// two cases rDefValue becomes null.
		/// </summary>
		public bool GetPreferenceData(string fileName, ref object rDefValue)
		{
			if(!System.IO.File.Exists(fileName))
			{
				return false;
			}
			Parameters.PrefGeneral prefGeneral=null;
			Parameters.PrefDrawing prefDrawing=null;
			Parameters.PrefDevelopSplice prefDevSp=null;
			Parameters.PrefView prefView=null;
			Parameters.PrefRebarSpace prefRebSpa = null;

			System.IO.BinaryReader br = null;
			System.IO.FileStream fs = null;
			try
			{
				fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				br = new System.IO.BinaryReader(fs);
				br.ReadString();				
				prefGeneral = Parameters.PrefGeneral.Read(br);
				prefDrawing = Parameters.PrefDrawing.Read(br);
				
				prefDevSp = Parameters.PrefDevelopSplice.Read(prefGeneral.Version, br);
				prefView = Parameters.PrefView.Read(br);
				if(prefGeneral.Version>=71031)
				{
					prefRebSpa = Parameters.PrefRebarSpace.Read(br);
				}
				else
				{
					prefRebSpa = new Parameters.PrefRebarSpace();
					prefRebSpa.Initialize();
				}
				if(prefGeneral.Version>=101115)
				{
					// The seismic classes are read only to reach the end marker; they are not
					// returned.
					br.ReadInt32();
					br.ReadInt32();
				}
				br.ReadString();
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}",e.Message, e.StackTrace));
			}
			finally
			{
				if(br!=null)
				{
					br.Close();
				}
				if(fs!=null)
				{
					fs.Close();
				}
			}
			if(rDefValue is Parameters.PrefGeneral)
			{
				rDefValue = prefGeneral;
			}
			else if(rDefValue is Parameters.PrefDrawing)
			{
				rDefValue = prefDrawing;
			}
			else if(rDefValue is Parameters.PrefDevelopSplice)
			{
				rDefValue = prefDevSp;
			}
			else if(rDefValue is Parameters.PrefView)
			{
				rDefValue = prefView;
			}
			else if(rDefValue is Parameters.PrefRebarSpace)
			{
				rDefValue = prefRebSpa;
			}
			else
			{
				rDefValue = null;
			}
			return rDefValue!=null;
		}
		/// <summary>
		/// Reads only the start marker and the general record, which carries the version. On any
		/// failure iVersion stays 0, a message box is shown and the result is false.
		/// </summary>
		public bool GetPreferenceFileVersion(string fileName, out uint iVersion)
		{
			iVersion = 0;
			if(!System.IO.File.Exists(fileName))
			{
				return false;
			}
			bool bSuccess = false;
			System.IO.BinaryReader br = null;
			System.IO.FileStream fs = null;
			try
			{
				fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				br = new System.IO.BinaryReader(fs);
				br.ReadString();
				
				Parameters.PrefGeneral prefGeneral = new DBMS.AppDB.DataClass.Parameters.PrefGeneral();
				prefGeneral = Parameters.PrefGeneral.Read(br);

				iVersion = prefGeneral.Version;

				bSuccess = true;
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(string.Format("{0}\n{1}",e.Message, e.StackTrace));
			}
			finally
			{
				if(br!=null)
				{
					br.Close();
				}
				if(fs!=null)
				{
					fs.Close();
				}
			}			
			return bSuccess;
		}

		/// <summary>
		/// Loads the rebar references, reinitializes the concrete references and reloads the
		/// preferences, then picks a visual style file from the view record's color scheme. A
		/// scheme of 0 gives VisualStyleSetting.gss; every other value gives the _Black file. With
		/// no view record the bare startup folder path is returned.
		/// </summary>
		public string GetGssFileFromPreferenceSetting()
		{
			this.LoadRebarReference();

			if (this.ConcreteRefMap == null)
			{
				this.ConcreteRefMap = new DBMS.AppDB.DataClass.Codes.ConcreteRefCodeMap();
			}
			this.ConcreteRefMap.Init();
			
			if (!LoadPreferenceData(this.PreferencePath))
			{
				this.LoadPreferenceData(this.DefaultPreferencePath);
			}
			// Neither file present: the start-up defaults of Init_Preference.
			Init_Preference();

            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
			string gssPath = di.FullName;
			if (this._prefView != null)
			{
				switch (this._prefView.ColorScheme)
				{
					case 0:
						gssPath += "\\..\\data\\options\\VisualStyleSetting.gss";
						break;
					case 1:
						gssPath += "\\..\\data\\options\\VisualStyleSetting_Black.gss";
						break;
					default:
						gssPath += "\\..\\data\\options\\VisualStyleSetting_Black.gss";
						break;
				}
			}
			return gssPath;
		}

		/// <summary>
		/// Each material code from 1 to 8 maps to one file; code 2, for example, reads
		/// Rebar_EN04(RC).xml in data\RebarReference above the startup folder. A loaded file
		/// replaces or adds the entry for its code. A missing file, or one that fails to
		/// deserialize, leaves any earlier entry for that code in place.
		/// </summary>
		private void LoadRebarReference()
		{
			if (this.RebarRefMap == null)
			{
				this.RebarRefMap = new Parameters.RebarRefCodeMap();
			}
            System.Collections.Generic.Dictionary<int, string> fileNameDictionary = new System.Collections.Generic.Dictionary<int, string>();
            fileNameDictionary.Add(07, "ASTM(RC)");
            fileNameDictionary.Add(05, "BS(RC)");
            fileNameDictionary.Add(01, "EN(RC)");
            fileNameDictionary.Add(02, "EN04(RC)");
            fileNameDictionary.Add(06, "IS(RC)");
            fileNameDictionary.Add(04, "NTC08(RC)");
            fileNameDictionary.Add(08, "NTC18(RC)");
            fileNameDictionary.Add(03, "UNI(RC)");
            System.Collections.Generic.Dictionary<int, string>.Enumerator fileNameEnumerator = fileNameDictionary.GetEnumerator();
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
            string rebarRefFilePath = di.FullName + string.Format("\\..\\data\\RebarReference\\");
            while (fileNameEnumerator.MoveNext())
            {
				string fileName = rebarRefFilePath + "Rebar_" + fileNameEnumerator.Current.Value + ".xml"; ;
                Parameters.RebarReference setting = null;
                this.LoadRebarCode(fileName, ref setting);
                if (setting != null)
                {
                    if (this.RebarRefMap.ContainsKey(fileNameEnumerator.Current.Key))
                    {
                        this.RebarRefMap[fileNameEnumerator.Current.Key] = setting;
                    }
                    else
                    {
                        this.RebarRefMap.Add(fileNameEnumerator.Current.Key, setting);
                    }
                }
            }
		}
		/// <summary>
		/// setting keeps the value passed in, which is null from LoadRebarReference, when the file
		/// is missing or deserialization fails.
		/// </summary>
		private void LoadRebarCode(string fileName, ref Parameters.RebarReference setting)
		{
			System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
			bool isExist = fi.Exists;
			if (!isExist) {
				return;
			}

			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			// A null resolver stops XmlDocument from fetching external resources that the file
			// refers to.
			xmlDoc.XmlResolver = null;
			// Load runs before the try, so a file that is not well-formed XML throws to the caller
			// rather than reaching the message box.
			xmlDoc.Load(fileName);

			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			try
			{
				// The document is written back into a memory stream and rewound, so that
				// XmlSerializer reads it from the start.
				xmlDoc.Save(ms);                
				ms.Seek(0, System.IO.SeekOrigin.Begin);
				string rootName = xmlDoc.DocumentElement.Name;
				System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(Parameters.RebarReference));
				setting = (Parameters.RebarReference)xs.Deserialize(ms);
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(string.Format("Load Error\n {0}\n\n {1}", e.Message, e.StackTrace));
			}
			finally
			{
				ms.Close();
			}
		}
		/// <summary>
		/// Always returns the eleven lengths from 6m to 16m in one metre steps; the initial
		/// capacity of 11 matches that count.
		/// </summary>
		public void GetPreferenceRebarProductLengthList(out System.Collections.ArrayList lengthList)
		{
			// Length
			lengthList = new System.Collections.ArrayList(11);
			lengthList.Add("6m");
			lengthList.Add("7m");
			lengthList.Add("8m");
			lengthList.Add("9m");
			lengthList.Add("10m");
			lengthList.Add("11m");
			lengthList.Add("12m");
			lengthList.Add("13m");
			lengthList.Add("14m");
			lengthList.Add("15m");
			lengthList.Add("16m");
		}

        /// <summary>
        /// Each entry is the Orb value after a Ø sign, so an Orb of 16 gives Ø16. When there is no
        /// current reference the list stays empty.
        /// </summary>
        public void GetPreferenceRebarNameList(out List<string> rebarNameList)
        {
            rebarNameList = new System.Collections.Generic.List<string>();
            Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			if (rr == null)
			{
				return;
			}
            foreach (Parameters.S_REBAR_D rs in rr.RebarSizes)
            {
                string displayedNameWithPixiousPhrase = string.Format("Ø{0}", rs.Orb);
                rebarNameList.Add(displayedNameWithPixiousPhrase);
            }
        }
        public void GetPreferenceRebarNameList(out Types.T_Uint_List rebarNameList)
        {
            rebarNameList = new Types.T_Uint_List();
			DBMS.AppDB.DataClass.Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			foreach (Parameters.S_REBAR_D rs in rr.RebarSizes)
			{
				rebarNameList.Add((uint)rs.Orb);
			}
		}
		/// <summary>
		/// Gives the same Orb values as the string name list, without the Ø sign.
		/// </summary>
		public void GetPreferenceRebarDiaList(out System.Collections.Generic.List<string> rebarDiaList)
		{
			rebarDiaList = new System.Collections.Generic.List<string>();
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			foreach(Parameters.S_REBAR_D rs in rr.RebarSizes)
			{
				string displayedNameWithPixiousPhrase = string.Format("{0}", rs.Orb);
				rebarDiaList.Add(displayedNameWithPixiousPhrase);
			}
		}
		/// <summary>
		/// Lists the grade names of the current rebar material. The list is empty when RebarRefMap
		/// has no entry for that code.
		/// </summary>
		public void GetPreferenceFyList(out System.Collections.Generic.List<string> fyList)
		{
			fyList = new System.Collections.Generic.List<string>();

			int currentMaterial = (int)_currentRebarMaterialCode;
			if(!Instance.RebarRefMap.ContainsKey(currentMaterial))
			{
				return;
			}
			Parameters.RebarReference rr = Instance.RebarRefMap[currentMaterial];
			foreach(Parameters.S_REBARMATL_D rs in rr.RebarMatls)
			{
				fyList.Add(rs.Name);
			}
		}

		/// <summary>
		/// Gives the Fy values of the same grades, each cast to uint, which drops any fraction.
		/// </summary>
		public void GetPreferenceFyList(out Types.T_Uint_List fyList)
		{
			fyList = new Types.T_Uint_List();

			int currentMaterial = (int)_currentRebarMaterialCode;
			if (!Instance.RebarRefMap.ContainsKey(currentMaterial))
			{
				return;
			}
			Parameters.RebarReference rr = Instance.RebarRefMap[currentMaterial];
			foreach (Parameters.S_REBARMATL_D rs in rr.RebarMatls)
			{
				fyList.Add((uint)rs.Fy);
			}
		}

		/// <summary>
		/// Builds the same list as the string overload of GetPreferenceFyList: grade names, not Fy
		/// values.
		/// </summary>
		public void GetRebarFyList(out List<string> fyList)
		{
			fyList = new List<string>();
			if (!Instance.RebarRefMap.ContainsKey((int)_currentRebarMaterialCode))
			{
				return;
			}

			Parameters.RebarReference rr = this.RebarRefMap[(int)_currentRebarMaterialCode];
			foreach(Parameters.S_REBARMATL_D rs in rr.RebarMatls)
			{
				fyList.Add(rs.Name);
			}
		}

		/// <summary>
		/// Returns the key of the first reference, in the map's enumeration order, that lists a
		/// grade with this name. It returns 0 when none does, and 0 is not one of the codes
		/// LoadRebarReference adds.
		/// </summary>
		public int GetRebarCodeFromRebarMaterial(string rebarMaterialName)
		{
			foreach (KeyValuePair<int, Parameters.RebarReference> rebarRef in this.RebarRefMap)
			{
				foreach (Parameters.S_REBARMATL_D s in rebarRef.Value.RebarMatls)
				{
					if (s.Name == rebarMaterialName)
					{
						return rebarRef.Key;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Orders the current concrete grades by Fc. A second dictionary from Fc to grade turns the
		/// sorted Fc values back into names, so grades with Fc 30, 25 and 35 come out in the order
		/// 25, 30, 35. Two grades with equal Fc make Dictionary.Add throw an ArgumentException.
		/// </summary>
		public void GetPreferenceFcList(out List<string> fcList)
		{
			fcList = new List<string>();
			if (!Instance.ConcreteRefMap.ContainsKey((int)_currentConcreteMaterialCode))
			{
				return;
			}
			List<double> aFc = new List<double>();
			Dictionary<double, ConcreteStruc> dicConc = new Dictionary<double, ConcreteStruc>();
			Codes.Concretes conc = Instance.ConcreteRefMap[(int)_currentConcreteMaterialCode];
			System.Collections.IDictionaryEnumerator denum = conc.Datas.GetEnumerator();
			ConcreteStruc concstruc;
			while (denum.MoveNext())
			{
				concstruc = (ConcreteStruc) denum.Value;
				aFc.Add(concstruc.Fc);
				dicConc.Add(concstruc.Fc,concstruc);
			}

			aFc.Sort();
			double temp;
			foreach(double dObj in aFc)
			{
				temp = (double)dObj;
				fcList.Add(dicConc[temp].Name);
			}			
		}
		/// <summary>
		/// Sorts the Fc values themselves, after casting each to uint, which drops any fraction
		/// before the sort.
		/// </summary>
		public void GetPreferenceFcList(out Types.T_Uint_List fcList)
		{
			fcList = new Types.T_Uint_List();
			if (!Instance.ConcreteRefMap.ContainsKey((int)_currentConcreteMaterialCode))
			{
				return;
			}
			Codes.Concretes conc = Instance.ConcreteRefMap[(int)_currentConcreteMaterialCode];
			System.Collections.IDictionaryEnumerator denum = conc.Datas.GetEnumerator();
			while (denum.MoveNext())
			{
				ConcreteStruc concstruc = (ConcreteStruc)denum.Value;
				fcList.Add((uint)concstruc.Fc);
			}
			fcList.Sort();
		}
		public Codes.BeamCode BeamCode
		{
			get
			{
				return this.beamcode;
			}
			set
			{
				this.beamcode = value;
			}
		}
		public Codes.ColumnCode ColumnCode
		{
			get
			{
				return this.columncode;
			}
			set
			{
				this.columncode = value;
			}
		}
		public Codes.WallCode WallCode
		{
			get
			{
				return wallcode;
			}
			set
			{
				wallcode = value;
			}
		}
		public Codes.SteelCode SteelCode
		{
			get
			{
				return steelcode;
			}
			set
			{
				steelcode = value;
			}
		}
		public Codes.SRCCode SRCCode
		{
			get
			{
				return srccode;
			}
			set
			{
				srccode = value;
			}
		}
		public Codes.IsoFootingCode IsoFootingCode
		{
			get
			{
				return isofootingcode;
			}
			set
			{
				isofootingcode = value;
			}
		}
		public Codes.Rebars Rebars
		{
			get
			{
				return rebars;
			}
			set
			{
				rebars = value;
			}
		}
		public Codes.RebarGrades RebarGrades
		{
			get
			{
				return rebargrades;
			}
			set
			{
				rebargrades = value;
			}
		}
		public Codes.Concretes Concretes
		{
			get
			{
				return concretes;
			}
			set
			{
				concretes = value;
			}
		}
		public Parameters.ProjectInformation ProjectInformation
		{
			get
			{
				return projectinformation;
			}
			set
			{
				projectinformation = value;
			}
		}
		public Parameters.AxisSymbleDim AxisSymbleDim
		{
			get
			{
				return axissymbledim;
			}
			set
			{
				axissymbledim = value;
			}
		}
		public Codes.EntityPrefixName EntityPrefixName
		{
			get
			{
				return entityprefixname;
			}
			set
			{
				entityprefixname = value;
			}
		}
		public Parameters.PlanStyle PlanStyle
		{
			get
			{
				return planstyle;
			}
			set
			{
				planstyle = value;
			}
		}
		public Parameters.SectionStyle SectionStyle
		{
			get
			{
				return sectionstyle;
			}
			set
			{
				sectionstyle = value;
			}
		}
		public Parameters.BeamListStyle BeamListStyle
		{
			get
			{
				return beamliststyle;
			}
			set
			{
				beamliststyle = value;
			}
		}
		public Parameters.SlabListStyle SlabListStyle
		{
			get
			{
				return slabliststyle;
			}
			set
			{
				slabliststyle = value;
			}
		}
        public Parameters.SlabStyle SlabStyle
        {
            get
            {
                return this._slabStyle;
            }
            set
            {
                this._slabStyle = value;
            }
        }
		public Parameters.ColumnListStyle ColumnListStyle
		{
			get
			{
				return columnliststyle;
			}
			set
			{
				columnliststyle = value;
			}
		}
		public Parameters.WallListStyle WallListStyle
		{
			get
			{
				return wallliststyle;
			}
			set
			{
				wallliststyle = value;
			}
		}
		public Parameters.IsoFootingListStyle IsoFootingListStyle
		{
			get
			{
				return isoFootingListStyle;
			}
			set
			{
				isoFootingListStyle = value;
			}
		}
		public Parameters.GeneralNoteListStyle GeneralNoteListStyle
		{
			get
			{
				return generalnoteliststyle;
			}
			set
			{
				generalnoteliststyle = value;
			}
		}
		public Parameters.ImportGenOption ImportGenOption
		{
			get
			{
				return importgenoption;
			}
			set
			{
				importgenoption = value;
			}
		}
		public Settings.T_LineLayerStyle_Map LineLayerStyle_Form
		{
			get
			{
				return mapLineLayerStyle_Form;
			}
			set
			{
				mapLineLayerStyle_Form = value;
			}
		}
		public Settings.T_LineLayerStyle_Map LineLayerStyle_GenNote
		{
			get
			{
				return mapLineLayerStyle_GenNote;
			}
			set
			{
				mapLineLayerStyle_GenNote = value;
			}
		}
		public Settings.T_LineLayerStyle_Map LineLayerStyle_Plan
		{
			get
			{
				return mapLineLayerStyle_Plan;
			}
			set
			{
				mapLineLayerStyle_Plan = value;
			}
		}
		public Settings.T_LineLayerStyle_Map LineLayerStyle_Section
		{
			get
			{
				return mapLineLayerStyle_Section;
			}
			set
			{
				mapLineLayerStyle_Section = value;
			}
		}
		public Settings.T_LineLayerStyle_Map LineLayerStyle_List
		{
			get
			{
				return mapLineLayerStyle_List;
			}
			set
			{
				mapLineLayerStyle_List = value;
			}
		}
		public Settings.T_LineLayerStyle_Map LineLayerStyle_Slab
		{
			get
			{
				return mapLineLayerStyle_Slab;
			}
			set
			{
				mapLineLayerStyle_Slab = value;
			}
		}
		public Settings.T_TextLayerStyle_Map TextLayerStyle_Form
		{
			get
			{
				return mapTextLayerStyle_Form;
			}
			set
			{
				mapTextLayerStyle_Form = value;
			}
		}
		public Settings.T_TextLayerStyle_Map TextLayerStyle_GenNote
		{
			get
			{
				return mapTextLayerStyle_GenNote;
			}
			set
			{
				mapTextLayerStyle_GenNote = value;
			}
		}
		public Settings.T_TextLayerStyle_Map TextLayerStyle_Plan
		{
			get
			{
				return mapTextLayerStyle_Plan;
			}
			set
			{
				mapTextLayerStyle_Plan = value;
			}
		}
		public Settings.T_TextLayerStyle_Map TextLayerStyle_Section
		{
			get
			{
				return mapTextLayerStyle_Section;
			}
			set
			{
				mapTextLayerStyle_Section = value;
			}
		}
		public Settings.T_TextLayerStyle_Map TextLayerStyle_List
		{
			get
			{
				return mapTextLayerStyle_List;
			}
			set
			{
				mapTextLayerStyle_List = value;
			}
		}
		public Settings.T_TextLayerStyle_Map TextLayerStyle_Slab
		{
			get
			{
				return mapTextLayerStyle_Slab;
			}
			set
			{
				mapTextLayerStyle_Slab = value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_Form
		{
			get
			{
				return mapTextStyle_Form;
			}
			set
			{
				mapTextStyle_Form = value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_GenNote
		{
			get
			{
				return mapTextStyle_GenNote;
			}
			set
			{
				mapTextStyle_GenNote = value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_Plan
		{
			get
			{
				return mapTextStyle_Plan;
			}
			set
			{
				mapTextStyle_Plan = value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_Column
		{
			get
			{
				return mapTextStyle_Column;
			}
			set
			{
				mapTextStyle_Column = value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_Section
		{
			get
			{
				return mapTextStyle_Section;
			}
			set
			{
				mapTextStyle_Section=value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_List
		{
			get
			{
				return mapTextStyle_List;
			}
			set
			{
				mapTextStyle_List=value;
			}
		}
		public Settings.T_TextStyle_Map TextStyle_Slab
		{
			get
			{
				return mapTextStyle_Slab;
			}
			set
			{
				mapTextStyle_Slab=value;
			}
		}
		public Settings.PlanDimStyle PlanDimStyle
		{
			get
			{
				return plandimstyle;
			}
			set
			{
				plandimstyle = value;
			}
		}
		public Settings.SectionDimStyle SectionDimStyle
		{
			get
			{
				return sectiondimstyle;
			}
			set
			{
				sectiondimstyle = value;
			}
		}
		public Settings.ListDimStyle ListDimStyle
		{
			get
			{
				return listdimstyle;
			}
			set
			{
				listdimstyle = value;
			}
		}
		public Parameters.OutputOption OutputOption
		{
			get
			{
				return outputoption;
			}
			set
			{
				outputoption = value;
			}
		}
		public Parameters.GeneralNote.GeneralRules GeneralNotes
		{
			get
			{
				return generalrules;
			}
			set
			{
				generalrules = value;
			}
		}
		/// <summary>
		/// The values RebarDisplayType takes (Const.K_REBARDISPLAYTYPE_*).
		/// </summary>
		public static class RebarNotationDisplayType
		{
			public const uint P_0 = Const.K_REBARDISPLAYTYPE_P;
			public const uint S_1 = Const.K_REBARDISPLAYTYPE_S;
			public const uint PHI_2 = Const.K_REBARDISPLAYTYPE_PHI;
			public const uint TOR_3 = Const.K_REBARDISPLAYTYPE_TOR;
		}
		/// <summary>
		/// Setting this changes how GetCurrentRebar and both GetCurrentRebarList overloads spell
		/// names, until preferences are next loaded or saved.
		/// </summary>
		public uint RebarDisplayType
		{
			get
			{
				return _rebarDisplayType;
			}
			set
			{
				_rebarDisplayType = value;
			}
		}
		public Parameters.PrefGeneral PreferenceGeneral
		{
			get
			{
				return _prefGeneral;
			}
			set
			{
				_prefGeneral = value;
			}
		}
		public Parameters.PrefView PreferenceView
		{
			get
			{
				return _prefView;
			}
			set
			{
				_prefView = value;
			}
		}
		public Parameters.PrefDevelopSplice PreferenceDevelopSplice
		{
			get
			{
				return _prefDevelopSplice;
			}
			set
			{
				_prefDevelopSplice = value;
			}
		}
		public Parameters.PrefDrawing PreferenceDrawing
		{
			get
			{
				return _prefDrawing;
			}
			set
			{
				_prefDrawing = value;
			}
		}
		public Parameters.PrefRebarSpace PreferenceRebarSpace
		{
			get
			{
				return this._prefRebarSpace;
			}
			set
			{
				this._prefRebarSpace = value;
			}
		}
		public bool IsMaxRebarSimilarFloor
		{
			get
			{
				return this._isMaxRebarSimilarFloor;
			}
			set
			{
				this._isMaxRebarSimilarFloor = value;
			}
		}

		/// <summary>
		/// Keeps the user's axis selection while every stored entry still names an existing axis
		/// with the same name. When any entry's axis is missing or renamed, the list is rebuilt
		/// from DBManager with every named axis checked, which drops the earlier choices. Axes
		/// added since the last build appear only after such a rebuild.
		/// </summary>
		public void Recalc_OutputOptionAxis()
		{
			bool isEqual = true;
			int keyValue = 0;
			Axis axis = null;
			for(int j=outputoption.OutAxises.Count,i=0; i<j; ++i)
			{
                Parameters.OutItemStruc oi = outputoption.OutAxises[i];
                // GetAxis returning false means the stored axis no longer exists, which also
                // forces the rebuild.
                if (DBManager.Instance.GetAxis(oi.ID, ref axis))
				{
                    if (oi.Name.Equals(axis.Name))
					{
						continue;
					}
					isEqual = false;
					break;
				}
				isEqual = false;
				break;
			}
			if(isEqual)
			{
				return;
			}

			this.outputoption.OutAxises.Clear();
			Parameters.OutItemStruc outAxisSelectInfo;
            int iPosCST = DBManager.Instance.GetAxisStartPosition();
			while(iPosCST > 0)
			{
				DBManager.Instance.GetAxisNextData(ref iPosCST, ref keyValue, ref axis);
				if(axis.Name.Length!=0)
				{
					outAxisSelectInfo = new DBMS.AppDB.DataClass.Parameters.OutItemStruc();
					outAxisSelectInfo.Checked = true;
					outAxisSelectInfo.ID = keyValue;
					outAxisSelectInfo.Name = axis.Name;
					outAxisSelectInfo.NameInTree = string.Format(NORBEVIA.Resource.TC._K("LISTSECTION"), axis.Name);
					outputoption.OutAxises.Add(outAxisSelectInfo);
				}
			}
		}
		/// <summary>
		/// Spells the given rebar name in the current display type through the current reference.
		/// </summary>
		public string GetCurrentRebar(string rebar)
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			string nameInPreference = rr.GetRebarNameByDisplayType(_rebarDisplayType,rebar);
			return nameInPreference;
		}
        /// <summary>
        /// Turns a name into the display type that the rebars table lookups expect. ASTM sizes use
        /// type 1; BS/EN, UNI, IS and any other size code use type 0. GetBarDia and the
        /// GetAvailable methods call it.
        /// </summary>
        public string GetNeutralRebar(string rebar)
        {
            Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
            uint uType = 0;
            switch (this._currentRebarSizeCode)
            {
                case Settings.RebarSizeCode.kRebarBS_EN:
                    uType = 0;
                    break;
                case Settings.RebarSizeCode.kRebarUNI:
                    uType = 0;
                    break;
                case Settings.RebarSizeCode.kRebarASTM:
                    uType = 1;
                    break;
                case Settings.RebarSizeCode.kRebarIS:
                    uType = 0;
                    break;
                default:
                    break;
            }
            string nameInPreference = rr.GetRebarNameByDisplayType(uType, rebar);
            return nameInPreference;
        }
        /// <summary>
        /// Lists every size of the current reference, spelled in the current display type.
        /// </summary>
        public System.Collections.ArrayList GetCurrentRebarList()
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			System.Collections.Generic.List<string> rebarNameList = null;
			rr.GetRebarNameListByDisplayType(this._rebarDisplayType, ref rebarNameList);
			System.Collections.ArrayList namesWithP = new System.Collections.ArrayList(rebarNameList);
			return namesWithP;
		}
		/// <summary>
		/// Drops the sizes that come before the given one: if it sits at index 3, the first three
		/// go. A name that is not found, index -1, leaves the full list.
		/// </summary>
		public System.Collections.ArrayList GetCurrentRebarList(string rebar)
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			System.Collections.Generic.List<string> completeRebarNameList = null;
			rr.GetRebarNameListByDisplayType(this._rebarDisplayType, ref completeRebarNameList);
			int baseIndex = rr.GetRebarIndexOf(rebar);
			if(baseIndex>-1)
			{
				completeRebarNameList.RemoveRange(0, baseIndex);
			}
			System.Collections.ArrayList returnedList = new System.Collections.ArrayList(completeRebarNameList);
			return returnedList;
		}
		/// <summary>
		/// Keeps only the sizes whose diameter lies between those of the two given names, bounds
		/// included. The loop runs backwards so that RemoveAt never shifts an entry not yet
		/// visited. A name GetBarDia cannot find counts as diameter 0.
		/// </summary>
		public System.Collections.ArrayList GetRestrictedRebarList(string strMinRebar, string strMaxRebar)
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			System.Collections.Generic.List<string> completeRebarNameList = null;
			rr.GetRebarNameListByDisplayType(this._rebarDisplayType, ref completeRebarNameList);
			double minDia = this.GetBarDia(strMinRebar);
			double maxDia = this.GetBarDia(strMaxRebar);
			double dDia;
			for(int i=completeRebarNameList.Count-1; i>=0; --i)
			{
				dDia = this.GetBarDia(completeRebarNameList[i].ToString());
				if(minDia>dDia||dDia>maxDia)
				{
					completeRebarNameList.RemoveAt(i);					
				}
			}
			System.Collections.ArrayList returnedList = new System.Collections.ArrayList(completeRebarNameList);
			return returnedList;
		}
		public int GetRebarIndexOf(string rebar)
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			int index = rr.GetRebarIndexOf(rebar);
			return index;
		}
		/// <summary>
		/// Builds P followed by the number, so 16 gives P16. It returns that name only when the
		/// type 0 name list contains it, and null otherwise.
		/// </summary>
		public string GetRebarP(uint diaPsize)
		{
			Parameters.RebarReference rr = this.RebarRefMap.GetCurrentRebarRef();
			List<string> namesWithP = null;
			rr.GetRebarNameListByDisplayType(0, ref namesWithP);
			string p = "P" + diaPsize.ToString();
			if (!namesWithP.Contains(p))
			{
				return null;
			}
			return p;
		}
		
		/// <summary>
		/// Looks the reference up directly by the current material code. It returns the Fy of the
		/// grade with this name, cast to uint, or 0 when no grade matches.
		/// </summary>
		public uint GetRebarFy(string rebarMatlName)
		{
			uint fy = 0;
			Parameters.RebarReference rr = this.RebarRefMap[(int)_currentRebarMaterialCode];
			foreach(Parameters.S_REBARMATL_D rs in rr.RebarMatls)
			{
				if(rs.Name == rebarMatlName)
				{
					fy = (uint)rs.Fy;
					break;
				}
			}
			return fy;
		}

		/// <summary>
		/// Returns 0 for a name missing from the current concrete table. The current concrete code
		/// has to be a key of ConcreteRefMap.
		/// </summary>
		public uint GetConcFc(string concMatlName)
		{
			uint fc = 0;
			Codes.Concretes conc = Instance.ConcreteRefMap[(int)_currentConcreteMaterialCode];
            if (conc.Datas.Contains(concMatlName))
            {
                fc = (uint)conc[concMatlName].Fc;
            }
            return fc;
		}
		/// <summary>
		/// Returns the integer unchanged, as a double.
		/// </summary>
		public double GetBarDia(int iDia)
		{
			return (double)iDia;
		}

		/// <summary>
		/// Converts to the neutral name first, because the rebars table is keyed by the reference's
		/// size names. Unknown names give 0.
		/// </summary>
		public int GetBarDia(string strDia)
		{
			strDia = this.GetNeutralRebar(strDia);
			if(!rebars.Contains(strDia))
			{
				return 0;
			}
			return rebars[strDia].Dia;
		}

		/// <summary>
		/// Finds the bar by its P name and returns 0.0 when that name is absent from the reference
		/// or from the rebars table.
		/// </summary>
		public double GetBarAs(int Dia)
		{			
			string rebarName = this.GetRebarP((uint)Dia);
			if(string.IsNullOrEmpty(rebarName) || !rebars.Contains(rebarName))
			{
				return 0.0;
			}
			
			return rebars[rebarName].As;
		}
		/// <summary>
		/// Walks the rebars table in GetSortedArrayList order and takes the first bar whose Dia is
		/// at least the target, or the last bar when none reaches it. When that order rises with
		/// Dia, a target of 14 among 12, 16 and 20 gives the neutral name of 16, and a target of 25
		/// gives 20.
		/// </summary>
		public string GetAvailableNeutralBarDia4Dia_Ceiling(double dBarDia)
		{
			System.Collections.ArrayList sortedRebars = rebars.Datas.GetSortedArrayList();
			string rebarLast = rebars.Datas[(string)sortedRebars[sortedRebars.Count-1]].Name;
			for(int i=0; i<sortedRebars.Count; ++i)
			{
				Codes.RebarObjStruc rebarStruc = rebars.Datas[(string)sortedRebars[i]];
				if(rebarStruc.Dia>=dBarDia)
				{
					rebarLast = rebarStruc.Name;
					break;
				}
			}
			return this.GetNeutralRebar(rebarLast);
		}
		/// <summary>
		/// Walks from the end and takes the first bar whose Dia is at most the target, or the first
		/// bar when all are larger. Among 12, 16 and 20, a target of 14 gives 12, and a target of
		/// 10 also gives 12.
		/// </summary>
		public string GetAvailableNeutralBarDia4Dia_Floor(double dBarDia)
		{
			System.Collections.ArrayList sortedRebars = rebars.Datas.GetSortedArrayList();
			string rebarLast = rebars.Datas[(string)sortedRebars[0]].Name;
			for(int i=sortedRebars.Count-1; i>-1; --i)
			{
				Codes.RebarObjStruc rebarStruc = rebars.Datas[(string)sortedRebars[i]];
				if(rebarStruc.Dia<=dBarDia)
				{
					rebarLast = rebarStruc.Name;
					break;
				}
			}
			return this.GetNeutralRebar(rebarLast);
		}
		/// <summary>
		/// Makes the same choice as the diameter ceiling, compared on As instead of Dia.
		/// </summary>
		public string GetAvailableNeutralBarDia4Area_Ceiling(double dBarArea)
		{
			System.Collections.ArrayList sortedRebars = rebars.Datas.GetSortedArrayList();
			string rebarLast = rebars.Datas[(string)sortedRebars[sortedRebars.Count-1]].Name;
			for(int i=0; i<sortedRebars.Count; ++i)
			{
				Codes.RebarObjStruc rebarStruc = rebars.Datas[(string)sortedRebars[i]];
				if(rebarStruc.As>=dBarArea)
				{
					rebarLast = rebarStruc.Name;
					break;
				}
			}
			return this.GetNeutralRebar(rebarLast);
		}
		/// <summary>
		/// Makes the same choice as the diameter floor, compared on As instead of Dia.
		/// </summary>
		public string GetAvailableNeutralBarDia4Area_Floor(double dBarArea)
		{
			System.Collections.ArrayList sortedRebars = rebars.Datas.GetSortedArrayList();
			string rebarLast = rebars.Datas[(string)sortedRebars[0]].Name;
			for(int i=sortedRebars.Count-1; i>-1; --i)
			{
				Codes.RebarObjStruc rebarStruc = rebars.Datas[(string)sortedRebars[i]];
				if(rebarStruc.As<=dBarArea)
				{
					rebarLast = rebarStruc.Name;
					break;
				}
			}
			return this.GetNeutralRebar(rebarLast);
		}

		public bool IsPrevSettingByFrame()
		{
			return this._isPrevSettingByFrame;
		}

		public void SetContRebarBeamDB()
		{
			// Rebuilds only when the beam code's by-frame setting differs from the setting used
			// for the last build. The by-frame path fills the three caches with fresh objects. The
			// by-floor path regenerates the records and leaves the caches as they were.
			bool bFrameSame = (beamcode.IsBeamRebarSectionVeiwStyleByFrame == this._isPrevSettingByFrame);
			if(bFrameSame)
			{
				return;
			}
			if(beamcode.IsBeamRebarSectionVeiwStyleByFrame)
			{
				this._axisContRebarGirderMap = new Types.T_KeyList_Map();
				this._axisContRebarSubeamMap = new Types.T_KeyList_Map();
				this._belowFloorContBeamKeys = new Types.T_Key_List();

				this.MakeDBContRebarBeamByFrame(ref this._axisContRebarGirderMap, ref this._axisContRebarSubeamMap,
												ref this._belowFloorContBeamKeys);
				this._isPrevSettingByFrame = true;
			}
			else
			{
				this.MakeContRebarBeamDBByFloor();
				this._isPrevSettingByFrame = false;
			}
		}

		public void GetAxisContRebarGirderMap(ref Types.T_KeyList_Map map)
		{	
			// Returns a new filtered map built from the cache, not the cached map itself.
			map = this.GetAxisSFContRebarMap(this._axisContRebarGirderMap);
		}

		/// <summary>
		/// Keeps, for each axis, the continuous rebar keys whose first beam lies on a floor that
		/// some floor names as its beam reference. Records whose first beam is on any other floor
		/// drop out. Every axis keeps an entry, empty when none of its keys qualify. Missing
		/// records, and records with no beams, are skipped.
		/// </summary>
		private Types.T_KeyList_Map GetAxisSFContRebarMap(Types.T_KeyList_Map axisContRebarMap)
		{
			Types.T_Key_List keyList = new Types.T_Key_List();
			DBManager.Instance.GetFloorAllKeys(ref keyList);
			Floor fl2 = null;
			Types.T_Key_List refbcFLrs = new Types.T_Key_List();
			foreach(int i in keyList)
			{
				if(DBManager.Instance.GetFloor(i, ref fl2))
				{
					if(!refbcFLrs.Contains(fl2.ReferenceBeamFloorKey))
					{
						refbcFLrs.Add(fl2.ReferenceBeamFloorKey);
					}
				}
			}
			Types.T_KeyList_Map map = new Types.T_KeyList_Map();
			Rebar.ContRebarBeam contRebar = null;
			foreach(KeyValuePair<int, Types.T_Key_List> kvp in axisContRebarMap)
			{
				Types.T_Key_List keys = kvp.Value;
				Types.T_Key_List refKeys = new Types.T_Key_List();
				foreach(int i in keys)
				{
					if(!DBManager.Instance.GetContRebarBeam(i, ref contRebar))
					{
						continue;
					}
					if(contRebar.ContBeamList.Count<1)
					{
						continue;
					}
					int iFlr = Const.GetFloorFromUniqueID(contRebar.ContBeamList[0]);
					if(refbcFLrs.Contains(iFlr))
					{
						refKeys.Add(i);
					}
				}
				map.Add(kvp.Key, refKeys);
			}
			return map;
		}

		public void GetAxisContRebarSubBeamMap(ref Types.T_KeyList_Map map)
		{
			map = this.GetAxisSFContRebarMap(this._axisContRebarSubeamMap);
		}

		public void GetBelowFloorContBeamKeyList(ref Types.T_Key_List keys)
		{
			keys = this._belowFloorContBeamKeys;
		}

		private void MakeDBContRebarBeamByFrame(ref Types.T_KeyList_Map axisGirderKeysMap,
												ref Types.T_KeyList_Map axisBeamKeysMap,
												ref Types.T_Key_List belowFloorBeamKeys)
		{
			// Inside one non-undoable transaction, every continuous rebar record is deleted and
			// regenerated by floor. Records whose first beam is on a floor above 0 are then
			// deleted, and the rest are kept as the below-floor list. The by-frame records are
			// generated next and added to DBManager.
			Types.T_ContRebarBeam_Map contRebarBeamMap = new Types.T_ContRebarBeam_Map();
			Types.T_KeyList_Map axiskeysMap = new Types.T_KeyList_Map();
			DBManager.Instance.BeginTransaction("ChangeContRebarBeamDBForFrame", TRTYPE.D_TR_TYPE_NOTUNDOREDO);
			Types.T_Key_List keyList = new Types.T_Key_List();
			DBManager.Instance.GetContRebarBeamAllKeys(ref keyList);
			DBManager.Instance.DelContRebarBeam(keyList);
			Rebar.GenerateContRebarBeam.Execute(false);
			keyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
			DBManager.Instance.GetContRebarBeamAllKeys(ref keyList);
			keyList = this.GetContRebarBeamKey_Floor(keyList);
			DBManager.Instance.DelContRebarBeam(keyList);
			DBManager.Instance.GetContRebarBeamAllKeys(ref belowFloorBeamKeys);
			// The by-frame keys start one past the largest kept key, so the two sets never share a
			// key; if the kept keys reach 7, the new ones start at 8. Math.Max keeps the start at
			// 1 or more when GetMax gives a value below 0.
			int iKeyIndex = Math.Max(0, belowFloorBeamKeys.GetMax());
			Rebar.GenerateContRebarBeamByFrame.Execute(iKeyIndex + 1, ref contRebarBeamMap, ref axiskeysMap, false);
			foreach(int key in contRebarBeamMap.Keys)
			{
				DBManager.Instance.AddContRebarBeam(key, contRebarBeamMap[key]);
			}
			DBManager.Instance.CommitTransaction();
			{
				Rebar.ContRebarBeam contRebarBeam = null;
				axisGirderKeysMap = new Types.T_KeyList_Map();
				axisBeamKeysMap = new Types.T_KeyList_Map();
				keyList = null;
				foreach(int axis in axiskeysMap.Keys)
				{
					keyList = axiskeysMap[axis];
					if(keyList.Count>0)
					{
						DBManager.Instance.GetContRebarBeam(keyList[0], ref contRebarBeam);
						bool bGirder = false;
						if(!contRebarBeam.IsBeam)
						{
							bGirder = true;
						}
						else
						{
							foreach(int key in keyList)
							{
								DBManager.Instance.GetContRebarBeam(key, ref contRebarBeam);
								if(!contRebarBeam.IsBeam)
								{
									bGirder = true;
									break;
								}
							}
						}
						if(bGirder)
						{
							axisGirderKeysMap.Add(axis, keyList);
						}
						else
						{
							axisBeamKeysMap.Add(axis, keyList);
						}
					}
				}
				CalcMaxFloorGirderDepth();
			}
		}
		/// <summary>
		/// Orders all axes in groups. Axes are sorted by angle, and each axis not yet placed brings
		/// in its parallel axes, ordered by their signed distance from the first of them. No key is
		/// added twice, because placed axes are skipped and are removed from later groups.
		/// </summary>
		public void GetSortedAxisKeyList(out Types.T_Key_List sortedKeyList)
		{
			Types.T_Key_List keyList = new Types.T_Key_List();
			DBManager.Instance.GetAxisAllKeys(ref keyList);
			DoubleObjList angleList = new DoubleObjList();
			Axis axis = null;
			foreach(int key in keyList)
			{
				DBManager.Instance.GetAxis(key, ref axis);
				angleList.Add(axis.AngleRadian(), key);
			}
            angleList.Sort();

			sortedKeyList = new Types.T_Key_List();
			double dDistance;
			for(int i=0; i<angleList.Count; ++i)
			{
                int key = (int)angleList.GetObject(i);

				if(sortedKeyList.Contains(key))
				{
					continue;
				}
				Types.T_Key_List parallelAxisKeyList = new Types.T_Key_List();
				DBManager.Instance.GetParallelAxis(key, ref parallelAxisKeyList);
                for (int j = parallelAxisKeyList.Count - 1; j > -1; --j)
				{
					if(sortedKeyList.Contains(parallelAxisKeyList[j]))
					{
						parallelAxisKeyList.RemoveAt(j);
					}
				}
				if(parallelAxisKeyList.Count==0)
				{
					continue;
				}
				// The first remaining parallel axis is the reference line for the distances. The
				// sign is flipped when its start and end have equal x, so a vertical group is
				// placed in the opposite order.
				DBManager.Instance.GetAxis(parallelAxisKeyList[0], ref axis);
				Point2D sp = axis.GetStartPoint();
				Point2D ep = axis.GetEndPoint();
				double dSign = 1.0;
				if(sp.x.Equals(ep.x))
				{
					dSign = -1.0;
				}
				DoubleObjList positionList = new DoubleObjList();
				foreach(int axisKey in parallelAxisKeyList)
				{
					DBManager.Instance.GetAxis(axisKey, ref axis);
					dDistance = Geo2D.GetLength(sp, ep, axis.GetStartPoint())*dSign;
					positionList.Add(dDistance, axisKey);
				}
				positionList.Sort();
				for(int j=0; j<positionList.Count; ++j)
				{
                    int axisKey = (int)positionList.GetObject(j);
					sortedKeyList.Add(axisKey);
				}
			}
		}

        /// <summary>
        /// Calculate the max girder depth by floor
        /// </summary>
        private void CalcMaxFloorGirderDepth()
        {
            this._maxFloorGirderMap.Clear();

            Types.T_Key_List keys = new Types.T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref keys);
            Floor floor = null;
            BemSpan bemSpan = null;
            BarSection barSec = null;
            double sectionHeight;
            double oldHeight;
            // Floors without spans get no entry, so GetMaxFloorGirderDepth returns 0.0 for them. A
            // floor whose spans have maximum heights 600 and 750 records 750.
            foreach (int flrKey in keys)
            {
                DBManager.Instance.GetFloor(flrKey, ref floor);
                foreach (int bemSpanKey in floor.BemSpanKeys)
                {
                    DBManager.Instance.GetBemSpan(bemSpanKey, ref bemSpan);
                    DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSec);

                    sectionHeight = barSec.GetMaxHeight();
                    if (this._maxFloorGirderMap.TryGetValue(flrKey, out oldHeight))
                    {
                        sectionHeight = Math.Max(sectionHeight, oldHeight);
                        this._maxFloorGirderMap[flrKey] = sectionHeight;
                    }
                    else
                    {
                        this._maxFloorGirderMap.Add(flrKey, sectionHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Get max girder depth of a given floor key
        /// </summary>
        /// <param name="flrKey">Floor Key</param>
        /// <returns>max girder depth</returns>
        public double GetMaxFloorGirderDepth(int flrKey)
        {
            if (this._maxFloorGirderMap.ContainsKey(flrKey))
            {
                return this._maxFloorGirderMap[flrKey];
            }
            return 0.0;
        }

		/// <summary>
		/// Keeps the records whose first beam's floor, taken from its unique ID, is above 0.
		/// Records with no beams are never kept.
		/// </summary>
		private Types.T_Key_List GetContRebarBeamKey_Floor(Types.T_Key_List contBeamKeys)
		{
			Types.T_Key_List retKeys = new Types.T_Key_List();
			Rebar.ContRebarBeam contSP = null;
			foreach(int key in contBeamKeys)
			{
				DBManager.Instance.GetContRebarBeam(key, ref contSP);
				if(contSP.ContBeamList.Count>0)
				{
					int iFlr = Const.GetFloorFromUniqueID(contSP.ContBeamList[0]);
					if(iFlr>0)
					{
						retKeys.Add(key);
					}
				}
			}
			return retKeys;
		}
		/// <summary>
		/// The by-floor path is a plain regeneration: all records are deleted and
		/// GenerateContRebarBeam runs, inside one non-undoable transaction. The caches are not
		/// touched.
		/// </summary>
		private void MakeContRebarBeamDBByFloor()
		{
			DBManager.Instance.BeginTransaction("ChangeContRebarBeamDBForFloor", TRTYPE.D_TR_TYPE_NOTUNDOREDO);
			Types.T_Key_List keyList = new Types.T_Key_List();
			DBManager.Instance.GetContRebarBeamAllKeys(ref keyList);
			DBManager.Instance.DelContRebarBeam(keyList);
			Rebar.GenerateContRebarBeam.Execute(false);
			DBManager.Instance.CommitTransaction();
		}

		public double UnitLengthFactor
		{
			get
			{
				return this._unitLengthFactor;
			}
		}
		/// <summary>
		/// Square of the length factor, so with a factor of 0.1 an area of 25000 becomes 250.
		/// </summary>
		public double UnitAreaFactor
		{
			get
			{
				return this._unitLengthFactor*this._unitLengthFactor;
			}
		}
		public Settings.UnitLengthEnum GetCurrentUnitLength()
		{
			return _prefDrawing.UnitLength;
		}
		/// <summary>
		/// Uses the enum name in lower case, so MM gives mm, or (mm) with parentheses.
		/// </summary>
		public string GetStringCurrentUnitLength(bool includeParenthesis)
		{
			string strUnit = _prefDrawing.UnitLength.ToString().ToLower();
			if(!includeParenthesis)
			{
				return string.Format("{0}",strUnit);
			}
			return string.Format("({0})",strUnit);
		}
		public void SetCurrentUnitLength(Settings.UnitLengthEnum unitLen)
		{
			// If GetUnitLengthValue returned 10 for the chosen unit, the factor would be 0.1 and
			// GetConvertedLength(250) would give 25. The factor is stored even when the drawing
			// record is null.
			_unitLengthFactor = 1.0/Const.GetUnitLengthValue(unitLen);
			if(this._prefDrawing!=null)
			{
				this._prefDrawing.UnitLength = unitLen;
			}
		}
		public double GetConvertedLength(double length)
		{
			return length*_unitLengthFactor;
		}
		public double GetConvertedLength(Settings.UnitLengthEnum prvUnit, double prvLength)
		{
			// Converts from a previous unit to the current drawing unit by the ratio of their unit
			// values, rounded to six decimals. With values 1 and 10, 250 becomes 25.
			double newLen = Math.Round(prvLength * (Const.GetUnitLengthValue(prvUnit) / Const.GetUnitLengthValue(_prefDrawing.UnitLength)), 6);
			return newLen;
		}
		
		public double GetConvertedArea(double area)
		{
			return area*this.UnitAreaFactor;
		}
		
		public double GetConvertedArea(Settings.UnitLengthEnum prvUnit, double prvArea)
		{
			// Uses the squared ratio and, unlike the length version, does not round. With values 1
			// and 10, 2500 becomes 25.
			double newA = prvArea*Math.Pow(Const.GetUnitLengthValue(prvUnit) / Const.GetUnitLengthValue(_prefDrawing.UnitLength), 2);
			return newA;
		}
		public double GetNeutralLength(double length)
		{
            // Inverse of GetConvertedLength, rounded to six decimals; with a factor of 0.1, 25
            // becomes 250.
            double newLen = Math.Round(length / _unitLengthFactor, 6);
			return newLen;
		}
		
		public double GetNeutralArea(double area)
		{
			return area/this.UnitAreaFactor;
		}
		
		public static string GetLengthStringUnit(double length)
		{
			string convertedLength = string.Empty;
			string precision;
			// Formats with as many decimals as the drawing precision, rounding, so precision 1
			// gives 12.4 for 12.37. A precision above 4 gives no decimals. The method reads the
			// static instance, so Instance must exist with preferences loaded.
			switch(ParaManager.instance._prefDrawing.Precision)
			{
				case 0:
					precision = "{0:F0}";
					break;
				case 1:
					precision = "{0:F1}";
					break;
				case 2:
					precision = "{0:F2}";
					break;
				case 3:
					precision = "{0:F3}";
					break;
				case 4:
					precision = "{0:F4}";
					break;
				default:
					precision = "{0:F0}";
					break;
			}
			convertedLength = string.Format(precision, length);
			return convertedLength;
		}
		public static string GetLengthStringUnitForSpace(double length)
		{
			string convertedLength = string.Empty;
			string precision;
			// Rounds down with Math.Floor before formatting. Precision 1 gives 12.3 for 12.37,
			// where GetLengthStringUnit gives 12.4, and -12.37 becomes -12.4.
			switch(ParaManager.instance._prefDrawing.Precision)
			{
				case 0:
					length = Math.Floor(length*1)/1;
					precision = "{0:F0}";
					break;
				case 1:
					length = Math.Floor(length*10)/10;
					precision = "{0:F1}";
					break;
				case 2:
					length = Math.Floor(length*100)/100;
					precision = "{0:F2}";
					break;
				case 3:
					length = Math.Floor(length*1000)/1000;
					precision = "{0:F3}";
					break;
				case 4:
					length = Math.Floor(length*10000)/10000;
					precision = "{0:F4}";
					break;
				default:
					length = Math.Floor(length*1)/1;
					precision = "{0:F0}";
					break;
			}
			convertedLength = string.Format(precision, length);
			return convertedLength;
		}
		/// <summary>
		/// A value above 4 is stored as given, and both formatters then fall back to whole numbers.
		/// Nothing is stored while the drawing record is null.
		/// </summary>
		public void SetUnitLengthPrecision(byte precision)
		{
			if(this._prefDrawing!=null)
			{
				this._prefDrawing.Precision = precision;
			}
		}

        #region Generate Similar Floor
        public void GenerateSimilarFloor()
		{
            // Links every floor's beams, columns, braces and walls to the members of its reference
            // floor, and stores the similar floor rebar for each reference member, all inside one
            // transaction. Max mode begins with no records because the CalcMax methods merge into
            // any record they find.
            DBManager.Instance.BeginTransaction("GenerateSimilarFloor");
            if (this.IsMaxRebarSimilarFloor)
            {
                //Max철근 체크시 유사 층 계산전에 기존 유사층 철근 삭제
                DBManager.Instance.DelSFBeamRebarAll();
                DBManager.Instance.DelSFColumnRebarAll();
                DBManager.Instance.DelSFBraceRebarAll();
                DBManager.Instance.DelSFWallRebarAll();
            }
			DBMS.AppDB.DataClass.Types.T_Key_List allKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
			DBManager.Instance.GetFloorAllKeys(ref allKeys);			
            DBMS.AppDB.DataClass.Model.Floor rmFlr = null;
			Dictionary<int,Types.T_Key_List> dicRefBeamFloors = new Dictionary<int, DBMS.AppDB.DataClass.Types.T_Key_List>();
			Dictionary<int,Types.T_Key_List> dicRefColumnFloors = new Dictionary<int, DBMS.AppDB.DataClass.Types.T_Key_List>();
			Dictionary<int,Types.T_Key_List> dicRefBraceFloors = new Dictionary<int, DBMS.AppDB.DataClass.Types.T_Key_List>();
			Dictionary<int,Types.T_Key_List> dicRefWallFloors = new Dictionary<int, DBMS.AppDB.DataClass.Types.T_Key_List>();
			// Groups the floors by each of their four reference floor keys. A floor whose
			// reference key is its own key lands in its own group, so its members are matched with
			// themselves too.
			foreach(int flrKey in allKeys)
			{
				if(DBManager.Instance.GetFloor(flrKey, ref rmFlr))
				{
					StoreRefFloorsMap(flrKey, rmFlr.ReferenceBeamFloorKey, ref dicRefBeamFloors);
					StoreRefFloorsMap(flrKey, rmFlr.ReferenceColumnFloorKey, ref dicRefColumnFloors);
					StoreRefFloorsMap(flrKey, rmFlr.ReferenceBraceFloorKey, ref dicRefBraceFloors);
					StoreRefFloorsMap(flrKey, rmFlr.ReferenceWallFloorKey, ref dicRefWallFloors);
				}
			}
			SetReferenceBeamMemKey(dicRefBeamFloors);
			SetReferenceColumnMemKey(dicRefColumnFloors);	
			SetReferenceBraceMemKey(dicRefBraceFloors);
			SetReferenceWallMemKey(dicRefWallFloors);
			DBManager.Instance.CommitTransaction();
		}
		/// <summary>
		/// For each reference floor, the spans are indexed by the text left node / right node, such
		/// as 12/15; when two spans share a pair, the first one is kept. Spans on the floors of the
		/// group with the same ordered pair are then linked to it, so a span keyed 15/12 does not
		/// match 12/15.
		/// </summary>
		private static void SetReferenceBeamMemKey(Dictionary<int, Types.T_Key_List> dicRefBeamFloors)
		{
			Floor rmFlr = null;
			Dictionary<string, int> dicNodeMembers = new Dictionary<string, int>();
			Dictionary<int, Types.T_Key_List>.KeyCollection.Enumerator enumerator = dicRefBeamFloors.Keys.GetEnumerator();
			BemSpan rmBemSpan = null;
			while(enumerator.MoveNext())
			{
				int flrKey = enumerator.Current;
				if(DBManager.Instance.GetFloor(flrKey, ref rmFlr))
				{
					dicNodeMembers.Clear();
					foreach(int beamKey in rmFlr.BemSpanKeys)
					{					
						if(DBManager.Instance.GetBemSpan(beamKey, ref rmBemSpan))
						{
							string key = string.Format("{0}/{1}", rmBemSpan.NodeIDL, rmBemSpan.NodeIDR);
							if(!dicNodeMembers.ContainsKey(key))
							{
								dicNodeMembers.Add(key, beamKey);
							}
						}
					}
					MakeReferenceBeamMembKey(flrKey, dicRefBeamFloors, dicNodeMembers);
				}
			}	 
		}
		/// <summary>
		/// In max mode, every matched span merges its rebar into the record. Otherwise only the
		/// reference span itself, met on its own floor when that floor is in the group, stores a
		/// copy of its rebar as the record.
		/// </summary>
		private static void MakeReferenceBeamMembKey(int refFloorKey, Dictionary<int, Types.T_Key_List> dicRefBeamFloors, Dictionary<string,int> dicNodeMembers)
		{
			Floor rmFlr = null;
			BemSpan rbemSpan = null;
			int referenceMembKey = 0;
			Types.T_Key_List refFloors = dicRefBeamFloors[refFloorKey];
			foreach(int flrKey in refFloors)
			{			
				if(DBManager.Instance.GetFloor(flrKey, ref rmFlr))
				{
					foreach(int beamKey in rmFlr.BemSpanKeys)
					{
						if(DBManager.Instance.GetBemSpan(beamKey, ref rbemSpan))
						{
							string key = string.Format("{0}/{1}", rbemSpan.NodeIDL, rbemSpan.NodeIDR);
							if(dicNodeMembers.TryGetValue(key, out referenceMembKey))
							{
								rbemSpan.ReferenceMembKey = referenceMembKey;
								if (Instance.IsMaxRebarSimilarFloor)
								{	
									CalcMaxBeamRebar(referenceMembKey,beamKey);
								}
								else
								{
									if (beamKey == referenceMembKey)
									{
										Rebar.BeamRebar beamRebar = null;
										DBManager.Instance.GetBeamRebar(beamKey, ref beamRebar);
										// A new BeamRebar is built from the span's three sections
										// and stored as the similar floor record under the span's
										// own key.
										Rebar.BeamRebar sfRebar = new DBMS.AppDB.DataClass.Rebar.BeamRebar(beamRebar.SecBar_Left, beamRebar.SecBar_Center, beamRebar.SecBar_Right, beamRebar.IsGeneralBeam);
										DBManager.Instance.AddSFBeamRebar(beamKey, sfRebar);
									}
								}
							}
						}
					}
				}
			}			
		}
		/// <summary>
		/// When a record exists, it is raised section by section (left, center, right) through the
		/// object GetSFBeamRebar returned, and nothing is stored again. Otherwise the first member
		/// seen becomes the record as a new BeamRebar. A member without beam rebar changes nothing.
		/// </summary>
		private static void CalcMaxBeamRebar(int referenceMembKey, int beamKey)
		{
			Rebar.BeamRebar sfRebar = null;
			Rebar.BeamRebar beamRebar = null;
			Rebar.BeamRebar rebarObj = null;
			DBManager.Instance.GetSFBeamRebar(referenceMembKey, ref sfRebar);
			DBManager.Instance.GetBeamRebar(beamKey, ref beamRebar);
			if(sfRebar!=null)
			{
				if(beamRebar!=null)
				{
					SetMaxBeamPartialRebar(beamRebar.SecBar_Left, sfRebar.SecBar_Left);
					SetMaxBeamPartialRebar(beamRebar.SecBar_Center, sfRebar.SecBar_Center);
					SetMaxBeamPartialRebar(beamRebar.SecBar_Right, sfRebar.SecBar_Right);
				}
			}
			else
			{
				if(beamRebar!=null)
				{
					rebarObj = new DBMS.AppDB.DataClass.Rebar.BeamRebar(beamRebar.SecBar_Left, beamRebar.SecBar_Center, beamRebar.SecBar_Right, beamRebar.IsGeneralBeam);
					DBManager.Instance.AddSFBeamRebar(referenceMembKey, rebarObj);
				}
			}
		}

		/// <summary>
		/// Top, bottom, stirrup and torsion parts are compared separately, and the larger area
		/// wins, so one record can combine parts from different floors. With top areas 1500 against
		/// 1200 and bottom areas 800 against 900, the record takes the member's top bars and keeps
		/// its own bottom bars. Equal areas keep the record.
		/// </summary>
		private static void SetMaxBeamPartialRebar(Rebar.BemSecRebar secRebar, Rebar.BemSecRebar refSecRebar)
		{
			if (secRebar.GetTopBarTotalArea() > refSecRebar.GetTopBarTotalArea())
			{
				refSecRebar.SetTopRebar(secRebar);
			}

			if (secRebar.GetBotBarTotalArea() > refSecRebar.GetBotBarTotalArea())
			{
				refSecRebar.SetBottomRebar(secRebar);
			}

			if (secRebar.GetStirrupTotalArea() > refSecRebar.GetStirrupTotalArea())
			{
				refSecRebar.SetStirrup(secRebar);
			}

			if (secRebar.GetTorsionTotalArea() > refSecRebar.GetTorsionTotalArea())
			{
				refSecRebar.SetSideBar(secRebar);
			}
		}
		private static void SetReferenceColumnMemKey(Dictionary<int, Types.T_Key_List> dicRefColumnFloors)
		{
			// Columns are matched through column lines rather than node pairs, with each column
			// key mapping to its line's key list. A column listed in two lines makes
			// Dictionary.Add throw an ArgumentException. Each reference floor's columns are then
			// matched on the floors of its group.
			Types.T_Key_List columnLineKeys = new Types.T_Key_List();
			DBManager.Instance.GetColumnLineAllKeys(ref columnLineKeys);
			Dictionary<int,Types.T_Key_List> dicColumnLineList = new Dictionary<int, Types.T_Key_List>();
			ColumnLine columnline = null;
			foreach(int key in columnLineKeys)
			{
				DBManager.Instance.GetColumnLine(key, ref columnline);
				Types.T_Key_List keyList = columnline.ColumnKeyList;
				foreach(int columnKey in columnline.ColumnKeyList)
				{
					dicColumnLineList.Add(columnKey,keyList);
				}
			}
			Floor rmFlr = null;
			Dictionary<int, Types.T_Key_List>.KeyCollection.Enumerator enumerator = dicRefColumnFloors.Keys.GetEnumerator();
			while(enumerator.MoveNext())
			{
				int flrKey = enumerator.Current;
				Types.T_Key_List refFloors = dicRefColumnFloors[flrKey];	

				if(DBManager.Instance.GetFloor(flrKey, ref rmFlr))
				{
					MakeReferenceColumnMembKey(dicColumnLineList, rmFlr.ColumnKeys, refFloors);
				}
			}	
		}
		private static void MakeReferenceColumnMembKey(Dictionary<int,Types.T_Key_List> dicColumnLineList, Types.T_Key_List refColumnKeys, Types.T_Key_List floorKeys)
		{ 
			// For each reference column, and on each floor of the group, the first column of the
			// same line whose unique ID gives that floor is linked to it. Every reference column
			// must belong to a column line, or the dictionary indexer throws a
			// KeyNotFoundException.
			Column rmColumn = null;
			
			foreach(int key in refColumnKeys)
			{
				Types.T_Key_List keyList = dicColumnLineList[key];

				foreach(int floorKey in floorKeys)
				{
					foreach(int columnKey in keyList)
					{
						int iFlr = Const.GetFloorFromUniqueID(columnKey);
						if(floorKey == iFlr)
						{
							DBManager.Instance.GetColumn(columnKey, ref rmColumn);
							rmColumn.ReferenceMembKey = key;
							if (Instance.IsMaxRebarSimilarFloor)
							{
								CalcMaxColumnRebar(key, columnKey);
							}
							else
							{
								// Without max mode, only the reference column itself stores its
								// rebar as the record.
								if((columnKey == key))
								{
									Rebar.ColumnRebar columnRebar = null;
									DBManager.Instance.GetColumnRebar(columnKey, ref columnRebar);
									Rebar.ColumnRebar rebarObj = new DBMS.AppDB.DataClass.Rebar.ColumnRebar(columnRebar.SecBar);
									DBManager.Instance.AddSFColumnRebar(key, rebarObj);
								}
							}
							break;
						}
					}					 
				}
			}			
		}
		/// <summary>
		/// Main bars are taken whole from whichever section MoreThan reports as larger. The four
		/// hoop regions (general, joint, end I, end J) are then checked one by one and taken from
		/// the member when its hoop area is larger, otherwise from the stored record. A member
		/// without column rebar is skipped.
		/// When no record is stored yet, a copy of the member's section becomes the record.
		/// </summary>
		private static void CalcMaxColumnRebar(int refColKey, int key)
		{
			Rebar.ColumnRebar columnRebar = null;
			Rebar.ColumnRebar sfRebar = null;
			DBManager.Instance.GetColumnRebar(key, ref columnRebar);
			if(columnRebar!=null)
			{
				if(DBManager.Instance.GetSFColumnRebar(refColKey, ref sfRebar))
				{
					DBMS.AppDB.DataClass.Rebar.ColumnRebar rebar;
					
					if(columnRebar.SecBar.MoreThan(sfRebar.SecBar))
					{
						rebar = new DBMS.AppDB.DataClass.Rebar.ColumnRebar(columnRebar.SecBar);
					}
					else
					{
						rebar = new DBMS.AppDB.DataClass.Rebar.ColumnRebar(sfRebar.SecBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea() < columnRebar.SecBar.HoopBar.GetHoopArea())
					{
						// Each GetHoopStruc call writes the chosen side's hoops into the new
						// record through its ref argument, region by region, after the main bars
						// have been chosen.
						columnRebar.SecBar.HoopBar.GetHoopStruc(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc(ref rebar.SecBar.HoopBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea_Jnt() < columnRebar.SecBar.HoopBar.GetHoopArea_Jnt())
					{
						columnRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref rebar.SecBar.HoopBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea_EndI() < columnRebar.SecBar.HoopBar.GetHoopArea_EndI())
					{
						columnRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref rebar.SecBar.HoopBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea_EndJ() < columnRebar.SecBar.HoopBar.GetHoopArea_EndJ())
					{
						columnRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref rebar.SecBar.HoopBar);
					}
					 
					DBManager.Instance.AddSFColumnRebar(refColKey, rebar);	
				}
				else
				{

					DBMS.AppDB.DataClass.Rebar.ColumnRebar rebar = new DBMS.AppDB.DataClass.Rebar.ColumnRebar(columnRebar.SecBar);
					DBManager.Instance.AddSFColumnRebar(refColKey, rebar);
				}
			}
		}
		private static void SetReferenceBraceMemKey(Dictionary<int, Types.T_Key_List> dicRefBraceFloors)
		{
			// Braces use the same node pair matching as beams, done within one method. The
			// reference floor's braces are indexed first, then each floor of its group is
			// searched. rmFlr is reused for the group floors and set again for the next reference
			// floor.
			Floor rmFlr = null;
			Dictionary<string, int> dicNodeMembers = new Dictionary<string, int>();
			Dictionary<int, Types.T_Key_List>.KeyCollection.Enumerator enumerator = dicRefBraceFloors.Keys.GetEnumerator();
			Brace rmBrace = null;
			int referenceMembKey = 0;
			while(enumerator.MoveNext())
			{
				int flrKey = enumerator.Current;
				if(DBManager.Instance.GetFloor(flrKey, ref rmFlr))
				{
					dicNodeMembers.Clear();
					foreach(int braceKey in rmFlr.BraceKeys)
					{					
						if(DBManager.Instance.GetBrace(braceKey, ref rmBrace))
						{
							string key = string.Format("{0}/{1}", rmBrace.NodeIDL, rmBrace.NodeIDR);
							if(!dicNodeMembers.ContainsKey(key))
							{
								dicNodeMembers.Add(key, braceKey);
							}
						}
					}
					Types.T_Key_List refFloors = dicRefBraceFloors[flrKey];
					foreach(int refFloorKey in refFloors)
					{		
						if(DBManager.Instance.GetFloor(refFloorKey, ref rmFlr))
						{
							foreach(int braceKey in rmFlr.BraceKeys)
							{
								if(DBManager.Instance.GetBrace(braceKey, ref rmBrace))
								{
									string key = string.Format("{0}/{1}", rmBrace.NodeIDL, rmBrace.NodeIDR);
									if(dicNodeMembers.TryGetValue(key, out referenceMembKey))
									{
										rmBrace.ReferenceMembKey = referenceMembKey;
										if (Instance.IsMaxRebarSimilarFloor)
										{
											CalcMaxBraceRebar(referenceMembKey, braceKey);
										}
										else
										{
											if (braceKey == referenceMembKey)
											{
												Rebar.BraceRebar braceRebar = null;
												DBManager.Instance.GetBraceRebar(braceKey, ref braceRebar);
												Rebar.BraceRebar rebarObj = new DBMS.AppDB.DataClass.Rebar.BraceRebar(braceRebar.SecBar);
												DBManager.Instance.AddSFBraceRebar(referenceMembKey, rebarObj);
											}
										}
									}
								}
							}
						}
					}
				}
			}	 
		}
		private static void CalcMaxBraceRebar(int referenceMembKey, int braceKey)
		{	
			// Applies the same rule as CalcMaxColumnRebar to brace rebar. Main bars come whole
			// from the larger section by MoreThan, each of the four hoop regions is chosen by
			// area, and the member's section becomes a new record when none exists.
			Rebar.BraceRebar braceRebar = null;
			Rebar.BraceRebar sfRebar = null;
			DBManager.Instance.GetBraceRebar(braceKey, ref braceRebar);
			if(braceRebar!=null)
			{
				if(DBManager.Instance.GetSFBraceRebar(referenceMembKey, ref sfRebar))
				{
					DBMS.AppDB.DataClass.Rebar.BraceRebar rebar;

					if(braceRebar.SecBar.MoreThan(sfRebar.SecBar))
					{
						rebar = new DBMS.AppDB.DataClass.Rebar.BraceRebar(braceRebar.SecBar);
					}
					else
					{
						rebar = new DBMS.AppDB.DataClass.Rebar.BraceRebar(sfRebar.SecBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea() < braceRebar.SecBar.HoopBar.GetHoopArea())
					{
						braceRebar.SecBar.HoopBar.GetHoopStruc(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc(ref rebar.SecBar.HoopBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea_Jnt() < braceRebar.SecBar.HoopBar.GetHoopArea_Jnt())
					{
						braceRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref rebar.SecBar.HoopBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea_EndI() < braceRebar.SecBar.HoopBar.GetHoopArea_EndI())
					{
						braceRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref rebar.SecBar.HoopBar);
					}

					if (sfRebar.SecBar.HoopBar.GetHoopArea_EndJ() < braceRebar.SecBar.HoopBar.GetHoopArea_EndJ())
					{
						braceRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref rebar.SecBar.HoopBar);
					}
					else
					{
						sfRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref rebar.SecBar.HoopBar);
					}

					DBManager.Instance.AddSFBraceRebar(referenceMembKey, rebar);
				}
				else
				{
					DBMS.AppDB.DataClass.Rebar.BraceRebar rebar = new DBMS.AppDB.DataClass.Rebar.BraceRebar(braceRebar.SecBar);
					DBManager.Instance.AddSFBraceRebar(referenceMembKey, rebar);
				}
			}
		}
		private static void SetReferenceWallMemKey(Dictionary<int, Types.T_Key_List> dicRefWallFloors)
		{
			// Walls use node pair matching like beams and braces, indexing the reference floor's
			// walls by left and right node.
			Floor rmFlr = null;
			Dictionary<string, int> dicNodeMembers = new Dictionary<string, int>();
			Dictionary<int, Types.T_Key_List>.KeyCollection.Enumerator enumerator = dicRefWallFloors.Keys.GetEnumerator();
			Wall rmWall = null;
			int referenceMembKey = 0;
			while(enumerator.MoveNext())
			{
				int flrKey = enumerator.Current;
				if(DBManager.Instance.GetFloor(flrKey, ref rmFlr))
				{
					dicNodeMembers.Clear();
					foreach(int wallKey in rmFlr.WallKeys)
					{					
						if(DBManager.Instance.GetWall(wallKey, ref rmWall))
						{
							string key = string.Format("{0}/{1}", rmWall.NodeIDL, rmWall.NodeIDR);
							if(!dicNodeMembers.ContainsKey(key))
							{
								dicNodeMembers.Add(key, wallKey);
							}
						}
					}
					Types.T_Key_List refFloors = dicRefWallFloors[flrKey];
					foreach(int refFloorKey in refFloors)
					{		
						if(DBManager.Instance.GetFloor(refFloorKey, ref rmFlr))
						{
							foreach(int wallKey in rmFlr.WallKeys)
							{
								if(DBManager.Instance.GetWall(wallKey, ref rmWall))
								{
									string key = string.Format("{0}/{1}", rmWall.NodeIDL, rmWall.NodeIDR);
									if(dicNodeMembers.TryGetValue(key, out referenceMembKey))
									{
										rmWall.ReferenceMembKey = referenceMembKey;
										if (Instance.IsMaxRebarSimilarFloor)
										{
											CalcMaxWallRebar(referenceMembKey, wallKey);
										}
										else
										{
											if (wallKey == referenceMembKey)
											{
												Rebar.WallRebar wallRebar = null;
												DBManager.Instance.GetWallRebar(wallKey, ref wallRebar);
												Rebar.WallRebar rebarObj = new DBMS.AppDB.DataClass.Rebar.WallRebar(wallRebar);
												DBManager.Instance.AddSFWallRebar(referenceMembKey, rebarObj);
											}
										}
									}
								}
							}
						}
					}
				}
			}	 
		}
		/// <summary>
		/// Horizontal and vertical diameters and spacings are replaced together when MoreThan
		/// reports the member as larger. A diameter is therefore never paired with another floor's
		/// spacing. End-part bars and the three opening bar sets are compared by area separately.
		/// Opening bars are compared only when both sides have them; when only the member has them,
		/// its three sets are taken as they are and the record's opening flag is set.
		/// </summary>
		private static void CalcMaxWallRebar(int referenceMembKey, int wallKey)
		{
			Rebar.WallRebar sfRebar = null;
			Rebar.WallRebar wallRebar = null;
			Rebar.WallRebar rebarObj = null;
			// An existing record is changed through the object GetSFWallRebar returned, and
			// nothing is stored again. Only the first member seen adds a new WallRebar.
			DBManager.Instance.GetSFWallRebar(referenceMembKey, ref sfRebar);
			DBManager.Instance.GetWallRebar(wallKey, ref wallRebar);
			if(sfRebar!=null)
			{
				if(wallRebar!=null)
				{
					if (wallRebar.MoreThan(sfRebar))
					{
						sfRebar.Dia_H = wallRebar.Dia_H;
						sfRebar.Dia_V = wallRebar.Dia_V;
						sfRebar.Space_H = wallRebar.Space_H;
						sfRebar.Space_V = wallRebar.Space_V;
					}

					if (wallRebar.ReinforceBarOfEndPart.GetArea() > sfRebar.ReinforceBarOfEndPart.GetArea())
					{
						sfRebar.ReinforceBarOfEndPart = new DBMS.AppDB.DataClass.Rebar.RebarStruc(wallRebar.ReinforceBarOfEndPart);
					}

					if (wallRebar.OpeningRebar)
					{
						if (sfRebar.OpeningRebar)
						{
							if (wallRebar.OpeningRebar_H.GetArea() > sfRebar.OpeningRebar_H.GetArea())
							{
								sfRebar.OpeningRebar_H = new DBMS.AppDB.DataClass.Rebar.RebarStruc(wallRebar.OpeningRebar_H);
							}
							if (wallRebar.OpeningRebar_S.GetArea() > sfRebar.OpeningRebar_S.GetArea())
							{
								sfRebar.OpeningRebar_S = new DBMS.AppDB.DataClass.Rebar.RebarStruc(wallRebar.OpeningRebar_S);
							}
							if (wallRebar.OpeningRebar_V.GetArea() > sfRebar.OpeningRebar_V.GetArea())
							{
								sfRebar.OpeningRebar_V = new DBMS.AppDB.DataClass.Rebar.RebarStruc(wallRebar.OpeningRebar_V);
							}
						}
						else
						{
							sfRebar.OpeningRebar = true;
							sfRebar.OpeningRebar_H = wallRebar.OpeningRebar_H;
							sfRebar.OpeningRebar_S = wallRebar.OpeningRebar_S;
							sfRebar.OpeningRebar_V = wallRebar.OpeningRebar_V;
						}
					}
				}
			}
			else
			{
				if(wallRebar!=null)
				{
					rebarObj = new DBMS.AppDB.DataClass.Rebar.WallRebar(wallRebar);
					DBManager.Instance.AddSFWallRebar(referenceMembKey, rebarObj);
				}
			}
		}
		private static void StoreRefFloorsMap(int flrKey, int refFloorKey, ref Dictionary<int, Types.T_Key_List> dicReferenceFloors)
		{
			// Groups floors by their reference floor. Floors 1, 2 and 3 all pointing at floor 1
			// give {1: [1, 2, 3]} after the three calls.
			if(dicReferenceFloors.ContainsKey(refFloorKey))
			{				
				dicReferenceFloors[refFloorKey].Add(flrKey);
			}
			else
			{				
				Types.T_Key_List keys = new Types.T_Key_List();
				keys.Add(flrKey);
				dicReferenceFloors.Add(refFloorKey, keys);
			}
		}
		#endregion
		
		/// <summary>
		/// Changing the code does not rebuild the grade table; Init_RebarGrades reads it only when
		/// it next runs.
		/// </summary>
		public uint CurrentRebarMaterialCode
		{
			get
			{
				return _currentRebarMaterialCode;
			}
			set
			{ 
				_currentRebarMaterialCode = value; 
			}
		}
		public uint CurrentConcreteMaterialCode
		{
			get
			{
				return _currentConcreteMaterialCode;
			}
			set
			{ 
				_currentConcreteMaterialCode = value; 
			}
		}
		public Settings.DesignCode CurrentDesignCode
		{
			get
			{
				return _currentDesignCode;
			}
			set
			{ 
				_currentDesignCode = value; 
			}
		}
		public Settings.RebarSizeCode CurrentRebarSizeCode
		{
			get
			{
				return _currentRebarSizeCode;
			}
			set
			{ 
				_currentRebarSizeCode = value; 
			}
		}
		public Settings.DWGSETTINGTYPE CurrentDWGType
		{
			get
			{
				return _currentDwgType;
			}
			set
			{ 
				_currentDwgType = value; 
			}
		}
		public int CurrentDesignMaterialKey
		{
			get
			{
				// Packs the four selectors into one integer by decimal place: size code times
				// 1000000, design code times 10000, rebar material times 100, plus the concrete
				// code. If the enums cast to 1 and 3 with materials 2 and 2, the key is 1030202. A
				// concrete, rebar or design code of 100 or more spills into the next field.
				int iret = 
					(int)this.CurrentRebarSizeCode * 1000000
					+ (int)this.CurrentDesignCode	* 10000
					+ (int)(this.CurrentRebarMaterialCode * 100)
					+ (int)this.CurrentConcreteMaterialCode;
				return iret;
			}
		}
		public bool RemainAxisLength
		{
			get
			{
				return _remainAxisLength;
			}
			set
			{
				_remainAxisLength = value; 
			}
		}
		/// <summary>
		/// Changing the class does not update the general notes; UpdateGeneralRules has to run for
		/// the text to follow.
		/// </summary>
		public int SeismicType
		{
			get
			{
				return _sesimicType;
			}
			set
			{
				_sesimicType = value;
			}
		}
		public int SeismicTypeSub
		{
			get
			{
				return _sesimicTypeSub;
			}
			set
			{
				_sesimicTypeSub = value;
			}
		}

        /// <summary>
        /// 현재 unit 문자열을 가져온다. (ex. mm)
        /// </summary>
        public string GetDrawingUnitString()
        { 
            // MM, CM and M give mm, cm and m; any other unit gives an empty string. The unit is
            // read through Instance rather than this.
            string unitLengthStr = string.Empty;
            switch (ParaManager.Instance.PreferenceDrawing.UnitLength)
            {
                case Settings.UnitLengthEnum.MM:
                    unitLengthStr = "mm";
                    break;
                case Settings.UnitLengthEnum.CM:
                    unitLengthStr = "cm";
                    break;
                case Settings.UnitLengthEnum.M:
                    unitLengthStr = "m";
                    break;
                default:
                    break;
            }

            return unitLengthStr;
        }
	}
}
