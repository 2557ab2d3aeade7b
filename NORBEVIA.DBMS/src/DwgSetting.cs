/*
 * Holds a snapshot of drawing settings as public fields: layer and text style entries as arrays
 * for each drawing area, dimension and list styles, entity prefixes, rebar entries and a version
 * number. The constructor sets every array to an empty one, gives most style fields fresh objects
 * and sets version to 0. GetDataFromDBMS then overwrites the fields from the ParaManager singleton
 * and sets version to 100. The Convert_ methods turn the stored entry arrays back into keyed map
 * objects, which reverses the flattening done in GetDataFromDBMS.
 */
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass
{
    /// <summary>
    /// DBMS setting data
    /// </summary>
    public class DwgSetting
    {
        /// <summary>
        /// Line layer styles are kept as arrays of key/value entries rather than as maps, and
        /// Convert_LineLayerStyle_Map rebuilds a map from any one of them.
        /// </summary>
        public LineLayerStyleEntry[] mapLineLayerStyle_Form;

        public LineLayerStyleEntry[] mapLineLayerStyle_GenNote;

        public LineLayerStyleEntry[] mapLineLayerStyle_Plan;

        public LineLayerStyleEntry[] mapLineLayerStyle_Section;

        public LineLayerStyleEntry[] mapLineLayerStyle_List;


        public TextLayerStyleEntry[] mapTextLayerStyle_Form;

        public TextLayerStyleEntry[] mapTextLayerStyle_GenNote;

        public TextLayerStyleEntry[] mapTextLayerStyle_Plan;

        public TextLayerStyleEntry[] mapTextLayerStyle_Section;

        public TextLayerStyleEntry[] mapTextLayerStyle_List;



        /// <summary>
        /// The text style arrays include a Column group, which the line and text layer style arrays
        /// do not have.
        /// </summary>
        public TextStyleEntry[] mapTextStyle_Form;

        public TextStyleEntry[] mapTextStyle_GenNote;

        public TextStyleEntry[] mapTextStyle_Plan;

        public TextStyleEntry[] mapTextStyle_Column;

        public TextStyleEntry[] mapTextStyle_Section;

        public TextStyleEntry[] mapTextStyle_List;


        public PlanDimStyle plandimstyle;

        public SectionDimStyle sectiondimstyle;

        public ListDimStyle listdimstyle;


        public EntityPrefixName entityprefixname;

        public RebarEntry[] rebars;

        public AxisSymbleDim axissymbledim;

        public PlanStyle planstyle;

        public SectionStyle sectionstyle;

        public BeamListStyle beamliststyle;

        public ColumnListStyle columnliststyle;

        public WallListStyle wallliststyle;

        public GeneralNoteListStyle generalnoteliststyle;

        public IsoFootingListStyle footingliststyle;

        /// <summary>
        /// This stays 0 after construction and becomes 100 after GetDataFromDBMS, so it shows
        /// whether the fields came from ParaManager or are only defaults.
        /// </summary>
        public int version;

        public DwgSetting()
        {
            // Starting with empty arrays rather than null lets the Convert_ methods run on a fresh
            // instance and return empty maps.
            this.mapLineLayerStyle_Form = new LineLayerStyleEntry[] { };
            this.mapLineLayerStyle_GenNote = new LineLayerStyleEntry[] { };
            this.mapLineLayerStyle_Plan = new LineLayerStyleEntry[] { };
            this.mapLineLayerStyle_Section = new LineLayerStyleEntry[] { };
            this.mapLineLayerStyle_List = new LineLayerStyleEntry[] { };

            this.mapTextLayerStyle_Form = new TextLayerStyleEntry[] { };
            this.mapTextLayerStyle_GenNote = new TextLayerStyleEntry[] { };
            this.mapTextLayerStyle_Plan = new TextLayerStyleEntry[] { };
            this.mapTextLayerStyle_Section = new TextLayerStyleEntry[] { };
            this.mapTextLayerStyle_List = new TextLayerStyleEntry[] { };

            this.mapTextStyle_Form = new TextStyleEntry[] { };
            this.mapTextStyle_GenNote = new TextStyleEntry[] { };
            this.mapTextStyle_Plan = new TextStyleEntry[] { };
            this.mapTextStyle_Column = new TextStyleEntry[] { };
            this.mapTextStyle_Section = new TextStyleEntry[] { };
            this.mapTextStyle_List = new TextStyleEntry[] { };

            this.plandimstyle = new PlanDimStyle();
            this.sectiondimstyle = new SectionDimStyle();
            this.listdimstyle = new ListDimStyle();

            this.entityprefixname = new EntityPrefixName();

            this.rebars = new RebarEntry[] { };

            this.axissymbledim = new AxisSymbleDim();

            this.planstyle = new PlanStyle();

            this.sectionstyle = new SectionStyle();

            this.beamliststyle = new BeamListStyle();

            this.columnliststyle = new ColumnListStyle();

            this.wallliststyle = new WallListStyle();

            this.footingliststyle = new IsoFootingListStyle();

            this.version = 0;
        }

		public void GetDataFromDBMS()
		{
            // Each ToArray call copies the manager's current entries into a new array, so items
            // added to or removed from the manager's collections later do not change these arrays.
            this.mapLineLayerStyle_Form = ParaManager.Instance.LineLayerStyle_Form.ToArray();
            this.mapLineLayerStyle_GenNote = ParaManager.Instance.LineLayerStyle_GenNote.ToArray();
            this.mapLineLayerStyle_Plan = ParaManager.Instance.LineLayerStyle_Plan.ToArray();
            this.mapLineLayerStyle_Section = ParaManager.Instance.LineLayerStyle_Section.ToArray();
            this.mapLineLayerStyle_List = ParaManager.Instance.LineLayerStyle_List.ToArray();

            this.mapTextLayerStyle_Form = ParaManager.Instance.TextLayerStyle_Form.ToArray();
            this.mapTextLayerStyle_GenNote = ParaManager.Instance.TextLayerStyle_GenNote.ToArray();
            this.mapTextLayerStyle_Plan = ParaManager.Instance.TextLayerStyle_Plan.ToArray();
            this.mapTextLayerStyle_Section = ParaManager.Instance.TextLayerStyle_Section.ToArray();
            this.mapTextLayerStyle_List = ParaManager.Instance.TextLayerStyle_List.ToArray();

            this.mapTextStyle_Form = ParaManager.Instance.TextStyle_Form.ToArray();
            this.mapTextStyle_GenNote = ParaManager.Instance.TextStyle_GenNote.ToArray();
            this.mapTextStyle_Plan = ParaManager.Instance.TextStyle_Plan.ToArray();
            this.mapTextStyle_Column = ParaManager.Instance.TextStyle_Column.ToArray();
            this.mapTextStyle_Section = ParaManager.Instance.TextStyle_Section.ToArray();
            this.mapTextStyle_List = ParaManager.Instance.TextStyle_List.ToArray();

            // Unlike the entry lists, these style objects are assigned as ParaManager returns
            // them, without building a new array here.
            this.plandimstyle = ParaManager.Instance.PlanDimStyle;
            this.sectiondimstyle = ParaManager.Instance.SectionDimStyle;
            this.listdimstyle = ParaManager.Instance.ListDimStyle;


            this.entityprefixname = ParaManager.Instance.EntityPrefixName;

            // Rebars are read from the Datas collection of the manager's Rebars object, and
            // Convert_Rebars rebuilds a Rebars object from this array.
            this.rebars = ParaManager.Instance.Rebars.Datas.ToArray();

            this.axissymbledim = ParaManager.Instance.AxisSymbleDim;

            this.planstyle = ParaManager.Instance.PlanStyle;

            this.sectionstyle = ParaManager.Instance.SectionStyle;

            this.beamliststyle = ParaManager.Instance.BeamListStyle;        

            this.columnliststyle = ParaManager.Instance.ColumnListStyle;

            this.wallliststyle = ParaManager.Instance.WallListStyle;

            this.footingliststyle = ParaManager.Instance.IsoFootingListStyle;

            this.generalnoteliststyle = ParaManager.Instance.GeneralNoteListStyle;

            this.version = 100;
        }



        /// <summary>
        /// Adds each entry's Key and Value to a new map in array order. An empty array yields an
        /// empty map, and a null array throws NullReferenceException at list.Length. For example,
        /// entries {A→x, B→y} give a map with keys A and B.
        /// </summary>
        public T_LineLayerStyle_Map Convert_LineLayerStyle_Map(LineLayerStyleEntry[] list)
        {
            T_LineLayerStyle_Map map = new T_LineLayerStyle_Map();
            for (int i = 0; i < list.Length; i++)
            {
                map.Add(list[i].Key, list[i].Value);
            }
            return map;
        }

        /// <summary>
        /// Follows the same pattern as the line layer conversion, applied to text layer entries, as
        /// the reverse of the ToArray flattening in GetDataFromDBMS.
        /// </summary>
        public T_TextLayerStyle_Map Convert_TextLayerStyle_Map(TextLayerStyleEntry[] list)
        {
            T_TextLayerStyle_Map map = new T_TextLayerStyle_Map();
            for (int i = 0; i < list.Length; i++)
            {
                map.Add(list[i].Key, list[i].Value);
            }
            return map;
        }

        /// <summary>
        /// Rebuilds a text style map from any of the six text style arrays, for example
        /// mapTextStyle_Column, by adding each Key and Value in order.
        /// </summary>
        public T_TextStyle_Map Convert_TextStyle_Map(TextStyleEntry[] list)
        {
            T_TextStyle_Map map = new T_TextStyle_Map();
            for (int i = 0; i < list.Length; i++)
            {
                map.Add(list[i].Key, list[i].Value);
            }
            return map;
        }

        /// <summary>
        /// Creates a new Rebars object and fills its Datas collection through Add(key, value),
        /// which is the inverse of reading Rebars.Datas.ToArray in GetDataFromDBMS.
        /// </summary>
        public Rebars Convert_Rebars(RebarEntry[] list)
        {
            Rebars rebars = new Rebars();
            for (int i = 0; i < list.Length; i++)
            {
                rebars.Datas.Add(list[i].Key, list[i].Value);
            }
            return rebars;
        }
    }
}
