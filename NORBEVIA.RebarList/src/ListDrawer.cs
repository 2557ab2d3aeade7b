/*
 * Draws rebar list tables into a CAD drawing through a VCadDrawTool, using one shared ListDrawer
 * instance. The tables cover columns, girders, beams, footing girders, walls, footings, braces,
 * slabs and lateral beam sections. DrawPage maps the page name to a DrawCase, opens an XProp
 * group, fetches the page's units from RetrieveData, loads scales into the shared RebarListFormat
 * and hands off to a per-type drawing routine. The grid routines size rows and columns from the
 * largest section, using GetMaxSectRowHeight and GetMaxSectColWidth. Lateral lists insert DWG
 * forms and can be drawn in two calls: a layout pass, then DrawPage(DA, crntPnt) at a picked
 * point, which reuses ids, scales and heading kept in fields.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.Display;
using NORBEVIA.Display.TwnBeamListDraw;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Drawing;
using NORBEVIA.MathLib;

namespace NORBEVIA.RebarList
{
    /// <summary>
    /// One object serves every page. DrawPage stores the ids, heading and scales in fields that
    /// DrawPage(DA, crntPnt) reads on a later call. Each drawing routine rewrites flags, heights
    /// and widths on the single formatter_ that all routines share. A formatter setting left by one
    /// page is therefore still there for the next page unless the next routine sets it again.
    /// </summary>
    public class ListDrawer
    {
        /// <summary>
        /// GetDrawCase turns a page name into one of these values. The three Lateral values share
        /// one branch in DrawPage and are the only cases drawn by DrawPageBeamLateral. Every other
        /// value is drawn as a grid or stack of ListUnit objects by a routine of its own.
        /// </summary>
        public enum DrawCase
        {
            Column,
            Girder,
            Beam,
            FootingGirder,
            Wall,
            Footing,
            Brace,
            GirderLateral,
            BeamLateral,
            FootingGirderLateral
        }

        /// <summary>
        /// XProp group that the current page's figures are collected in. DrawPage and
        /// DrawSlabListPage set it. DrawPage(DA, crntPnt) reopens the same name, so the second
        /// lateral pass draws into the group opened by the first.
        /// </summary>
        private string myGroupName;
        /// <summary>
        /// Case chosen by the last DrawPage call. The switch in DrawPage dispatches on it, and
        /// DrawPageBeam_Old reads it to choose which width-support bar diameter to print in its
        /// note.
        /// </summary>
        private DrawCase myDrawCase;
        
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards. Every field below
        /// therefore keeps its value from one call to the next for as long as the process runs.
        /// </summary>
        private static ListDrawer instance_;
        /// <summary>
        /// Private, so Instance is the only way to obtain the object. The formatter created here
        /// can later be swapped through the Formatter property.
        /// </summary>
        private ListDrawer()
        {
            formatter_ = new RebarListFormat();
        }

        /// <summary>
        /// Lazily creates the single instance on first access and returns the same object on every
        /// later access.
        /// </summary>
        public static ListDrawer Instance
        {
            get
            {
                if (null == instance_)
                {
                    instance_ = new ListDrawer();
                }
                return instance_;
            }
        }

        #region Members
        /// <summary>
        /// Start of the inclusive item id range given to the last DrawPage call. It is kept so that
        /// DrawPage(DA, crntPnt) can draw the same lateral items on a later call.
        /// </summary>
        private int _id1;
        /// <summary>
        /// End of the same inclusive range. For example, 3 and 5 stand for items 3, 4 and 5.
        /// </summary>
        private int _id2;

        /// <summary>
        /// Page heading passed to DrawPage, which the second lateral pass reuses.
        /// </summary>
        private string _strHeading;

        /// <summary>
        /// Section scale as passed in, a denominator such as 50. It is stored before inversion, and
        /// DrawPage(DA, crntPnt) inverts it itself before handing it to XferGirderParams.
        /// </summary>
        private double _dSecScale;
        /// <summary>
        /// Cross-section scale denominator from DrawPage. DrawPageBeamLateral reads it as 1 /
        /// _dCrsSecScale for the section scale of each lateral drawing, so DrawPage must have set
        /// it before any lateral draw.
        /// </summary>
        private double _dCrsSecScale;

        /// <summary>
        /// Shared formatter. Each Xfer call loads type-specific parameters into it. The drawing
        /// routines then set its bDraw flags row by row and change its heading height and width,
        /// putting the saved values back after each row.
        /// </summary>
        protected RebarListFormat formatter_;

        /// <summary>
        /// Block name returned by DA.InsertDWGForms inside InsertDWGForms. An empty name makes
        /// InsertDWGForms return early, with no attributes filled and no forms placed.
        /// </summary>
        private string _formBlockName;
        /// <summary>
        /// Drawing data picked by GetNewDrawingData: form file, paper size, scale, line type scale,
        /// title strings and revision history. DrawPage and InsertDWGForms both overwrite it.
        /// </summary>
        private DBMS.AppDB.DataClass.Drawing.NewDrawingData _data;
        /// <summary>
        /// Size of one form. InsertDWGForms sets it first from the paper size and then from the
        /// inserted block's bounding box, and DrawPageBeamLateral uses it to space its forms.
        /// </summary>
        private RectProperty _formSize;

        /// <summary>
        /// When false, DrawPageBeamLateral runs only the layout pass. It is written through
        /// IsDrawTotalProgress. DrawPage(DA, crntPnt), DrawPageCol, DrawPageBrace, DrawPageGirder,
        /// DrawPageWall and DrawPageFooting set it back to true.
        /// </summary>
        private bool _isDrawTotalProgress = true;
        /// <summary>
        /// Value of SRCCode.IsDisplaySteelAsHiddenLine that ChangeSteelLineType(true) saves and
        /// ChangeSteelLineType(false) writes back.
        /// </summary>
        private bool _isDisplaySteelAsHiddenLine;

        /// <summary>
        /// Lets the caller choose, before calling DrawPage for a lateral list, between a full draw
        /// and a layout-only first pass.
        /// </summary>
        public bool IsDrawTotalProgress
        {
            get { return _isDrawTotalProgress; }
            set { _isDrawTotalProgress = value; }
        }
        #endregion

        #region Draw Page
        //=================================
        // Grp : DrawPage
        // Desc: 페이지에 기둥철근표 그리기.
        //=================================
        public bool DrawPage(VCadDrawTool DA,
            int id1, int id2, string strPageName, string strHeading,
            double x0, double y0, double dSecScale, double crsSecScale)
        {
            // 동일한 Group 이름을 Next Group 이름으로 등록
            this.myGroupName = ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
            // Makes the group name unique within the drawing before it is registered as the
            // current group.
            DA.GetUniqueXPropName(ref this.myGroupName);
            // The uniqued name is registered as the current group in the drop style, and
            // myGroupName keeps the same name for the second lateral pass.
            ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(this.myGroupName);

            // Clears the member-kind setting before opening the group. Every path that reaches the
            // end of the switch closes the group again with EndXProp_MembKind.
            DA.ClearXProp_MembKind();
            DA.BeginXProp_MembKind(this.myGroupName);
            // Saved so that the active layer can be set back after drawing, since the routines
            // below switch layers while they draw.
            string prevLayer = DA.GetActiveLayer();

            // A name that starts with no known keyword is drawn as a Beam page.
            this.myDrawCase = GetDrawCase(strPageName);

            // The arguments are stored before drawing so that a later DrawPage(DA, crntPnt) call
            // can repeat the lateral draw with the same values. The scales are stored here before
            // they are inverted below.
            _dSecScale = dSecScale;
            _dCrsSecScale = crsSecScale;
            _strHeading = strHeading;
            _id1 = id1;
            _id2 = id2;

            // Makes sure the rebar line layer exists before any case draws on it.
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);

            // CAD 양식선 삽입
            if (ParaManager.Instance.OutputOption.CADOption == OutCADOption.AUTOCAD)
            {
                // For CAD output, lateral lists insert the drawing form here, before any members
                // are drawn.
                if (this.myDrawCase == DrawCase.FootingGirderLateral
                    || this.myDrawCase == DrawCase.BeamLateral
                    || this.myDrawCase == DrawCase.GirderLateral)
                {
                    // With the AUTOCAD option, GetNewDrawingData always ends in its default
                    // branch. This is therefore the A1 form from RetrieveData.FormPath, at
                    // Scale_Form, with line type scale 1.
                    _data = GetNewDrawingData(DA, true/*isLateralList*/);
                    // If that path does not exist, the same file name is taken from the
                    // ExternalLibrary folder instead.
                    string drawingFile = GetExistDrawingFile(_data.DrawingFile);

                    DA.InsertDWGForms(drawingFile,
                        _data.DrawingSize, _data.DrawingScale, _data.LineTypeScale);
                }
            }

            // Drawing and section scales are passed in as denominators and inverted here. For
            // example, 100 becomes 0.01.
            double fGlobalScale = 1.0 / DA.GetDrawingScales();
            // Only these local copies are inverted. The fields set above keep the original
            // denominators.
            dSecScale = 1.0 / dSecScale;
            crsSecScale = 1.0 / crsSecScale;

            // Stays true for every grid case. Only the lateral branch can change it to false.
            bool bRet = true;
            // Each grid case reads its row and column counts from a list style and fetches its
            // units. It then sets progress to 10, loads formatter parameters and draws.
            switch (myDrawCase)
            {
                // Column pages take their counts from ColumnListStyle and their units from
                // GetColsInPage.
                case DrawCase.Column:
                {
                    // The row and column counts are swapped between the style fields and the
                    // retrieval call. The retrieval call can also change them.
                    int rowCount = ParaManager.Instance.ColumnListStyle.Lists_X;
                    int colCount = ParaManager.Instance.ColumnListStyle.Lists_Y;
                    // Filled by the retrieval call with UnitCol objects, one per cell in row-major
                    // order.
                    ArrayList lstUnit = new ArrayList();
                    // Receives the starting floor of each table row. FindFloorsInLevel turns it
                    // into the floor range printed in each row heading.
                    T_Int_List lstLevel = new T_Int_List();
                    // Each early return restores the previous layer but does not end the open
                    // XProp group.
                    if (!RetrieveData.Instance.GetColsInPage(id1, id2, ref colCount, ref rowCount, ref lstUnit, ref lstLevel))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    // Retrieval counts as the first 10 percent, and DrawPageCol carries on from
                    // there.
                    SetStatusBarProgress(10);

                    // Loads column parameters with the inverted global and section scales.
                    // DrawPageCol then reads formatter_.Scale and SecScale while it measures
                    // sections.
                    formatter_.XferColumnParams(DA, fGlobalScale, dSecScale);
                    DrawPageCol(DA, colCount, rowCount, x0, y0, lstUnit, lstLevel, strHeading);
                }
                break;
                case DrawCase.Girder:
                {
                    // Girder, beam and footing girder pages all take their counts from
                    // BeamListStyle, with the same swap between X and Y as the column case.
                    int rowCount = ParaManager.Instance.BeamListStyle.Lists_X;
                    int colCount = ParaManager.Instance.BeamListStyle.Lists_Y;
                    ArrayList lstUnit = new ArrayList();
                    T_Int_List lstLevel = new T_Int_List();
                    // On failure the previous layer is restored and false returned before any
                    // progress is shown.
                    if (!RetrieveData.Instance.GetGirdersInPage(id1, id2, ref colCount, ref rowCount, ref lstUnit, ref lstLevel))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    SetStatusBarProgress(10);

                    // Goes through the Formatter property, which returns the same formatter_
                    // object that the column case uses.
                    this.Formatter.XferGirderParams(DA, fGlobalScale, dSecScale);
                    // DrawPageGirder, like DrawPageCol, declares rowCount first, so colCount here
                    // becomes its row count.
                    DrawPageGirder(DA, colCount, rowCount, x0, y0, lstUnit, lstLevel, strHeading);
                }
                break;
                // Beam pages use the same counts and formatter parameters as footing girders. They
                // differ only in the retrieval call.
                case DrawCase.Beam:
                {
                    int rowCount = ParaManager.Instance.BeamListStyle.Lists_X;
                    int colCount = ParaManager.Instance.BeamListStyle.Lists_Y;
                    ArrayList lstUnit = new ArrayList();
                    T_Int_List lstLevel = new T_Int_List();
                    if (!RetrieveData.Instance.GetBeamsInPage(id1, id2, ref colCount, ref rowCount, ref lstUnit, ref lstLevel))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    SetStatusBarProgress(10);

                    this.Formatter.XferBeamParams(DA, fGlobalScale, dSecScale);
                    // DrawPageBeam forwards straight to DrawPageGirder, so beams get the girder
                    // heading and shared span sub-columns.
                    DrawPageBeam(DA, colCount, rowCount, x0, y0, lstUnit, lstLevel, strHeading);
                }
                break;
                // Footing girders use BeamListStyle, XferBeamParams and DrawPageBeam, like beams.
                // Only the retrieval call differs.
                case DrawCase.FootingGirder:
                {
                    int rowCount = ParaManager.Instance.BeamListStyle.Lists_X;
                    int colCount = ParaManager.Instance.BeamListStyle.Lists_Y;
                    ArrayList lstUnit = new ArrayList();
                    T_Int_List lstLevel = new T_Int_List();
                    if (!RetrieveData.Instance.GetFootingGdBmInPage(id1, id2, ref colCount, ref rowCount, ref lstUnit, ref lstLevel))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    SetStatusBarProgress(10);

                    this.Formatter.XferBeamParams(DA, fGlobalScale, dSecScale);
                    DrawPageBeam(DA, colCount, rowCount, x0, y0, lstUnit, lstLevel, strHeading);
                }
                break;
                case DrawCase.Wall:
                {
                    // Walls fetch a single row, so the page holds Lists_Y units. For example, a
                    // Lists_Y of 5 fetches up to 5 walls.
                    int rowCount = 1;
                    int colCount = ParaManager.Instance.WallListStyle.Lists_Y;
                    ArrayList lstUnit = new ArrayList();
                    if (!RetrieveData.Instance.GetWallsInPage(id1, colCount * rowCount, ref lstUnit))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    SetStatusBarProgress(10);

                    this.Formatter.XferWallParams(DA, fGlobalScale);
                    // DrawPageWall declares rowCount first, so it receives colCount, that is
                    // Lists_Y, as its number of rows.
                    DrawPageWall(DA, colCount, rowCount, x0, y0, lstUnit, strHeading);
                }
                break;
                case DrawCase.Footing:
                {
                    int rowCount = 1;
                    int colCount = ParaManager.Instance.IsoFootingListStyle.Lists_Y;
                    ArrayList lstUnit = new ArrayList();
                    // Same single-row fetch as walls, sized by IsoFootingListStyle.Lists_Y.
                    if(!RetrieveData.Instance.GetFootingsInPage(id1, colCount*rowCount, ref lstUnit))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    SetStatusBarProgress(10);

                    this.Formatter.XferFootingParams(DA, fGlobalScale);
                    // DrawPageFooting receives Lists_Y as its rowCount and draws one footing per
                    // row.
                    DrawPageFooting(DA, colCount, rowCount, x0, y0, lstUnit, strHeading);
                }
                break;
                case DrawCase.Brace:
                {
                    int rowCount = ParaManager.Instance.BeamListStyle.Lists_X;
                    int colCount = ParaManager.Instance.BeamListStyle.Lists_Y;
                    ArrayList lstUnit = new ArrayList();
                    // Braces ask for a fixed count of colCount * rowCount units. For example,
                    // Lists_X 2 and Lists_Y 3 ask for up to 6. Unlike the girder call, the counts
                    // are passed by value here and cannot be changed by retrieval.
                    if (!RetrieveData.Instance.GetBracesInPage(id1, colCount * rowCount, ref lstUnit))
                    {
                        DA.RestorePreviousLayerToActiveLayer();
                        return false;
                    }
                    SetStatusBarProgress(10);

                    this.Formatter.XferBraceParams(DA, fGlobalScale, dSecScale);
                    // DrawPageBrace declares rowCount first, so Lists_Y arrives as its row count
                    // and Lists_X as its column count.
                    DrawPageBrace(DA, colCount, rowCount, x0, y0, lstUnit, strHeading);
                }
                break;
                // The three lateral cases skip RetrieveData here, because DrawPageBeamLateral
                // reads its own items by id.
                case DrawCase.GirderLateral:
                case DrawCase.BeamLateral:
                case DrawCase.FootingGirderLateral:
                {
                    // Saves the user's hidden-line setting and forces it on. DrawPageBeamLateral
                    // then saves that forced true, applies the rebar-list value and writes true
                    // back, after which the matching call below restores the user's value.
                    this.ChangeSteelLineType(true);
                    SetStatusBarProgress(10);

                    // All three lateral cases load girder parameters, whatever their member type.
                    this.Formatter.XferGirderParams(DA, fGlobalScale, dSecScale);
                    
                    // For lateral lists, the result of the lateral drawing is passed back to the
                    // caller.
                    bRet = DrawPageBeamLateral(DA, id1, id2, x0, y0, strHeading);

                    this.ChangeSteelLineType(false);
                }
                break;
                // All ten DrawCase members are handled above, so only a value outside the named
                // members reaches this branch.
                default:
                {
                    DA.RestorePreviousLayerToActiveLayer();
                    return false;
                }
            }

            // Closes the group on every path that did not return early, including a lateral draw
            // that reported failure.
            DA.EndXProp_MembKind();
            DA.SetActiveLayer(prevLayer);

            // The complete and clear status calls run only on the success path.
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgressComplete();
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();

            // False only when a lateral draw stopped on a failed rebar draw. Grid cases always
            // return true here.
            return bRet;
        }
        
        /// <summary>
        /// Second call for a lateral list. It draws the id range, heading and scales stored by the
        /// earlier DrawPage call, but at the point picked in the drawing instead of at x0, y0.
        /// </summary>
        public bool DrawPage(VCadDrawTool DA, object crntPnt)
        {
            // Does nothing once a full draw has happened. Only a pending layout pass, where
            // _isDrawTotalProgress is false, is finished here at the picked point.
            if (_isDrawTotalProgress)
            {
                return true;
            }

            // Reopens the group named by the earlier DrawPage call without clearing it, so this
            // pass draws into the same group as the first.
            DA.BeginXProp_MembKind(this.myGroupName);
            string prevLayer = DA.GetActiveLayer();

            // Read again from the current drawing, not taken from a field.
            double fGlobalScale = 1.0 / DA.GetDrawingScales();
            // This local shadows the field of the same name and holds its inverse. For a stored 50
            // it is 0.02.
            double _dSecScale = 1.0 / this._dSecScale;
            bool result = true;

            // Converts the picked object to a 2D point, whose x and y become the insertion point.
            Point2D crntPnt2D = DA.GetObjectToPoint2D(crntPnt);
            double x0 = crntPnt2D.x;
            double y0 = crntPnt2D.y;

            // Paired with the restore call after drawing, as in the lateral branch of the first
            // DrawPage.
            this.ChangeSteelLineType(true);
            // The flag is set before drawing, so that DrawPageBeamLateral does the full draw and
            // not another layout pass.
            this._isDrawTotalProgress = true;

            SetStatusBarProgress(10);

            // Loads girder parameters again with the current scales, as the lateral branch of
            // DrawPage does.
            this.Formatter.XferGirderParams(DA, fGlobalScale, _dSecScale);
            // The flag is now true, so this runs the full-draw branch: form blocks are inserted
            // and every lateral item is drawn.
            result = DrawPageBeamLateral(DA, this._id1, this._id2, x0, y0, this._strHeading);

            this.ChangeSteelLineType(false);

            DA.EndXProp_MembKind();
            DA.SetActiveLayer(prevLayer);

            // Leaves the bar at 90. The first DrawPage completes and clears it instead.
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgress(90);

            return result;
        }

        /// <summary>
        /// Call with true before drawing to save the current setting and force hidden lines. Call
        /// with false afterwards to restore it. The calls must be paired, because the saved value
        /// is a single field.
        /// </summary>
        private void ChangeSteelLineType(bool hiddenLine)
        {            
            if (hiddenLine)
            {
                this._isDisplaySteelAsHiddenLine = ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine;
                ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine = true;
                return;
            }

            // The field starts false, so a false call that follows no true call turns hidden lines
            // off.
            ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine = this._isDisplaySteelAsHiddenLine;
        }

        /// <summary>
        /// Draws one slab list page. Unlike DrawPage, it takes its group name from the saved slab
        /// data and shows no progress. It also passes rowCount and colCount in DrawPageSlabList's
        /// own order.
        /// </summary>
        public bool DrawSlabListPage(VCadDrawTool DA,
            string strHeading, int id1,
            double x0, double y0, double dSecScale)
        {
            // In modify mode the figure being edited is removed first, so the redrawn list takes
            // its place and no second copy is added.
            DeleteModifyEntities(DA);

            // The group name comes from the saved copy of the slab settings, which links the drawn
            // figures to that record.
            this.myGroupName = SaveSlabListDataToDB(id1);
            DA.BeginXProp_MembKind(this.myGroupName);
            string prevLayer = DA.GetActiveLayer();

            // 레이어 추가 조정
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);

            double dGlobalScale = 1.0 / DA.GetDrawingScales();
            // The global scale is squared and then divided by the section scale. For example, a
            // drawing scale of 100 and a section scale of 2 give 0.0001 / 2 = 0.00005.
            dGlobalScale = dGlobalScale * dGlobalScale / dSecScale;

            // Slab lists are a single column, and ListNum sets how many rows the page holds.
            int colCount = 1;
            int rowCount = ParaManager.Instance.SlabListStyle.ListNum;
            ArrayList lstUnit = new ArrayList();

            // Fetches up to ListNum slab entries starting at id1, the same start key that
            // SaveSlabListDataToDB used.
            if (!RetrieveData.Instance.GetSlabListsInPage(id1, rowCount, ref lstUnit))
            {
                DA.RestorePreviousLayerToActiveLayer();
                return false;
            }

            // Receives the squared-and-divided scale computed above. Unlike DrawPage, no separate
            // section scale is passed.
            formatter_.XferSlabListParams(DA, dGlobalScale);
            DrawPageSlabList(DA, rowCount, colCount, x0, y0, lstUnit, strHeading);

            DA.EndXProp_MembKind();
            DA.SetActiveLayer(prevLayer);

            // Reached only after the list was fetched, since the draw itself reports no result.
            return true;
        }

        /// <summary>
        /// Copies the current slab list style into a new record that holds only this page's
        /// entries. It then saves the record under a group name asked for with that record and
        /// returns the name.
        /// </summary>
        private string SaveSlabListDataToDB(int iStartSlabKey)
        {
            // A new object, so the style fields and entries are copied into it and the page copy
            // does not share the style object.
            SlabListStyleInCad newSlabList = new SlabListStyleInCad();
            newSlabList.DrawType = ParaManager.Instance.SlabListStyleInCad.DrawType;
            newSlabList.SlabListHeading = ParaManager.Instance.SlabListStyleInCad.SlabListHeading;
            newSlabList.SlabListScale = ParaManager.Instance.SlabListStyleInCad.SlabListScale;
            newSlabList.InsertPosX = ParaManager.Instance.SlabListStyleInCad.InsertPosX;
            newSlabList.InsertPosY = ParaManager.Instance.SlabListStyleInCad.InsertPosY;

            // Count of stored slab entries. Keys at or past it are not copied.
            int iMaxCount = ParaManager.Instance.SlabListStyleInCad.SlabListDataMaps.Count;
            // Copies at most ListNum entries, starting at the given key, and stops at the end of
            // the map.
            for (int iSlabKey = iStartSlabKey; iSlabKey < iStartSlabKey+ParaManager.Instance.SlabListStyle.ListNum && iSlabKey < iMaxCount; iSlabKey++)
            {
                // With start key 4, ListNum 3 and 6 entries, keys 4 and 5 are copied and the loop
                // stops at the end of the map.
                SlabListData newData = ParaManager.Instance.SlabListStyleInCad.SlabListDataMaps[iSlabKey];
                // Each entry is added as its Clone, not as the stored object itself.
                newSlabList.SlabListDataMaps.Add(newData.Clone());
            }

            // The group name is asked for with the new record, and the record is then saved under
            // that same name.
            string xpropGroupName_ = ParaManager.Instance.SlabListStyleInCad.GetXPropGroupName(newSlabList);
            ParaManager.Instance.SlabListStyleInCad.SaveData(xpropGroupName_, newSlabList);
            return xpropGroupName_;
        }

        /// <summary>
        /// Matches only names that begin with a keyword, tested in this order. A name that begins
        /// with none of them falls back to Beam.
        /// </summary>
        public static DrawCase GetDrawCase(string drawListName)
        {
            // A null name throws at the first IndexOf call.
            string str = drawListName;
            // IndexOf returns the first position of the keyword. A result of 0 means the name
            // starts with it, and -1 or any later position moves on to the next test. The
            // single-argument IndexOf compares using the current culture.
            int pos = str.IndexOf(TC._K("COLUMNREBARLIST"));
            if (0 == pos)
            {
                return DrawCase.Column;
            }
            pos = str.IndexOf(TC._K("GIRDERREBARLIST"));
            if (0 == pos)
            {
                return DrawCase.Girder;
            }
            pos = str.IndexOf(TC._K("BEAMREBARLIST"));
            if (0 == pos)
            {
                return DrawCase.Beam;
            }
            pos = str.IndexOf(TC._K("FOOTINGBEAMLIST"));
            if (0 == pos)
            {
                return DrawCase.FootingGirder;
            }
            pos = str.IndexOf(TC._K("WALLLIST"));
            if (0 == pos)
            {
                return DrawCase.Wall;
            }
            pos = str.IndexOf(TC._K("FOOTINGLIST"));
            if (0 == pos)
            {
                return DrawCase.Footing;
            }
            pos = str.IndexOf(TC._K("BRACEREBARLIST"));
            if (0 == pos)
            {
                return DrawCase.Brace;
            }
            // The lateral keywords are tested only after the plain ones. A name that starts with
            // both a plain keyword and a lateral keyword therefore gets the plain case.
            pos = str.IndexOf(TC._K("GIRDERLATERALREBARLIST"));
            if (0 == pos)
            {
                return DrawCase.GirderLateral;
            }
            pos = str.IndexOf(TC._K("BEAMLATERALREBARLIST"));
            if (0 == pos)
            {
                return DrawCase.BeamLateral;
            }
            pos = str.IndexOf(TC._K("FOOTINGBEAMLATERALLIST"));
            if (0 == pos)
            {
                return DrawCase.FootingGirderLateral;
            }

            return DrawCase.Beam;
        }

        /// <summary>
        /// Removes the figure named by CurrentModifyName only when the slab style is in modify
        /// mode. Otherwise it does nothing.
        /// </summary>
        private void DeleteModifyEntities(VCadDrawTool DrawArea)
        {
            if (ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode)
            {
                string xPropName = ParaManager.Instance.SlabListStyleInCad.CurrentModifyName;
                DrawArea.RemoveFigure(xPropName);
            }
        }
        #endregion

        #region Draw Detail

        /// <summary>
        /// The callers pass the column count before the row count, so rowCount here holds the
        /// caller's colCount.
        /// </summary>
        protected void DrawPageCol(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, T_Int_List lstLevel, string strHeading)
        {
            // A full draw of a grid page clears any pending layout-only state.
            this._isDrawTotalProgress = true;

            double x = x0;
            double y = y0;

            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);

            double dDefHeight = formatter_.GetWidth(2/*_COLHEADING*/);
            // One width per column, taken as the widest section in that column over every row, so
            // each column has the same width on every row.
            double[] dDefWidth = GetMaxSectColWidth(DA, rowCount, colCount, lstUnit);

            // Progress carries on from the 10 percent set in DrawPage.
            double stepSum = 10;

            // Spreads 80% of the progress bar over each row's three fixed steps plus one step per
            // unit.
            double step = GetStep(80, rowCount * (colCount + 3));

            // For example, 2 rows of 3 units give GetStep(80, 12), about 6.67 per step, and the 12
            // steps take progress from 10 to 90.
            for(int iRow=0; iRow<rowCount; iRow++)
            {
                bool hasSteelData = false;
                bool hasSizeData = false;
                bool hasRebarData = false;
                bool hasSameSect = false;
                // Never changed for columns, so every column row tells the formatter to draw one
                // section.
                bool bDrawOneSect = true;
                bool hasJointPart = false;
                bool hasEndRebar = false;
                // A single unit with a given kind of data turns that part on for the whole row.
                for(int iCol=0; iCol<colCount; ++iCol)
                {
                    // Units are stored row-major: row r, column c is at r*colCount+c. The list
                    // must hold at least rowCount*colCount units.
                    if (((UnitCol)lstUnit[iRow*colCount+iCol]).HasSteelData)
                    {
                        hasSteelData = true;
                    }
                    if (((UnitCol)lstUnit[iRow * colCount + iCol]).HasSizeData)
                    {
                        hasSizeData = true;
                    }
                    if (((UnitCol)lstUnit[iRow * colCount + iCol]).HasRebarData)
                    {
                        hasRebarData = true;
                    }
                    if (((UnitCol)lstUnit[iRow * colCount + iCol]).IsSameSect)
                    {
                        hasSameSect = true;
                    }
                    if (((UnitCol)lstUnit[iRow * colCount + iCol]).HasJointData)
                    {
                        hasJointPart = true;
                    }
                    if (((UnitCol)lstUnit[iRow * colCount + iCol]).HasEndRebar)
                    {
                        hasEndRebar = true;
                    }
                }

                // The row flags go into the shared formatter just before this row is drawn, and
                // the next row overwrites them.
                formatter_.bDrawSteel = hasSteelData;
                formatter_.bDrawSize = hasSizeData;
                formatter_.bDrawRebar = hasRebarData;
                formatter_.bHasSameSect = hasSameSect;
                formatter_.bDrawOneSect = bDrawOneSect;
                formatter_.bDrawJointPart = hasJointPart;
                formatter_.DrawEndRebar = hasEndRebar;

                stepSum += step;
                SetStatusBarProgress(stepSum);

                // Member names are drawn only on the last row.
                formatter_.bDrawName = ((rowCount - 1) == iRow);
                // Saved so that the heading height can be set back after the row.
                double dFormerHeight = formatter_.GetHeight(2 /*_COLHEADING*/);
                // Tallest section in this row, read from unit iRow * colCount onward and already
                // rounded up to ten length units.
                double dSectHeight = this.GetMaxSectRowHeight(DA, iRow * colCount, colCount, lstUnit, true);
                
                // 기둥철근표 철근보일때 두배 증가로 그릴것.
                if (hasRebarData)
                {
                    formatter_.SetHeight(2 /*_COLHEADING*/, dSectHeight * 2);
                }
                else
                {
                    formatter_.SetHeight(2 /*_COLHEADING*/, dSectHeight);
                }

                stepSum += step;
                SetStatusBarProgress(stepSum);

                int iFlrStart = 0;
                int iFlrEnd = 0;
                // Floor range for this row's heading. A row with no level entry keeps both values
                // at 0.
                this.FindFloorsInLevel(iRow, lstLevel, ref iFlrStart, ref iFlrEnd);
                x = x0; // 새로 그리기 위해
                // The heading is drawn at the start of the row, and its width moves x to the first
                // unit cell.
                x += formatter_.DrawColHeading(DA, x, y, iFlrStart, iFlrEnd);
                
                stepSum += step;
                SetStatusBarProgress(stepSum);

                for (int iCol=0; iCol<colCount; ++iCol)
                {
                    // Each cell uses its column's width from GetMaxSectColWidth, so a column has
                    // the same width on every row.
                    formatter_.SetWidth(2 /*_COLHEADING*/, dDefWidth[iCol]);
                    // Draw returns the width it used, which advances x to the next cell.
                    x += ((ListUnit)lstUnit[iRow*colCount+iCol]).Draw(DA, formatter_, x, y);
                    
                    stepSum += step;
                    SetStatusBarProgress(stepSum);
                }
                
                // Advances y by one full row before the next row is drawn.
                y += formatter_.GetUnitTotalHeight();
                // Restores the formatter's heading height and width so that the next row starts
                // from the defaults. The width is reset to a value read with GetWidth.
                formatter_.SetHeight(2 /*_COLHEADING*/, dFormerHeight);
                formatter_.SetWidth(2 /*_COLHEADING*/, dDefHeight);
            }
            
            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x0, y, x-x0, formatter_.GetHeight(0), ListLayerEnum.REBAR);

            // After the rows, the title band, heading text and unit label are drawn at the final
            // y, spanning the width reached by the last row.
            SetStatusBarProgress(95);
            // 레이어 추가 조정
            ListUnit.DrawText(DA, strHeading, (x + x0) * 0.5, y + formatter_.GetHeight(0) * 0.5,
                formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.MEMBTEXT);

            // The unit label sits at the right end x of the last row, one tenth of the item text
            // height past the title band.
            this.DrawTextUnit(DA, x, y + formatter_.GetHeight(0) + formatter_.HeightTxtItem * 0.1);
        }
        
        /// <summary>
        /// Draws the brace table with the possibly partial last row first and the full rows after
        /// it in reverse order, unlike DrawPageCol, which goes from row 0 onward.
        /// </summary>
        protected void DrawPageBrace(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, string strHeading)
        {
            // A full grid draw clears any pending layout-only state.
            this._isDrawTotalProgress = true;

            // Number of table rows, rounded up and capped at rowCount. For example, 7 units at 3
            // per row give 3 rows.
            int iCntColInTable = (lstUnit.Count + colCount - 1) / colCount;

            // 각 행의 길이 구하기
            if (rowCount < iCntColInTable)
            {
                iCntColInTable = rowCount;
            }

            double rowMaxLength = 0.0;
            double currLength = 0.0;
            double y = y0;
            double x = x0 ;
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);
            double dDefHeight = formatter_.GetWidth(2/*_COLHEADING*/);
            // Column widths are measured over rowCount rows from the start of the list, before the
            // row order is reversed.
            double[] dDefWidth = GetMaxSectColWidth(DA, rowCount, colCount, lstUnit);

            // The last row, which may be partial, is drawn first at the top. The rows above it are
            // then drawn in reverse order.
            int index = (iCntColInTable - 1) * colCount;
            // Exclusive end of the last row, cut to the list length. For example, 7 units with 3
            // per row give start index 6 and end 7, so the last row holds one brace.
            int iiCol = index + colCount;
            if (lstUnit.Count < iiCol)
            {
                iiCol = lstUnit.Count;
            }

            bool hasSteelData = false;
            bool hasSizeData = false;
            bool hasRebarData = false;
            bool hasSameSect = false;
            // Starts true and turns false if any unit in the row is not the same section, so one
            // section is drawn only when all of the row's units share it.
            bool bDrawOneSect = true;
            for (; index < iiCol; index++)
            {
                UnitBrace _UnitBrace = ((UnitBrace)lstUnit[index]);
                if (_UnitBrace.HasSteelData)
                {
                    hasSteelData = true;
                }
                if (_UnitBrace.HasSizeData)
                {
                    hasSizeData = true;
                }
                if (_UnitBrace.HasRebarData)
                {
                    hasRebarData = true;
                }
                if (_UnitBrace.IsSameSect)
                {
                    hasSameSect = true;
                }
                if (false == _UnitBrace.IsSameSect)
                {
                    bDrawOneSect = false;
                }
            }
            formatter_.bDrawSteel = hasSteelData;
            formatter_.bDrawSize = hasSizeData;
            formatter_.bDrawRebar = hasRebarData;
            formatter_.bHasSameSect = hasSameSect;
            formatter_.bDrawOneSect = bDrawOneSect;


            SetStatusBarProgress((double)15);
            index = (iCntColInTable - 1) * colCount;
            // Saved heading height, set back after each row.
            double dLastHeight = formatter_.GetHeight(2 /*_COLHEADING*/);
            // Height of the last row, measured from its first unit and stopping at the end of the
            // list.
            double dSectHeight = this.GetMaxSectRowHeight(DA, index, colCount, lstUnit, true);
            formatter_.SetHeight(2/* _COLHEADING*/, dSectHeight);

            SetStatusBarProgress((double)20);

            // The heading is drawn from the running x, which equals x0 at this point.
            x = x0 + formatter_.DrawBraceHeading(DA, x, y);

            index = (iCntColInTable - 1) * colCount;
            double stepSum = 20;
            // One step per unit of the last row, spreading 20 percent between 20 and 40.
            double step = GetStep(20, iiCol - index);
            // The last row's cells use widths starting at column 0, matching the columns they sit
            // in.
            int widthIndex = 0;
            for (; index < iiCol; index++)
            {
                formatter_.SetWidth(2/*_COLHEADING*/, dDefWidth[widthIndex++]);
                x += ((ListUnit)lstUnit[index]).Draw(DA, formatter_, x, y);
                //Show ProgressBar
                stepSum += step;

                SetStatusBarProgress(stepSum);
            }
            SetStatusBarProgress((double)40);
            currLength = x - x0;
            if (currLength > rowMaxLength)
            {
                rowMaxLength = currLength;
            }
            // Moves y past the last row before the remaining rows are drawn.
            y += formatter_.GetUnitTotalHeight();
            formatter_.SetHeight(2/* _COLHEADING*/, dLastHeight);

            stepSum = 40;
            step = GetStep(50, (iCntColInTable - 2) * (colCount + 3));
            // The remaining full rows run from the row just before the last one down to row 0.
            for (int i = iCntColInTable - 2; 0 <= i; i--)
            {
                hasSteelData = false;
                hasSizeData = false;
                hasRebarData = false;
                hasSameSect = false;
                bDrawOneSect = true;
                // Same flag rules as for the last row, now over a full row of colCount units.
                for (int j = 0; j < colCount; ++j)
                {
                    if (((UnitBrace)lstUnit[i * colCount + j]).HasSteelData)
                    {
                        hasSteelData = true;
                    }
                    if (((UnitBrace)lstUnit[i * colCount + j]).HasSizeData)
                    {
                        hasSizeData = true;
                    }
                    if (((UnitBrace)lstUnit[i * colCount + j]).HasRebarData)
                    {
                        hasRebarData = true;
                    }
                    if (((UnitBrace)lstUnit[i * colCount + j]).IsSameSect)
                    {
                        hasSameSect = true;
                    }
                    if (false == ((UnitBrace)lstUnit[i * colCount + j]).IsSameSect)
                    {
                        bDrawOneSect = false;
                    }
                }
                formatter_.bDrawSteel = hasSteelData;
                formatter_.bDrawSize = hasSizeData;
                formatter_.bDrawRebar = hasRebarData;
                formatter_.bHasSameSect = hasSameSect;
                formatter_.bDrawOneSect = bDrawOneSect;

                stepSum += step;
                SetStatusBarProgress(stepSum);

                dSectHeight = this.GetMaxSectRowHeight(DA, i * colCount, colCount, lstUnit, true);
                formatter_.SetHeight(2/* _COLHEADING*/, dSectHeight);

                stepSum += step;
                SetStatusBarProgress(stepSum);

                // Each of these rows starts again from x0.
                x = x0 + formatter_.DrawBraceHeading(DA, x0, y);
                
                stepSum += step;
                SetStatusBarProgress(stepSum);

                for (int j = 0; j < colCount; ++j)
                {
                    formatter_.SetWidth(2/*_COLHEADING*/, dDefWidth[j]);
                    x += ((ListUnit)lstUnit[i * colCount + j]).Draw(DA, formatter_, x, y);

                    stepSum += step;
                    SetStatusBarProgress(stepSum);
                }
                currLength = x - x0;
                if (currLength > rowMaxLength)
                {
                    rowMaxLength = currLength;
                }
                y += formatter_.GetUnitTotalHeight();
                formatter_.SetHeight(2/*_COLHEADING*/, dLastHeight);
                // The heading width is reset to the value saved before drawing.
                formatter_.SetWidth(2/*_COLHEADING*/, dDefHeight);
            }
            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x0, y, x - x0, formatter_.GetHeight(0), ListLayerEnum.REBAR);
            // Outer frame from the table start y0 to the final y, as wide as the last row drawn.
            ListUnit.DrawRectPolyLine(DA, x0, y0, x - x0, y - y0, ListLayerEnum.REBAR);

            SetStatusBarProgress(95);
            // 레이어 추가 조정
            ListUnit.DrawText(DA, strHeading, (x + x0) * 0.5, y + formatter_.GetHeight(0) * 0.5,
                formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.REBARTEXT);

            // Unit label at the right end of the last row, just past the title band. The heading
            // text above it is on REBARTEXT, where DrawPageCol and DrawPageGirder use MEMBTEXT.
            this.DrawTextUnit(DA, x, y + formatter_.GetHeight(0) + formatter_.HeightTxtItem * 0.1);
        }

        /// <summary>
        /// Draws girders, and through DrawPageBeam also beams and footing girders, as a grid from
        /// row 0 onward. Each cell is split into span sub-columns whose number is shared down each
        /// column.
        /// </summary>
        protected void DrawPageGirder(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, T_Int_List lstLevel, string strHeading)
        {
            this._isDrawTotalProgress = true;

            double x = x0;
            double y = y0;

            //Level 별 최대 Column 갯수.
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);
            // Widest span count in each column over all rows, so that every girder in a column
            // uses the same number of sub-columns.
            int[] column = new int[colCount];
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < colCount; ++j)
                {
                    // GetColumnNum gives the number of span parts a girder needs, and the loop
                    // keeps the largest per column. For example, 2, 3 and 1 in one column across
                    // three rows give 3.
                    int nSpanPart = ((UnitBeam)(lstUnit[i * colCount + j])).GetColumnNum();
                    if (nSpanPart > column[j])
                    {
                        column[j] = nSpanPart;
                    }
                }
            }

            // Counting the spans takes progress from 10 to 15.
            SetStatusBarProgress((double)15);

            double dDefHeight = formatter_.GetWidth(2/*_COLHEADING*/);
            // Per-column widths across all rows, as in DrawPageCol.
            double[] dDefWidth = GetMaxSectColWidth(DA, rowCount, colCount, lstUnit);

            double stepSum = 15;

            // Spreads 75% of the progress bar over each row's three fixed steps plus one step per
            // unit.
            double step = GetStep(75, rowCount * (colCount + 3));

            // For example, 2 rows of 4 girders give GetStep(75, 14), about 5.36 per step, which
            // takes progress from 15 to 90.
            for (int i = 0; i < rowCount; i++)
            {
                bool hasSteelData = false;
                bool hasSizeData = false;
                bool hasRebarData = false;
                // Only the steel, size and rebar flags are set for girders. The section and joint
                // flags keep whatever value was last set on the shared formatter.
                for(int j=0; j<colCount; ++j)
                {
                    if (((UnitBeam)lstUnit[i * colCount + j]).HasSteelData)
                    {
                        hasSteelData = true;
                    }
                    if (((UnitBeam)lstUnit[i*colCount+j]).HasSizeData)
                    {
                        hasSizeData = true;
                    }
                    if (((UnitBeam)lstUnit[i*colCount+j]).HasRebarData)
                    {
                        hasRebarData = true;
                    }
                }
                formatter_.bDrawSteel = hasSteelData;
                formatter_.bDrawSize = hasSizeData;
                formatter_.bDrawRebar = hasRebarData;
                
                stepSum += step;
                SetStatusBarProgress(stepSum);

                // Only the last row prints member names.
                formatter_.bDrawName = ((rowCount - 1) == i);
                // Girder heights use heading index 3, while the widths below still use index 2.
                double dFormerHeight = formatter_.GetHeight(3/*_GIRHEADING*/);
                // With isColumn false, the default height is the girder heading height.
                double dSectHeight = this.GetMaxSectRowHeight(DA, i * colCount, colCount, lstUnit, false);
                formatter_.SetHeight(3/*_GIRHEADING*/, dSectHeight);

                stepSum += step;
                SetStatusBarProgress(stepSum);

                int iFlrStart = 0;
                int iFlrEnd = 0;
                // A row with no level entry keeps floors 0 to 0.
                this.FindFloorsInLevel(i, lstLevel, ref iFlrStart, ref iFlrEnd);
                x = x0; // 새로 그리기 위해
                x += formatter_.DrawGirderHeading(DA, x, y, iFlrStart, iFlrEnd);
                
                stepSum += step;
                SetStatusBarProgress(stepSum);

                for (int j = 0; j < colCount; ++j)
                {
                    formatter_.SetWidth(2/*_COLHEADING*/, dDefWidth[j]);
                    // Each girder is drawn with its column's shared span count, so all girders in
                    // a column get the same number of sub-columns.
                    x += ((UnitBeam)lstUnit[i*colCount+j]).DrawGirder
                        (DA, formatter_, x, y, column[j]);
                    
                    stepSum += step;
                    SetStatusBarProgress(stepSum);
                }
                // Advances by GetUnitHeight, where DrawPageCol uses GetUnitTotalHeight.
                y += formatter_.GetUnitHeight();
                formatter_.SetHeight(3/*_GIRHEADING*/, dFormerHeight);
                formatter_.SetWidth(2/*_COLHEADING*/, dDefHeight);
            }

            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x0, y, x-x0, formatter_.GetHeight(0), ListLayerEnum.REBAR);

            SetStatusBarProgress(95);
            // 레이어 추가 조정
            ListUnit.DrawText(DA, strHeading, (x+x0)*0.5, y+formatter_.GetHeight(0)*0.5,
                formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.MEMBTEXT);

            // Unit label at the right end of the last row, just past the title band.
            this.DrawTextUnit(DA, x, y + formatter_.GetHeight(0) + formatter_.HeightTxtItem * 0.1);
        }

        /// <summary>
        /// Beam table drawn in the same order as DrawPageBrace: the possibly partial last row
        /// first, then the full rows in reverse. A note on the width-support bar follows, placed at
        /// the table start.
        /// </summary>
        protected void DrawPageBeam_Old(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, string strHeading)
        {
            // iCntColInTable = 실제 iCollCount 갯수. 무조건 RowCount 개 List 출력
            // iCntcolInTable < 실제 iRowCount .만일, iCollCount 보다 실제 출력 갯수가
            // 많다면, 마지막줄만 iCollCount 갯수대로 출력을 하고
            int iCntColInTable = (lstUnit.Count + colCount - 1)/colCount;
            // Caps the number of rows at rowCount, so units past rowCount full rows are not drawn.
            if (rowCount < iCntColInTable)
            {
                iCntColInTable = rowCount;
            }

            double rowMaxLength = 0.0;
            double currLength = 0.0;
            double y = y0;
            double x = x0;

            // 레이어 추가 조정
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);

            double dDefHeight = formatter_.GetWidth(2/*ColHeading*/);
            double[] dDefWidth = GetMaxSectColWidth(DA, rowCount, colCount, lstUnit);
            
            //마지막 라인. 제일 아래 0~Colcount Line.
            int index = (iCntColInTable - 1) * colCount;
            // Clamped to zero for an empty list. iiCol is an inclusive last index.
            index = index > -1 ? index : 0;
            // For example, 7 units at 3 per row give 3 rows, with start index 6 and inclusive last
            // index 6.
            int iiCol = iCntColInTable * colCount - 1;
            if (lstUnit.Count - 1 < iiCol)
            {
                iiCol = lstUnit.Count - 1;
            }
            bool hasSteelData = false;
            bool hasSizeData = false;
            bool hasRebarData = false;
            for (; index <= iiCol; index++)
            {
                UnitBeam _UnitBeam = ((UnitBeam)lstUnit[index]);

                if (_UnitBeam.HasSteelData)
                {
                    hasSteelData = true;
                }
                if (_UnitBeam.HasSizeData)
                {
                    hasSizeData = true;
                }
                if (_UnitBeam.HasRebarData)
                {
                    hasRebarData = true;
                }
            }

            formatter_.bDrawSteel = hasSteelData;
            formatter_.bDrawSize = hasSizeData;
            formatter_.bDrawRebar = hasRebarData;


            // Progress runs 15, then 20, then spreads 20 percent over the last row's units.
            SetStatusBarProgress(15);

            index = (iCntColInTable-1)*colCount;
            double dLastHeight = formatter_.GetHeight(3/*_GIRHEADING*/);
            double dSectHeight = this.GetMaxSectRowHeight(DA, index, colCount, lstUnit, false);
            formatter_.SetHeight(3/*_GIRHEADING*/, dSectHeight);

            SetStatusBarProgress(20);

            // The heading starts at x0, and its width moves x to the first cell.
            x = x0 + formatter_.DrawBeamHeading(DA, x0, y);

            index = (iCntColInTable-1)*colCount;
            double stepSum = 20;
            // Counts the last row's cells, end included.
            double step = GetStep(20, iiCol-index+1);
            int widthIndex = 0;
            for(; index<=iiCol; index++)
            {
                formatter_.SetWidth(2/*_COLHEADING*/, dDefWidth[widthIndex++]);
                x += ((ListUnit)lstUnit[index]).Draw(DA, formatter_, x, y);
                
                //Show ProgressBar
                stepSum += step;
                SetStatusBarProgress(stepSum);
            }

            SetStatusBarProgress(40);

            currLength = x - x0;
            if (currLength > rowMaxLength)
            {
                rowMaxLength = currLength;
            }
            y += formatter_.GetUnitHeight();
            // Sets back the saved heading height. The width is reset only inside the row loop
            // below.
            formatter_.SetHeight(3/*_GIRHEADING*/, dLastHeight);

            stepSum = 40;
            step = GetStep(50, (iCntColInTable-1) * (colCount+3));
            for (int i = iCntColInTable - 2; 0 <= i; i--)
            {
                hasSteelData = false;
                hasSizeData = false;
                hasRebarData = false;
                for (int j = 0; j < colCount; ++j)
                {
                    UnitBeam _UB = ((UnitBeam)lstUnit[i*colCount+j]);
                    
                    if (_UB.HasSteelData)
                    {
                        hasSteelData = true;
                    }
                    if (_UB.HasSizeData)
                    {
                        hasSizeData = true;
                    }
                    if (_UB.HasRebarData)
                    {
                        hasRebarData = true;
                    }
                }

                formatter_.bDrawSteel = hasSteelData;
                formatter_.bDrawSize = hasSizeData;
                formatter_.bDrawRebar = hasRebarData;
                
                stepSum += step;
                SetStatusBarProgress(stepSum);

                dSectHeight = this.GetMaxSectRowHeight(DA, i * colCount, colCount, lstUnit, false);
                formatter_.SetHeight(3/*_GIRHEADING*/, dSectHeight);
                
                stepSum += step;
                SetStatusBarProgress(stepSum);

                x = x0 + formatter_.DrawBeamHeading(DA, x0, y);

                stepSum += step;
                SetStatusBarProgress(stepSum);

                for (int j = 0; j < colCount; ++j)
                {
                    formatter_.SetWidth(2/*_COLHEADING*/, dDefWidth[j]);
                    x += ((ListUnit)lstUnit[i * colCount + j]).Draw(DA, formatter_, x, y);

                    stepSum += step;
                    SetStatusBarProgress(stepSum);
                }
                currLength = x - x0;
                if (currLength > rowMaxLength)
                {
                    rowMaxLength = currLength;
                }
                y += formatter_.GetUnitHeight();
                formatter_.SetHeight(3/*_GIRHEADING*/, dLastHeight);
                formatter_.SetWidth(2/*_COLHEADING*/, dDefHeight);
            }

            // The note gives the width-support bar diameter and spacing. Beam pages use the beam
            // diameter and every other case the footing-beam diameter, while both take the spacing
            // from Space_WidthSupportBarBeam multiplied by UnitLengthFactor.
            string str = string.Empty;
            if (this.myDrawCase == DrawCase.Beam)
            {
                str = string.Format("※ {0} {1}/{2}",
                    TC._K("WIDTHSUPPORTBAR"),
                    ParaManager.Instance.GetCurrentRebar(ParaManager.Instance.BeamCode.Dia_WidthSupportBarBeam),
                    ParaManager.GetLengthStringUnitForSpace
                    (ParaManager.Instance.BeamCode.Space_WidthSupportBarBeam
                    * ParaManager.Instance.UnitLengthFactor));
            }
            else
            {
                str = string.Format("※ {0} {1}/{2}",
                    TC._K("WIDTHSUPPORTBAR"),
                    ParaManager.Instance.GetCurrentRebar(ParaManager.Instance.BeamCode.Dia_WidthSupportBarFBeam),
                    ParaManager.GetLengthStringUnitForSpace
                    (ParaManager.Instance.BeamCode.Space_WidthSupportBarBeam
                    * ParaManager.Instance.UnitLengthFactor));
            }
            
            // The note is top-left aligned at x0, at y0 minus GetHeight(1).
            ListUnit.DrawText(DA, str, x0, y0-formatter_.GetHeight(1),formatter_.TextStyleNameItem,
                formatter_.HeightTxtItem, (short)DrawTextAlign.TOP_LEFT, ListLayerEnum.REBARTEXT);

            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x0, y, x - x0, formatter_.GetHeight(0), ListLayerEnum.REBAR);

            SetStatusBarProgress(95);
            // 레이어 추가 조정
            ListUnit.DrawText(DA, strHeading, (x + x0) * 0.5, y + formatter_.GetHeight(0) * 0.5,
                formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.REBARTEXT);
        }

        protected void DrawPageBeam(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, T_Int_List lstLevel, string strHeading)
        {
            // Beams are drawn with the girder layout.
            DrawPageGirder(DA, rowCount, colCount, x0, y0, lstUnit, lstLevel, strHeading);
        }

        /// <summary>
        /// Draws lateral beam lists on a grid of DWG forms. The layout pass only places form
        /// outlines at a far-off point and restores the settings. The full pass inserts the forms,
        /// sets up layers and styles, and draws each item's rebar and, in frame style, its axis
        /// dimensions.
        /// </summary>
        protected bool DrawPageBeamLateral(VCadDrawTool DA, int id1, int id2,
            double x0, double y0, string strHeading)
        {
            // A negative id means there is nothing to draw. It returns success before any setting
            // is touched.
            if (id1 < 0 || id2 < 0)
            {
                return true;
            }

            // The id range is inclusive, so ids 3 to 5 give three beams. A reversed or negative
            // range draws nothing and counts as success.
            int countBeams = id2 - id1 + 1;
            if (countBeams < 1)
            {
                return true;
            }

            // Runs for both passes, before any form is placed.
            RetrieveData.Instance.GenerateAllLateralListInDBManager(DA);
            
            // Saves the user's steel display settings. The settings meant for the rebar list are
            // applied while drawing, and the saved values are put back at the end of either pass.
            bool existFormAfterDraw = ParaManager.Instance.SRCCode.IsDisplaySteelSection;
            bool hiddenLineFormAfterDraw = ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine;
            
            // Change steel section setting
            ParaManager.Instance.SRCCode.IsDisplaySteelSection = ParaManager.Instance.SRCCode.IsDisplaySteelSectionInRebarList;
            ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine = ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLineInRebarList;

            bool bResult = true; // 정상적으로 전체 표가 그려지는지 유무
            MathLib.Point3D insertPnt = new MathLib.Point3D(x0, y0, 0);

            // Forms per row and per column of the sheet grid, cast to whole numbers.
            int iColNum = (int)ParaManager.Instance.BeamListStyle.FormColNum;
            int iRowNum = (int)ParaManager.Instance.BeamListStyle.FormRowNum;
            
            T_Bool_List pageDisplayList = new T_Bool_List();
            // One flag per page from id1 to id2. In column-first layout, InsertDWGForms uses it to
            // skip pages that have no part info.
            GetPageDisplayList(id1, id2, ref pageDisplayList);

            // When only the layout pass runs, the forms are placed at a far-off point so that the
            // layers created here do not land on the form layer. The bars are drawn later, by
            // DrawPage(DA, crntPnt), at the point the user picks.
            if (false == this._isDrawTotalProgress)
            {
                // 생성되는 레이어가 Form Layer에 있지 않도록 강제로 x0, y0 값을 세팅한다.
                x0 = -1000000;
                y0 = -1000000;
                insertPnt = new MathLib.Point3D(x0, y0, 0);
                // A short line is drawn at the far-off point before any forms are inserted there.
                DA.DrawLine(insertPnt.x, insertPnt.y, insertPnt.x + 100, insertPnt.y);

                // Layout pass. With _isDrawTotalProgress false, InsertDWGForms draws a diagonal
                // line for each form instead of inserting blocks, and the size it returns is kept
                // in _formSize.
                this._formSize = this.InsertDWGForms(DA, insertPnt, iRowNum, iColNum, countBeams, pageDisplayList);
                SetStatusBarProgress(15);

                // Restore steel section setting
                ParaManager.Instance.SRCCode.IsDisplaySteelSection = existFormAfterDraw;
                ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine = hiddenLineFormAfterDraw;
            }
            else
            {
                // Full pass. Form blocks are inserted at the real point unless HideDrawingBoundary
                // is set.
                this._formSize = this.InsertDWGForms(DA, insertPnt, iRowNum, iColNum, countBeams, pageDisplayList);
                SetStatusBarProgress(15);

                // The global base offsets and the form and detail scales come from RetrieveData
                // and apply to every form.
                double dGlobalOffX = RetrieveData.Instance.BasePtOffsetX;
                double dGlobalOffY = RetrieveData.Instance.BasePtOffsetY;
                double dDwgFormScale = RetrieveData.Instance.Scale_Form;
                double dDrawScale = RetrieveData.Instance.Scale_Detail;

                // Gaps between forms, scaled by the form scale in the same way InsertDWGForms
                // scales them, so the items line up with their forms.
                double dOffX = ParaManager.Instance.BeamListStyle.DistanceBetweenCols * dDwgFormScale;
                double dOffY = ParaManager.Instance.BeamListStyle.DistanceBetweenRows * dDwgFormScale;

                double offsetX = x0 + dGlobalOffX;
                double offsetY = y0 + dGlobalOffY;

                int rowNum = 0;
                int colNum = 0;
                // Creates the layers, text styles and dimension style that the lateral drawers use
                // and publishes their names on PartialContBeamRebarDrawManager.
                SetAllLayerForLateralBeamDraw(DA);

                // Splits 70% of the progress bar evenly across the lateral items, starting from
                // 15%.
                int itemNum = RetrieveData.Instance.GetCountBeamsLateralInPage(id1, id2);
                // For example, 7 items give 10 percent per item, so progress reaches 85 after the
                // last one.
                double step = 70.0 / itemNum;
                double sumStep = 15;

                // Reused for every item, and the retrieval calls fill them through ref.
                System.Collections.ArrayList insertedBeamLateralList = new System.Collections.ArrayList();
                System.Collections.ArrayList insertedDimLateralList = new System.Collections.ArrayList();

                // Height of the inner form area, used below to place axis dimensions in frame
                // style.
                double dSectionMaxHeight = RetrieveData.Instance.InsideFormSize.Height;

                // Forms are laid out either column by column (rows fill first) or row by row,
                // depending on IsBeamRebarSectionVeiwStyleByFrame. The form position is read
                // before the counters advance.
                for (int itemIndex = id1; itemIndex <= id2; ++itemIndex)
                {
                    // Form의 시작 위치를 파악한다.
                    double formInsertX = offsetX + (_formSize.Width + dOffX) * colNum;
                    // For example, a form height of 600 and a row gap of 40 put row 2 at offsetY +
                    // 1280.
                    double formInsertY = offsetY + (_formSize.Height + dOffY) * rowNum;

                    // Column-by-column order, the same as the row-first branch of InsertDWGForms.
                    // With iRowNum 3, items go to (row 0, col 0), (1, 0), (2, 0) and then (0, 1).
                    if (false == DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.IsBeamRebarSectionVeiwStyleByFrame)
                    {
                        rowNum += 1;
                        if (iRowNum <= rowNum)
                        {
                            ++colNum;
                            rowNum = 0;
                        }
                    }
                    else
                    {
                        // Row-by-row order. With iColNum 2, items go to (0, 0), (0, 1) and then
                        // (1, 0).
                        colNum += 1;
                        if (iColNum <= colNum)
                        {
                            ++rowNum;
                            colNum = 0;
                        }
                    }

                    // Lateral List를 방향별로 가져온다.
                    if (RetrieveData.Instance.GetBeamsLateralInPage(itemIndex, itemIndex, ref insertedBeamLateralList))
                    {
                        // Drawing scales are stored as denominators, so each is inverted before
                        // use. For example, a detail scale of 50 gives 0.02.
                        double dOverallDrawScale = 1 / dDrawScale; //Display 계산 Scale : 1/Scale  
                        // For example, a form scale of 100 and a unit factor of 1 give 0.01. With
                        // a detail scale of 50, dOverallDrawScale / dDimDrawScale is 0.02 / 0.01 =
                        // 2, the factor that converts the sizes below.
                        double dDimDrawScale = 1 / (dDwgFormScale * ParaManager.Instance.UnitLengthFactor);
                        // Cross-section scale from the field set by DrawPage.
                        double overallSecScale = 1 / _dCrsSecScale;

                        // 배근도 영역의 Actual 크기를 구한다.
                        double dEachFormMaxHeight = double.MinValue;

                        // Grid을 구하기 위해 리시트에 입력된 Axis Index를 갖는다.
                        System.Collections.Generic.List<int> arrAxisKeyListInFormForGridDraw = new System.Collections.Generic.List<int>();

                        // Each entry is one part of a continuous rebar beam placed inside this
                        // form.
                        foreach (PartialContRebarBeamDrawInfo rebarBeamInfo in insertedBeamLateralList)
                        {
                            PartialContRebarBeamDraw partialContRebarBeamDraw
                                = new PartialContRebarBeamDraw(rebarBeamInfo);

                            partialContRebarBeamDraw.SetScale(dOverallDrawScale, dDimDrawScale,
                                overallSecScale);

                            // Each part sits at the form's insert point plus its own base point.
                            partialContRebarBeamDraw.SetInsertPoint(formInsertX + rebarBeamInfo.BasePoint.x,
                                formInsertY + rebarBeamInfo.BasePoint.y);

                            // Members are calculated before drawing. The rebar is drawn
                            // separately, further down, after the height tracking.
                            partialContRebarBeamDraw.CalcDrawMembers();
                            partialContRebarBeamDraw.Draw(DA);

                            ContRebarBeam cRebarBeam = null;
                            // The ContRebarBeam is read to get the floor and the spans of this
                            // part.
                            DBManager.Instance.GetContRebarBeam(rebarBeamInfo.ContRebarBeamKey,
                                ref cRebarBeam);

                            // Floor taken from the first element key of the first group.
                            int FloorNum = Const.GetFloorFromUniqueID(
                                cRebarBeam.GrpContBeamList[0][0]);
                            
                            // Deepest girder on that floor, converted by the overall-to-dimension
                            // ratio. With the ratio of 2 above, a depth of 600 gives 1200.
                            double panelHeight =
                                ParaManager.Instance.GetMaxFloorGirderDepth(FloorNum)
                                * dOverallDrawScale
                                / dDimDrawScale;

                            // Gap between section centres, converted by the same ratio.
                            double sectionCenterGab =
                                PartialContRebarBeamDraw.SeprateDIst
                                * dOverallDrawScale
                                / dDimDrawScale;

                            double sectionPanelMaxHeight = 0;

                            // Only the first key of each group is read. Its axis id is collected
                            // for the dimension filter and its span rise for the height.
                            foreach (T_Key_List GrpKeyList in cRebarBeam.GrpContBeamList)
                            {
                                int key = GrpKeyList[0];

                                BemEle span = null;
                                DBManager.Instance.GetBemEle(key, ref span);

                                if (false == arrAxisKeyListInFormForGridDraw.Contains(span.AxisID))
                                {
                                    arrAxisKeyListInFormForGridDraw.Add(span.AxisID);
                                }

                                BemSpan span2 = null;
                                // A group whose span cannot be read still adds its axis but adds
                                // no height.
                                if (DBManager.Instance.GetBemSpan(span.BemSpanKey, ref span2))
                                {
                                    HzEntity v = span2;
                                    // Node Z values are multiplied by 1000 before being compared
                                    // with the panel heights, which are built on the same scale.
                                    double height = System.Math.Abs(v.NodeRZ - v.NodeLZ) * 1000;
                                    if (sectionPanelMaxHeight < height)
                                    {
                                        sectionPanelMaxHeight = height;
                                    }
                                }
                            }

                            // Converts the tallest rise by the same ratio as the panel height, so
                            // all terms of the top edge below are on one scale.
                            sectionPanelMaxHeight *= dOverallDrawScale / dDimDrawScale;

                            // Tracks the highest top edge in this form: base point, panel depth,
                            // four section gaps and the tallest span rise. The axis dimensions are
                            // clamped to stay below it.
                            if (dEachFormMaxHeight < formInsertY + rebarBeamInfo.BasePoint.y
                                + panelHeight + sectionCenterGab * 4 + sectionPanelMaxHeight)
                            {
                                dEachFormMaxHeight = formInsertY + rebarBeamInfo.BasePoint.y
                                + panelHeight + sectionCenterGab * 4 + sectionPanelMaxHeight;
                            }
                            
                            // Rebar를 그려낸다.
                            if (false == partialContRebarBeamDraw.DrawRebar(DA))
                            {
                                // Stops drawing at the first part whose rebar fails, and the page
                                // result becomes false.
                                bResult = false;
                                break;
                            }

                            sumStep += step;
                            SetStatusBarProgress(sumStep);
                        }

                        // Breaks out of the outer per-form loop after a failure in the inner loop.
                        if (false == bResult)
                            break;
                        
                        // Axis dimensions are drawn only in the row-by-row frame style.
                        if (DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.IsBeamRebarSectionVeiwStyleByFrame)
                        {
                            // Dim을 그린다.
                            dDimDrawScale *= ParaManager.Instance.UnitLengthFactor;
                            // Places the dimension line at the top of the section area less the
                            // axis dimension height. That height is computed at 1 / dDimDrawScale,
                            // which after the multiplication above equals the form scale.
                            formInsertY += dSectionMaxHeight - PartialContRebarBeamDrawDimDrawer.GetAxisDimHeight(1 / dDimDrawScale);

                            // Dimensions are fetched only for the current item.
                            if (RetrieveData.Instance.GetDimsLateralInPage(itemIndex, itemIndex, ref insertedDimLateralList))
                            {
                                PartialContRebarBeamDrawDimDrawer.SetInitialSetting(DA, 
                                    dOverallDrawScale, dDimDrawScale);

                                foreach (PartialContRebarBeamDrawDim drawDim in insertedDimLateralList)
                                {
                                    // Axis dimensions are drawn only for axes that actually appear
                                    // in this form, and only when an axis has more than one name
                                    // prefix.
                                    if (dEachFormMaxHeight != double.MinValue
                                        && arrAxisKeyListInFormForGridDraw.Contains(drawDim.AxisKey)
                                        && 1 < drawDim.AxisNamePrefixList.Count)
                                    {
                                        // Drawn at the smaller y of the tracked top edge and the
                                        // dimension line position.
                                        PartialContRebarBeamDrawDimDrawer.Draw(DA, drawDim,
                                            formInsertX, System.Math.Min(dEachFormMaxHeight, formInsertY),
                                            0, 0);
                                    }
                                }
                            }
                        }
                    }
                }

                // Restore steel section setting
                ParaManager.Instance.SRCCode.IsDisplaySteelSection = existFormAfterDraw;
                // Runs after the loop whether it ends normally or through the failure break, so
                // the settings saved at the start are written back on both ways out of the loop.
                ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine = hiddenLineFormAfterDraw;

                SetStatusBarProgress(95);
            }

            // True unless a rebar draw failed. The layout pass never changes it, so that pass
            // returns true.
            return bResult;
        }

        /// <summary>
        /// Fills one flag per page index from id1 through id2, in order, skipping the index equal
        /// to the manager's page count.
        /// </summary>
        private static void GetPageDisplayList(int id1, int id2, ref T_Bool_List pageDisplayList)
        {
            int CountBeam
                = PartialContRebarBeamDrawPageManager.Instance.Count;

            // The bound id2 + 1 makes the range inclusive, matching countBeams in
            // DrawPageBeamLateral.
            for (int i = id1; i < id2 + 1; ++i)
            {
                // Skips the index equal to the page count. For every other index, a page counts as
                // displayed only when it has a non-negative start part index.
                if (i != CountBeam)
                {
                    PartialContRebarBeamDrawPage page
                        = PartialContRebarBeamDrawPageManager.Instance[i];

                    // For example, a StPartInfoIndex of 0 gives true and -1 gives false.
                    bool bContainsInfo = (0 > page.StPartInfoIndex ? false : true);
                    pageDisplayList.Add(bContainsInfo);
                }
            }
        }

        /// <summary>
        /// Each setter creates the layer or style in the drawing and returns the name it used,
        /// which is stored in a static field of PartialContBeamRebarDrawManager. SetTextStyle can
        /// return a text style name with a height suffix.
        /// </summary>
        private void SetAllLayerForLateralBeamDraw(VCadDrawTool DA)
        {
            var layerStyle = ParaManager.Instance.LineLayerStyle_List[
                (int)LineLayerEnum.LAYER_CONCBEAM_SEPERATEDIMLINE];

            // Line layers come from the LineLayerStyle_List entries chosen by LineLayerEnum.
            PartialContBeamRebarDrawManager.LineLayerStyleName_SeperateLine
                = this.SetLineLayer(DA, layerStyle); 

            layerStyle = ParaManager.Instance.LineLayerStyle_List[
               (int)LineLayerEnum.LAYER_CONCBEAM_SECTIONSYMBOL];

            PartialContBeamRebarDrawManager.LineLayerStyleName_SectionSymbol
                = this.SetLineLayer(DA, layerStyle);

            layerStyle = ParaManager.Instance.LineLayerStyle_List[
               (int)LineLayerEnum.LAYER_CONT_REBAR];

            PartialContBeamRebarDrawManager.LineLayerStyleName_MainRebar
                = this.SetLineLayer(DA, layerStyle); 

            layerStyle = ParaManager.Instance.LineLayerStyle_List[
               (int)LineLayerEnum.LAYER_CONT_SIDEBAR];

            PartialContBeamRebarDrawManager.LineLayerStyleName_SideBar
                = this.SetLineLayer(DA, layerStyle);

            layerStyle = ParaManager.Instance.LineLayerStyle_List[
               (int)LineLayerEnum.LAYER_CONT_STIRRUP];

            PartialContBeamRebarDrawManager.LineLayerStyleName_Stirrup
                = this.SetLineLayer(DA, layerStyle);

            layerStyle = ParaManager.Instance.LineLayerStyle_List[
               (int)LineLayerEnum.LAYER_CONT_DIM];

            PartialContBeamRebarDrawManager.LineLayerStyleName_Dim
                = this.SetLineLayer(DA, layerStyle);

            TextStyle txtDimStyle = ParaManager.Instance.TextStyle_List[
               (int)TextStyleEnum.SectionDim];

            // SetTextStyle scales text heights by the form scale.
            PartialContBeamRebarDrawManager.TextStyleName_Dim
                = this.SetTextStyle(DA, txtDimStyle);

            TextLayerStyle txtDimLayerStyle = ParaManager.Instance.TextLayerStyle_List[
               (int)TextLayerEnum.LAYER_CONT_DIMTEXT];

            // SetDimStyle also stores TextLayerStyleName_Dim as a side effect.
            PartialContBeamRebarDrawManager.DimensionStyleName_Dim
                = this.SetDimStyle(DA, txtDimStyle, txtDimLayerStyle);

            TextLayerStyle txtDrawingTitleLayerStyle = ParaManager.Instance.TextLayerStyle_List[
               (int)TextLayerEnum.LAYER_CONT_DRAWINGTITLETEXT];

            PartialContBeamRebarDrawManager.TextLayerStyleName_Title
                = this.SetTextLayer(DA, txtDrawingTitleLayerStyle);

            TextStyle txtDrawingTitleStyle = ParaManager.Instance.TextStyle_List[
              (int)TextStyleEnum.DrawingName];

            // A second title style, one unit taller, is created with a "_GRP" suffix for group
            // titles.
            TextStyle txtDrawingTitleStyle2 = new TextStyle(txtDrawingTitleStyle.Name + "_GRP", txtDrawingTitleStyle.Font,
                txtDrawingTitleStyle.Height + 1, txtDrawingTitleStyle.Underline, txtDrawingTitleStyle.Bold, 
                txtDrawingTitleStyle.Italic, txtDrawingTitleStyle.Ratio, txtDrawingTitleStyle.Description);

            PartialContBeamRebarDrawManager.TextStyleName_Title
                = this.SetTextStyle(DA, txtDrawingTitleStyle);

            // The group title style goes through the same name check, so its name can also gain a
            // height suffix.
            PartialContBeamRebarDrawManager.TextStyleName_Title_Grp
                = this.SetTextStyle(DA, txtDrawingTitleStyle2);
        }

        /// <summary>
        /// Draws the wall list in one of two layouts, chosen by the wall grouping method. lstUnit
        /// holds UnitWall objects when grouping is by member, and lists of UnitWall otherwise.
        /// </summary>
        protected void DrawPageWall(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, string strHeading)
        {
            this._isDrawTotalProgress = true;

            //y축은 위->아래.
            double y = y0;
            //x축은 좌->우.
            double x = x0;

            // In member grouping, the constant form goes on top, followed by one row per unit. In
            // other groupings, each entry is a list of walls that gets its own table, stacked
            // downward.
            if (ParaManager.Instance.WallCode.WallGroupingMethod == RebarGroupingMethodInWall.BY_MEMBER)
            {
                // The flags cover the rows actually drawn, so a single wall with opening or
                // end-part rebar turns that part on for the whole table.
                bool hasOpenningRebar = false;
                bool hasEndPartRebar = false;
                int InCount = lstUnit.Count;

                // Cuts the row count to the walls fetched. With 5 allowed and 3 fetched, 3 rows
                // are drawn.
                rowCount = System.Math.Min(rowCount, InCount);
                for (int i = 0; i < rowCount; i++)
                {
                    if (((UnitWall)lstUnit[i]).HasOpenningRebar)
                    {
                        hasOpenningRebar = true;
                    }

                    if (((UnitWall)lstUnit[i]).HasEndPartRebar)
                    {
                        hasEndPartRebar = true;
                    }
                }
                formatter_.bDrawOpenningWall = hasOpenningRebar;
                formatter_.bDrawEndPart = hasEndPartRebar;

                SetStatusBarProgress(15);

                // Fixed ratio of the wall form's display height to its inner width. For example,
                // with width 500 and space 10 the height is 0.5236 * 480 + 20, about 271.3.
                double KRatio = 0.523560209424083770949720088479;
                double width = formatter_.GetWidthAll();
                double space = formatter_.GetHeight(1);
                double displayHeight = KRatio * (width - 2 * space) + 2 * space;

                // Entry 0 of the line layer list is made active before the form drawing is
                // inserted.
                LineLayerStyle tmpLineLayer = ParaManager.Instance.LineLayerStyle_List[/*InRebar*/0];
                DA.SetActiveLayer(tmpLineLayer.Name);

                // The main form is raised to topmost while the DWG block is inserted, and then
                // lowered again.
                if (null != DA.MyViewManager)
                {
                    DA.MyViewManager.Manager.MainForm.TopMost = true;
                }

                // Scales the constant wall form drawing so that its 26220-unit width fills the
                // table width less one space margin on each side. For example, width 500 and space
                // 10 give 480 / 26220, about 0.0183.
                double scale = (width - 2 * space) / (double)(26220);
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(Application.StartupPath);
                // The form drawing is looked up in data\DefaultData, one folder above the startup
                // folder.
                string path = dir.FullName + @"\..\data\DefaultData\";
                string wallListForm = path + "ConstantWallListDWG.dwg";
                // Inserted one space in from the table origin on both axes, at the same scale in x
                // and y.
                DA.InsertBlockFromDWG(wallListForm, x0 + space, y0 + space, scale, scale);

                SetStatusBarProgress(40);

                if (null != DA.MyViewManager)
                {
                    DA.MyViewManager.Manager.MainForm.TopMost = false;
                }

                // Rows start after the form area, displayHeight past y0.
                y += displayHeight;
                double stepSum = 40;
                double step = GetStep(50, rowCount);
                for (int i = 0; i < rowCount; ++i)
                {
                    // Each wall row returns its height, which moves y to the next row.
                    y += ((ListUnit)lstUnit[i]).Draw(DA, formatter_, x, y);

                    stepSum += step;
                    SetStatusBarProgress(stepSum);
                }
                // 레이어 추가 조정
                ListUnit.DrawRectPolyLine(DA, x0, y0, width, y - y0, ListLayerEnum.REBAR);

                // The heading follows the rows and returns its own height.
                y += formatter_.DrawWallHeading(DA, x, y);
                // 레이어 추가 조정
                ListUnit.DrawRectPolyLine(DA, x, y, width, formatter_.GetHeight(0), ListLayerEnum.REBAR);

                SetStatusBarProgress(95);
                // 레이어 추가 조정
                ListUnit.DrawText(DA, strHeading, x + width * 0.5, y + formatter_.GetHeight(0) * 0.5,
                    formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.MEMBTEXT);

                // The unit label goes at the right edge of the table, past the title band.
                this.DrawTextUnit(DA, x + width, y + formatter_.GetHeight(0) + formatter_.HeightTxtItem * 0.1);

                // Returns here so that the grouped layout below does not run.
                return;
            }

            // In the grouped layout, rowCount only sets the progress share for each group.
            rowCount = System.Math.Min(rowCount, lstUnit.Count);

            double stepSum1 = 10.0;
            // For example, 3 groups give 30 percent each, starting from the 10 percent set in
            // DrawPage.
            double step1 = GetStep(90, rowCount);
            // Reverses the caller's list in place before drawing.
            lstUnit.Reverse();
            // Each element must be a List<UnitWall>, because the foreach casts it and throws if it
            // is not.
            foreach (System.Collections.Generic.List<UnitWall> ListWalls in lstUnit)
            {
                bool hasOpenningRebar = false;
                bool hasEndPartRebar = false;
                int InCount = ListWalls.Count;
                for (int i = 0; i < InCount; i++)
                {
                    if (ListWalls[i].HasOpenningRebar)
                    {
                        hasOpenningRebar = true;
                    }

                    if (ListWalls[i].HasEndPartRebar)
                    {
                        hasEndPartRebar = true;
                    }
                }

                formatter_.bDrawOpenningWall = hasOpenningRebar;
                formatter_.bDrawEndPart = hasEndPartRebar;
                // Set only in this grouped layout.
                formatter_.bDrawNumLay = true;

                // Splits this group's share of progress over its walls plus one final step.
                double step = GetStep(step1, InCount + 1);
                // For example, a 30 percent share over 4 walls gives 6 per wall plus 6 after the
                // group, 30 in total.
                for (int i = 0; i < InCount; ++i)
                {
                    y += ListWalls[i].Draw(DA, formatter_, x, y);

                    stepSum1 += step;
                    SetStatusBarProgress(stepSum1);
                }

                // Table width comes from the formatter, so every group frame has the same width.
                double width = formatter_.GetWidthAll();
                // 레이어 추가 조정
                ListUnit.DrawRectPolyLine(DA, x0, y0, width, y - y0, ListLayerEnum.REBAR);

                // Each group gets its own heading after its rows.
                y += formatter_.DrawWallHeading(DA, x, y);

                // The table is titled with the first wall's name in place of strHeading, which
                // this layout does not draw.
                string strWallName = ListWalls[0].Name;

                // Returns the name's width at index 0 and height at index 1, measured with
                // TextStyleNameDraw although the name is drawn with TextStyleNameMemb. Both values
                // place and underline the name.
                double[] HWidth = DA.GetTextWidthHeight(strWallName, formatter_.TextStyleNameDraw);
                // 레이어 추가 조정
                ListUnit.DrawText(DA, strWallName, x + (HWidth[0] / 2) + (HWidth[1] / 10), y + HWidth[1],
                    formatter_.TextStyleNameMemb, formatter_.HeightTxtMemb, ListLayerEnum.REBARTEXT);

                // 밑줄추가
                double _py = y + (HWidth[1] * 0.48);
                // The underline starts at x and spans the name width plus one text height.
                ListUnit.DrawLine(DA, x, _py, x + HWidth[0] + HWidth[1], _py, ListLayerEnum.REBAR);
                // Unit label at the group's right edge, one tenth of the item text height past the
                // heading.
                this.DrawTextUnit(DA, x + width, y + formatter_.HeightTxtItem * 0.1);

                // The next wall table starts two heading heights below this one.
                y0 = y + formatter_.GetHeight(0) * 2;
                // y and y0 move together, so the next group's frame is measured from its own
                // start.
                y = y0;
                stepSum1 += step;
                SetStatusBarProgress(stepSum1);
            }
        }
        
        /// <summary>
        /// Draws the footing list as one table: a constant form drawing, one row per footing, then
        /// the heading, title band and unit label. It follows the member-grouped wall layout except
        /// for the form ratio and file.
        /// </summary>
        protected void DrawPageFooting(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, string strHeading)
        {
            this._isDrawTotalProgress = true;
            
            //y축은 위->아래.
            double y = y0;
            //x축은 좌->우.
            double x = x0;

            // Draws no more rows than footings fetched.
            rowCount = System.Math.Min(rowCount, lstUnit.Count);
            // 레이어 추가 조정
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);
            // Fixed ratio of the footing form's display height to the table width. Unlike the wall
            // case there is no margin term, so width 410 gives a height of 200.
            double KRatio = 0.487804878048780487804878048781;
            double width = formatter_.GetWidthAll();
            // Margin for the form insert and its scale. Unlike the wall layout, it does not enter
            // displayHeight.
            double space = formatter_.GetHeight(1);
            double displayHeight = KRatio * width;
            // Rows start after the form area.
            y += displayHeight;
            
            // Scales the constant footing form drawing so that its 28000-unit width fits inside
            // the margins. For example, width 300 and space 10 give 280 / 28000 = 0.01.
            double scale = (width - 2 * space) / (double)(28000);
            // Same layer choice as the wall form.
            LineLayerStyle tmpLineLayer = ParaManager.Instance.LineLayerStyle_List[/*InRebar*/0];
            DA.SetActiveLayer(tmpLineLayer.Name);

            // The main form is raised while the block is inserted and lowered right after, as in
            // DrawPageWall.
            if (null != DA.MyViewManager)
            {
                DA.MyViewManager.Manager.MainForm.TopMost = true;
            }

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(Application.StartupPath);
            string path = dir.FullName + @"\..\data\DefaultData\";
            string footingListForm = path + "ConstantFootingListDWG.dwg";
            // Inserted one margin in from the origin, at scale (width - 2 * space) / 28000.
            DA.InsertBlockFromDWG(footingListForm, x0 + space, y0 + space, scale, scale);
            
            SetStatusBarProgress(40);

            if (null != DA.MyViewManager)
            {
                DA.MyViewManager.Manager.MainForm.TopMost = false;
            }

            double stepSum = 40;
            // Spreads 50 percent over the rows, from 40 to 90.
            double step = GetStep(50, rowCount);
            for(int i=0; i<rowCount; ++i)
            {
                // Each footing row returns its height, which moves y to the next row.
                y += ((ListUnit)lstUnit[i]).Draw(DA, formatter_, x, y);
                
                stepSum += step;
                SetStatusBarProgress(stepSum);
            }
            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x0, y0, width, y - y0, ListLayerEnum.REBAR);

            // Heading after the rows, and its returned height moves y to the title band.
            y += formatter_.DrawFootingHeading(DA, x, y);
            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x, y, width, formatter_.GetHeight(0), ListLayerEnum.REBAR);

            SetStatusBarProgress(95);
            // 레이어 추가 조정
            ListUnit.DrawText(DA, strHeading, x + width * 0.5, y + formatter_.GetHeight(0) * 0.5,
                formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.REBARTEXT);

            // Unit label at the right edge of the table, past the title band.
            this.DrawTextUnit(DA, x + width, y + formatter_.GetHeight(0) + formatter_.HeightTxtItem*0.1);
        }

        /// <summary>
        /// Draws one slab table: rows, an outer frame, heading, title band and unit label. Unlike
        /// the other table routines, it reports no progress and leaves _isDrawTotalProgress as it
        /// is.
        /// </summary>
        protected void DrawPageSlabList(VCadDrawTool DA, int rowCount, int colCount,
            double x0, double y0, ArrayList lstUnit, string strHeading)
        {
            double y = y0;
            double x = x0;
            // 레이어 추가 조정
            ListUnit.AddLineLayer(DA, ListLayerEnum.REBAR);
            
            // Table width from the formatter, used for the frame and to centre the heading text.
            double width = formatter_.GetWidthAll();

            // Stops at whichever is shorter, rowCount or the list.
            for (int i = 0; i < rowCount && i < lstUnit.Count; ++i)
            {
                // Each slab row returns its height.
                y += ((ListUnit)lstUnit[i]).Draw(DA, formatter_, x, y);
            }
            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x0, y0, width, y - y0, ListLayerEnum.REBAR);

            // Heading after the rows, followed by the title band.
            y += formatter_.DrawSlabListHeading(DA, x, y);
            // 레이어 추가 조정
            ListUnit.DrawRectPolyLine(DA, x, y, width, formatter_.GetHeight(0), ListLayerEnum.REBAR);

            // 레이어 추가 조정
            ListUnit.DrawText(DA, strHeading, x + width * 0.5, y + formatter_.GetHeight(0) * 0.5,
                formatter_.TextStyleNameDraw, formatter_.HeightTxtDraw, ListLayerEnum.REBARTEXT);

            // Unit label at the right edge, past the title band.
            this.DrawTextUnit(DA, x + width, y + formatter_.GetHeight(0) + formatter_.HeightTxtItem * 0.1);
        }
        #endregion

        #region Bem Section
        /// <summary>
        /// Level indices are 0-based. Returns false, leaving the outputs unchanged, when the level
        /// has no entry.
        /// </summary>
        protected bool FindFloorsInLevel(
            int iLevel, T_Int_List lstLevel, ref int iFlrStart, ref int iFlrEnd)
        {
            // iLevel은 0-based
            if (iLevel >= lstLevel.Count)
            {
                // The callers start both outputs at 0, so a row with no level entry keeps 0 and 0.
                return false;
            }

            // The start floor of this row is its level entry.
            iFlrStart = lstLevel[iLevel];
            
            // 최상층까지 && 층이 1개 이상
            if (0 == iLevel && 1 == lstLevel.Count
                && 1 < DBManager.Instance.GetFloorCount())
            {
                // 다 출력하지 않고, 필로티 제외
                T_Key_List lstFlrs = new T_Key_List();
                // Floor keys are read in stored order, and the end floor is taken from the last
                // key or the one before it.
                DBManager.Instance.GetFloorAllKeys(ref lstFlrs);

                // When formatter_.IsGirder() is true the last key is used, and otherwise the
                // second-to-last. With keys 1 to 5 that gives 5 or 4.
                if (formatter_.IsGirder())
                {
                    iFlrEnd = lstFlrs[lstFlrs.Count - 1];
                }
                else
                {
                    iFlrEnd = lstFlrs[lstFlrs.Count - 2];
                }
            }
            // 최상층인 경우
            else if (iLevel == lstLevel.Count - 1)
            {
                    // The last row covers only its own start floor.
                    iFlrEnd = iFlrStart;
            }
            // 중간층인 경우
            else
            {
                // A middle row runs up to the floor before the next row's start. With levels [1,
                // 4, 7], row 0 covers floors 1 to 3 and row 1 covers 4 to 6.
                iFlrEnd = lstLevel[iLevel + 1] - 1;
            }
            
            // The end floor is never allowed to fall below the start floor.
            iFlrEnd = (iFlrEnd < iFlrStart) ? iFlrStart : iFlrEnd;
            
            // The callers ignore the result and use the outputs directly.
            return true;
        }
        
        /// <summary>
        /// Returns the height a table row needs. That is the larger of the heading default and the
        /// largest section height plus margins and dimension space, rounded up. Units rowIdx
        /// through rowIdx + colCount - 1 are checked, stopping at the end of the list.
        /// </summary>
        protected double GetMaxSectRowHeight(VCadDrawTool DA, int rowIdx, int colCount, 
            ArrayList lstUnit, bool isColumn)
        {
            // Combined formatter scale applied to section sizes. For 0.01 and 0.5, a section 600
            // deep becomes 3.
            double dSecScale = formatter_.Scale * formatter_.SecScale;
            // Dimension sizes are converted with the inverted drawing scale.
            double dZoomScale = 1.0 / DA.GetDrawingScales();

            double dDimSize = 0.0;

            // Dimension space is added only when dimensions are shown for the unit type, which is
            // decided by the first unit. It covers the bottom dimension and, with the top
            // dimension, the text and offset as well.
            if (null != lstUnit && 0 != lstUnit.Count)
            {
                bool dim_visible = false;
                // Only the first unit decides. A beam list uses BeamDimVisible, and any other list
                // uses ColumnDimVisible.
                if (lstUnit[0] is UnitBeam)
                {
                    dim_visible = ParaManager.Instance.BeamListStyle.BeamDimVisible;
                }
                else
                {
                    dim_visible = ParaManager.Instance.ColumnListStyle.ColumnDimVisible;
                }

                if (dim_visible)
                {
                    double _L3A_converted = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dZoomScale;
                    if (ParaManager.Instance.ListDimStyle.Bottom)
                    {
                        dDimSize += _L3A_converted;
                    }

                    if (ParaManager.Instance.ListDimStyle.Up)
                    {
                        TextStyle textStyle = ParaManager.Instance.TextStyle_List[(int)TextStyleEnum.SectionDim];
                        double text_size = textStyle.Height * dZoomScale;
                        double _L1A_converted = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dZoomScale;
                        dDimSize += _L3A_converted + _L1A_converted + text_size;
                    }
                }
            }

            // Columns default to the column heading height, and every other case to the girder
            // heading height.
            double defaultMaxheight = formatter_.GetHeight(isColumn ?
                (int)FormatterIndexHeight._COLHEADING : (int)FormatterIndexHeight._GIRHEADING);

            // A null or empty list returns the default without rounding.
            if (null == lstUnit || 0 == lstUnit.Count)
            {
                return defaultMaxheight;
            }

            for (int i = 0; i < colCount; ++i)
            {
                int idxElem = rowIdx+i;
                // Stops at the end of the list, so a partial last row uses only the units it has.
                if (idxElem < 0 || idxElem >= lstUnit.Count)
                {
                    break;
                }
                
                int iElemID = ((ListUnit)lstUnit[idxElem]).ElemID;
                BarSection secBar = null;
                double degree = 0.0;
                
                bool bPrintToLeft = true;
                // The section and its angle are read according to the unit type. A unit whose
                // record cannot be read is skipped.
                if (lstUnit[idxElem] is UnitBeam)
                {
                    BemSpan span = null;
                    if (!DBManager.Instance.GetBemSpan(iElemID, ref span))
                    {
                        continue;
                    }
                    DBManager.Instance.GetBarSection(span.SecID, ref secBar);
                    degree = span.Angle;
                    // Beams pass false to GetSectioinSize, and columns and braces pass true.
                    bPrintToLeft = false;
                }
                else if (lstUnit[idxElem] is UnitCol)
                {
                    // A column unit can hold either a column or a brace, and IsColumn decides
                    // which record is read.
                    if (DBManager.Instance.IsColumn(iElemID))
                    {
                        Column col = null;
                        if (!DBManager.Instance.GetColumn(iElemID, ref col))
                        {
                            continue;
                        }
                        DBManager.Instance.GetBarSection(col.SecID, ref secBar);
                        degree = col.Angle;
                    }
                    else
                    {
                        Brace brace = null;
                        if (!DBManager.Instance.GetBrace(iElemID, ref brace))
                        {
                            continue;
                        }
                        DBManager.Instance.GetBarSection(brace.SecID, ref secBar);
                        degree = brace.Angle;
                    }
                }
                else if (lstUnit[idxElem] is UnitBrace)
                {
                    Brace brace = null;
                    if (!DBManager.Instance.GetBrace(iElemID, ref brace))
                    {
                        continue;
                    }
                    DBManager.Instance.GetBarSection(brace.SecID, ref secBar);
                    degree = brace.Angle;
                }

                // A unit with no section leaves the height unchanged.
                if (null != secBar)
                {
                    double h = 0;
                    double w = 0;

                    DrawConcSection.Instance.GetSectioinSize(
                        secBar, degree, bPrintToLeft, ref h, ref w);
                    // For example, with HF 10, a scaled height of 12 and a dimension space of 15,
                    // the row needs 47. Against a default of 40, 47 wins and is rounded up to 50.
                    double realHeight = h * dSecScale;

                    // Section height plus two margins plus the dimension space. The heading
                    // default height is the minimum.
                    double _H3A_converted = formatter_.HF * 2.0 + realHeight + dDimSize;

                    if (defaultMaxheight < _H3A_converted)
                    {
                        defaultMaxheight = _H3A_converted;
                    }
                }
            }

            // Rounds the height up to a multiple of ten length units. With a factor of 1 the step
            // is 10, so 123.4 becomes 130.
            double unitLengthFactor = ParaManager.Instance.UnitLengthFactor * 10;
            return (Math.Ceiling(defaultMaxheight / unitLengthFactor) * unitLengthFactor);
        }

        /// <summary>
        /// Returns one width per column. Each is the larger of the column heading width and the
        /// widest section plus one margin and dimension space, over every row, rounded up. A null
        /// or empty list returns the unrounded default for each column.
        /// </summary>
        protected double[] GetMaxSectColWidth(VCadDrawTool DA, int rowCount, int colCount, ArrayList lstUnit)
        {
            double dSecScale = formatter_.Scale * formatter_.SecScale;
            double dZoomScale = 1.0 / DA.GetDrawingScales();

            double dDimSize = 0.0;

            // Widths use the Right and Left dimension flags in the same way the row height uses
            // Bottom and Up.
            if (null != lstUnit && 0 != lstUnit.Count)
            {
                bool dim_visible = false;
                if (lstUnit[0] is UnitBeam)
                {
                    dim_visible = ParaManager.Instance.BeamListStyle.BeamDimVisible;
                }
                else
                {
                    dim_visible = ParaManager.Instance.ColumnListStyle.ColumnDimVisible;
                }

                if (dim_visible)
                {
                    double _L3A_converted = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dZoomScale;
                    if (ParaManager.Instance.ListDimStyle.Right)
                    {
                        dDimSize += _L3A_converted;
                    }

                    if (ParaManager.Instance.ListDimStyle.Left)
                    {
                        TextStyle textStyle = ParaManager.Instance.TextStyle_List[(int)TextStyleEnum.SectionDim];
                        double text_size = textStyle.Height * dZoomScale;
                        double _L1A_converted = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dZoomScale;
                        dDimSize += _L3A_converted + _L1A_converted + text_size;
                    }
                }
            }

            double defaultMaxWidth = formatter_.GetWidth((int)FormatterIndexWidth._COLHEADING);
            // Every column starts at the heading default, so a column with no measurable unit
            // keeps it.
            double[] maxWidths = new double[colCount];
            for (int i = 0; i < colCount; ++i)
            {
                maxWidths[i] = defaultMaxWidth;
            }

            if (null == lstUnit || 0 == lstUnit.Count)
            {
                return maxWidths;
            }

            for (int j = 0; j < colCount; ++j)
            {
                defaultMaxWidth = maxWidths[j];

                for (int i = 0; i < rowCount; ++i)
                {
                    int rowOffset = i * colCount;
                    // Units are stored row-major, so column j of row i is at i * colCount + j.
                    int idxElem = rowOffset + j;

                    if (idxElem < 0 || idxElem >= lstUnit.Count)
                    {
                        // Ends this column's scan at the end of the list. With 7 units at 3 per
                        // row, columns 1 and 2 stop after row 1.
                        break;
                    }

                    int iElemID = ((ListUnit)lstUnit[idxElem]).ElemID;
                    BarSection secBar = null;
                    double degree = 0.0;
                    bool bIsColmn = true;
                    if (lstUnit[idxElem] is UnitBeam)
                    {
                        BemSpan span = null;
                        if (!DBManager.Instance.GetBemSpan(iElemID, ref span))
                        {
                            continue;
                        }
                        DBManager.Instance.GetBarSection(span.SecID, ref secBar);
                        degree = span.Angle;
                        bIsColmn = false;
                    }
                    else if (lstUnit[idxElem] is UnitCol)
                    {
                        if (DBManager.Instance.IsColumn(iElemID))
                        {
                            Column col = null;
                            if (!DBManager.Instance.GetColumn(iElemID, ref col))
                            {
                                continue;
                            }
                            DBManager.Instance.GetBarSection(col.SecID, ref secBar);
                            degree = col.Angle;
                        }
                        else
                        {
                            Brace brace = null;
                            if (!DBManager.Instance.GetBrace(iElemID, ref brace))
                            {
                                continue;
                            }
                            DBManager.Instance.GetBarSection(brace.SecID, ref secBar);
                            degree = brace.Angle;
                        }
                    }
                    else if (lstUnit[idxElem] is UnitBrace)
                    {
                        Brace brace = null;
                        if (!DBManager.Instance.GetBrace(iElemID, ref brace))
                        {
                            continue;
                        }
                        DBManager.Instance.GetBarSection(brace.SecID, ref secBar);
                        degree = brace.Angle;
                    }

                    if (null != secBar)
                    {
                        double w = 0.0;
                        double h = 0.0;

                        // The width and height are passed here in the reverse order from
                        // GetMaxSectRowHeight, so the value read back as h is used as the width.
                        DrawConcSection.Instance.GetSectioinSize(
                            secBar, degree, bIsColmn, ref w, ref h);
                        double realWidth = h * dSecScale;

                        DBMS.AppDB.DataClass.Rebar.ColumnRebar columnRebar = null;
                        // The rebar lookup uses the unit's element id for every unit type, beams
                        // and braces included. A failed lookup leaves the width as measured.
                        if (DBManager.Instance.GetColumnRebar(iElemID, ref columnRebar) == true)
                        {
                            var SecBar = columnRebar.SecBar as ColSecRebarRec;
                            if (SecBar != null)
                            {
                                // Widens the column slot for sections with many middle bars: three
                                // times when both B and H have more than two bars, two times when
                                // only one of them does.
                                if (SecBar.MiddleBar_B.Num > 2 && SecBar.MiddleBar_H.Num > 2)
                                    realWidth *= 3;
                                else if (SecBar.MiddleBar_B.Num > 2 || SecBar.MiddleBar_H.Num > 2)
                                    realWidth *= 2;
                            }
                        }

                        // Only one HF margin is added here, where the row height adds two. For
                        // example, HF 10, a width of 12 doubled to 24 and a dimension space of 15
                        // give 49, which is rounded up to 50.
                        double _H2_converted = formatter_.HF + realWidth + dDimSize;

                        if (defaultMaxWidth < _H2_converted)
                        {
                            defaultMaxWidth = _H2_converted;
                        }
                    }
                }

                // Rounds each column width up the same way the row height is rounded, to a
                // multiple of ten times the unit length factor.
                double unitLengthFactor = ParaManager.Instance.UnitLengthFactor * 10;
                maxWidths[j] = (Math.Ceiling(defaultMaxWidth / unitLengthFactor) * unitLengthFactor);
            }

            return maxWidths;
        }
        #endregion
        #region Draw Section
        /// <summary>
        /// Forwards to DrawConcSection.Instance with the same arguments and returns its result.
        /// </summary>
        public bool DrawBemSpanSection(VCadDrawTool DA, int iBemSpanKey, int iPos,
            double xCenter, double yTop, double dScale)
        {
            return DrawConcSection.Instance.DrawBemSpanSec(
                DA, iBemSpanKey, iPos, xCenter, yTop, dScale);
        }

        /// <summary>
        /// Forwards a column section draw to DrawConcSection.Instance in the same way.
        /// </summary>
        public bool DrawColSection(VCadDrawTool DA, int iKey, ColSectPart iPos,
            double xCenter, double yTop, double dSecScale)
        {
            return DrawConcSection.Instance.DrawColSection(
                DA, iKey, iPos, xCenter, yTop, dSecScale);
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Draws the unit label: the text from TC._K("RL_UNIT"), a colon, and mm, cm or m according
        /// to the drawing length unit.
        /// </summary>
        private void DrawTextUnit(VCadDrawTool DA, double x0, double y0)
        {
            string strUnit = string.Format("{0}: ", TC._K("RL_UNIT"));
            if (UnitLengthEnum.MM == ParaManager.Instance.PreferenceDrawing.UnitLength)
            {
                strUnit += "mm";
            }
            else if (UnitLengthEnum.CM == ParaManager.Instance.PreferenceDrawing.UnitLength)
            {
                strUnit += "cm";
            }
            else if (UnitLengthEnum.M == ParaManager.Instance.PreferenceDrawing.UnitLength)
            {
                strUnit += "m";
            }

            // The unit label is right-aligned at the given corner. An unknown unit leaves only the
            // prefix.
            ListUnit.DrawText(DA, strUnit, x0, y0,
                formatter_.TextStyleNameNote, formatter_.HeightTxtItem, (short)DrawTextAlign.BOTTOM_RIGHT,
                ListLayerEnum.REBARTEXT);
        }

        /// <summary>
        /// Overload with no page list, so in column-first layout every form is drawn.
        /// </summary>
        private RectProperty InsertDWGForms(VCadDrawTool DA,
            MathLib.Point3D insertPnt, int rowNum, int colNum, int totalCount)
        {
            return this.InsertDWGForms(DA, insertPnt, rowNum, colNum, totalCount, null);
        }

        /// <summary>
        /// Prepares the form layers and picks the drawing data. It then inserts the DWG form as a
        /// block, fills its title and revision attributes and measures it. Finally it places
        /// totalCount forms on a rowNum by colNum grid from insertPnt, each in its own saved XProp
        /// group.
        /// </summary>
        private RectProperty InsertDWGForms(VCadDrawTool DA,
            MathLib.Point3D insertPnt, int rowNum, int colNum, int totalCount, T_Bool_List pageDisplayList)
        {
            // Set back after the forms are placed. The early return below exits before that point.
            string prevLayer = DA.GetActiveLayer();

            #region Layer Setting
            string sLineLayerStyleName_FormLine;
            string sTextLayerStyle_FormText;
            string sTextLayerStyle_ProjectText;
            SetAllFormLayers(DA, out sLineLayerStyleName_FormLine, out sTextLayerStyle_FormText,
                out sTextLayerStyle_ProjectText);
            // Form blocks and outlines go on the form line layer.
            DA.SetActiveLayer(sLineLayerStyleName_FormLine);
            #endregion

            // Seed name for the per-form groups. GetUniqueXPropName turns it into a new name for
            // each form.
            string xpropGroupName = ParaManager.Instance.FormEditStyleInCad.NextXPropGroupName;
            // Replaces any drawing data that DrawPage set earlier.
            this._data = this.GetNewDrawingData(DA);

            #region Insert Dwg Drawing
            string drawingFile = GetExistDrawingFile(_data.DrawingFile);
            DA.MyViewManager.Manager.MainForm.TopMost = true;
            // The progress bar is disabled during the insert and enabled again right after.
            DA.SetEnableProgressBar(false);

            this._formBlockName = DA.InsertDWGForms(drawingFile,
                _data.DrawingSize, _data.DrawingScale, _data.LineTypeScale);

            DA.SetEnableProgressBar(true);
            DA.MyViewManager.Manager.MainForm.TopMost = false;
            // Starting size from the paper name and scale. It is kept if the block cannot be
            // found.
            this._formSize = VCadDrawTool.GetPaperSize(_data.DrawingSize, _data.DrawingScale);
            #endregion

            // An empty block name means the form was not inserted. The paper size is returned, and
            // no attributes are filled and no forms laid out.
            if (0 == this._formBlockName.Length)
            {
                return this._formSize;
            }

            #region TextStyleFormSetting
            double fGirderFormProjectY = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_GIRDERFORM_PROJECTNAME].Height;
            double fFormColumnProjectY = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMCOLUMN_PROJECTNAME].Height;
            double fFormColumRevX = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMCOLUM_REVISIONNO].Height;
            double fFormTitleY = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMTITLE_PROJECTNAME].Height;
            double fFormTitleX = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMTITLE_DRAWINGNO].Height;
            double dGirderFormRev = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_GIRDERFORM_REVISIONNO].Height;
            double dFormTitleDrawNameY = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMTITLE_DRAWINGNAME].Height;
            double dFormTitleScale = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMTITLE_SCALE].Height;
            double dFormTitleComment = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMTITLE_COMMENT].Height;
            double dFormTitleDate = ParaManager.Instance.TextStyle_Form[(int)
                TextStyleEnumForm.STYLE_FORMTITLE_DATE].Height;
            #endregion

            #region Resign Attibute Value
            // Looks up the inserted block by name. If it is missing, the paper size stands and no
            // attributes are filled.
            VDrawI5.vdBlock formBlock = DA.GetBlockByName(this._formBlockName);

            if (null != formBlock)
            {
                VDrawI5.vdFigure figure = formBlock.Start;

                RevHistory rtvRevHistory = new RevHistory();
                // For example, three entries holding only Design, nothing, and only Check give
                // Design from the first, Check from the third and a revision count of 2.
                int revHistoryListCount = 0;
                // Each field takes its value from the last revision entry in which it is
                // non-empty. The revision number counts the entries that have at least one
                // non-empty field.
                foreach (RevHistory revHistory in _data.RevHistoryList)
                {
                    int iUseRev = 0;
                    if (0 < revHistory.Design.Length)
                    {
                        rtvRevHistory.Design = revHistory.Design;
                        iUseRev = 1;
                    }
                    if (0 < revHistory.Drawn.Length)
                    {
                        rtvRevHistory.Drawn = revHistory.Drawn;
                        iUseRev = 1;
                    }
                    if (0 < revHistory.Check.Length)
                    {
                        rtvRevHistory.Check = revHistory.Check;
                        iUseRev = 1;
                    }
                    if (0 < revHistory.Comment.Length)
                    {
                        rtvRevHistory.Comment = revHistory.Comment;
                        iUseRev = 1;
                    }
                    if (0 < revHistory.Date.Length)
                    {
                        rtvRevHistory.Date = revHistory.Date;
                        iUseRev = 1;
                    }
                    revHistoryListCount += iUseRev;
                }

                // Walks the block's figures with Start and Next until Next returns null.
                while (null != figure)
                {
                    if (figure.Type.Equals("VDATTRIB"))
                    {
                        VDrawI5.vdAttrib attr = figure as VDrawI5.vdAttrib;
                        // Every attribute moves to the project text layer, including tags with no
                        // case below.
                        attr.LayerName = sTextLayerStyle_ProjectText;
                        // Tags without a case keep their template prompt, value and height.
                        switch (attr.TagString)
                        {
                            #region Comment - 기둥 및 거더 따로
                            case "DS_DGNER":
                                {
                                    attr.PromptString = TC._K("_CHARGE");
                                    attr.ValueString = rtvRevHistory.Design;
                                    // The template attribute height is multiplied by 1000 times
                                    // the configured form text height.
                                    attr.Height *= 1000.0 * fGirderFormProjectY;
                                } break;
                            case "DS_DRAWN":
                                {
                                    attr.PromptString = TC._K("_DRAWN");
                                    attr.ValueString = rtvRevHistory.Drawn;
                                    attr.Height *= 1000.0 * fGirderFormProjectY;
                                } break;
                            case "DS_CHECK":
                                {
                                    attr.PromptString = TC._K("_CHECK");
                                    attr.ValueString = rtvRevHistory.Check;
                                    attr.Height *= 1000.0 * fGirderFormProjectY;
                                } break;
                            case "DS_DATE":
                                {
                                    attr.PromptString = TC._K("_DATE");
                                    attr.ValueString = rtvRevHistory.Date;
                                    attr.Height *= 1000.0 * dFormTitleDate;
                                } break;
                            case "DS_REMARK":
                                {
                                    attr.PromptString = TC._K("COMMENT");
                                    attr.ValueString = rtvRevHistory.Comment;
                                    attr.Height *= 1000.0 * dFormTitleComment;
                                } break;
                            #endregion

                            #region Title - 기둥 및 거더 같이
                            case "DS_PNAME":
                                {
                                    attr.PromptString = TC._K("CONSTNAME");
                                    attr.ValueString = _data.ProjName.String1;
                                    attr.Height *= 1000.0 * fFormTitleY;
                                } break;
                            case "DS_DNAME":
                                {
                                    attr.PromptString = TC._K("DRAWING_NAME");
                                    attr.ValueString = _data.DrawingName.String1;
                                    attr.Height *= 1000.0 * dFormTitleDrawNameY;
                                } break;
                            case "DS_SCALE":
                                {
                                    attr.PromptString = TC._K("_SCALE");
                                    attr.ValueString = _data.Scale.String1;
                                    // The scale attribute uses the girder form revision height,
                                    // and DS_REVNO below uses the drawing number height.
                                    attr.Height *= 1000.0 * dGirderFormRev;
                                } break;
                            case "DS_DNO":
                                {
                                    attr.PromptString = TC._K("NO.");
                                    attr.ValueString = _data.DrawingNo.String1;
                                    attr.Height *= 1000.0 * fFormTitleX;
                                } break;
                            case "DS_REVNO":
                                {
                                    attr.PromptString = TC._K("REVISION_NO");
                                    // The revision number is the count worked out in the loop
                                    // above, not a field of any entry.
                                    attr.ValueString = revHistoryListCount.ToString();
                                    attr.Height *= 1000.0 * fFormTitleX;
                                } break;
                            #endregion

                            default:
                                break;
                        }
                    }
                    figure = formBlock.Next;
                }

                #region Calcurate Form Size
                // The form size is recalculated from the block's bounding box, given as min x, min
                // y, max x, max y. The height is therefore [3]-[1] and the width [2]-[0], both
                // scaled by the drawing scale.
                double[] boundingbox = (double[])formBlock.GetBoundingBox();
                this._formSize = new RectProperty((boundingbox[3] - boundingbox[1])
                    * _data.DrawingScale, (boundingbox[2] - boundingbox[0]) * _data.DrawingScale);
                #endregion
            }
            #endregion

            // Copy of the start point. Every form position is computed from insertPnt itself with
            // Offset.
            MathLib.Point3D _insertPt = insertPnt.Clone();
            #region Insert In Style
            // Gaps between forms are scaled by the form scale from RetrieveData.
            double dScaleFrom = RetrieveData.Instance.Scale_Form;
            double _dDistanceBetweenCols = ParaManager.Instance.BeamListStyle.DistanceBetweenCols
                * dScaleFrom;
            double _dDistanceBetweenRows = ParaManager.Instance.BeamListStyle.DistanceBetweenRows
                * dScaleFrom;
            #region Row First
            int iTempTot = 0;
            // Row-first branch: i walks the columns and j the rows within each column, so forms
            // fill down a column before the next one starts. For example, 2 columns, 3 rows and a
            // totalCount of 4 place (0,0), (0,1), (0,2) and (1,0).
            if (false == ParaManager.Instance.BeamCode.IsBeamRebarSectionVeiwStyleByFrame)
            {
                for (int i = 0; i < colNum; i++)
                {
                    // iTempTot counts the forms placed so far. Both loops stop once totalCount
                    // forms have been placed.
                    if (iTempTot > totalCount)
                    {
                        break;
                    }

                    for (int j = 0; j < rowNum; ++j)
                    {
                        iTempTot++;
                        if (iTempTot > totalCount)
                        {
                            break;
                        }

                        // Each form gets a new unique name, saved in the form edit style before
                        // its group opens.
                        DA.GetUniqueXPropName(ref xpropGroupName);
                        ParaManager.Instance.FormEditStyleInCad.SaveData(xpropGroupName);
                        DA.BeginXProp_MembKind(xpropGroupName);

                        // Column i moves x by the form width plus the column gap, and row j moves
                        // y by the form height plus the row gap.
                        _insertPt = insertPnt.Offset(i * (_formSize.Width + _dDistanceBetweenCols),
                            j * (_formSize.Height + _dDistanceBetweenRows),
                            0.0);

                        // A full draw inserts the form block, unless the drawing boundary is
                        // hidden. A layout pass draws only a diagonal line that marks the form's
                        // extent.
                        if (this._isDrawTotalProgress)
                        {
                            if (false == ParaManager.Instance.BeamListStyle.HideDrawingBoundary)
                            {
                                DA.InsertBlock(_insertPt.x, _insertPt.y, 0,
                                    this._formBlockName, this._data.DrawingScale, this._data.DrawingScale, 0);
                            }
                        }
                        else
                        {
                            DA.DrawLine(_insertPt.x, _insertPt.y,
                                _insertPt.x + _formSize.Width, _insertPt.y + _formSize.Height);
                        }
                        DA.EndXProp_MembKind(xpropGroupName);
                    }
                }
            }
            #endregion

            #region Col First
            else
            {
                // Column-first branch: i walks the rows and j the columns, filling each row before
                // the next, in the same order DrawPageBeamLateral uses in frame style.
                for (int i = 0; i < rowNum; i++)
                {
                    if (iTempTot > totalCount)
                    {
                        break;
                    }

                    for (int j = 0; j < colNum; ++j)
                    {
                        iTempTot++;
                        // A skipped page still uses up its grid slot, so the forms after it keep
                        // their positions.
                        if (iTempTot > totalCount)
                        {
                            break;
                        }

                        // In column-first layout, a form is skipped when its page has no part
                        // info. A null list means every form is drawn.
                        if (null == pageDisplayList || pageDisplayList[iTempTot - 1])
                        {
                            DA.GetUniqueXPropName(ref xpropGroupName);
                            ParaManager.Instance.FormEditStyleInCad.SaveData(xpropGroupName);
                            DA.BeginXProp_MembKind(xpropGroupName);

                            _insertPt = insertPnt.Offset(j * (_formSize.Width + _dDistanceBetweenCols),
                                i * (_formSize.Height + _dDistanceBetweenRows),
                                0.0);

                            if (this._isDrawTotalProgress)
                            {
                                if (false == ParaManager.Instance.BeamListStyle.HideDrawingBoundary)
                                {
                                    DA.InsertBlock(_insertPt.x, _insertPt.y, 0,
                                        this._formBlockName, this._data.DrawingScale, this._data.DrawingScale, 0);
                                }
                            }
                            else
                            {
                                DA.DrawLine(_insertPt.x, _insertPt.y,
                                    _insertPt.x + _formSize.Width, _insertPt.y + _formSize.Height);
                            }

                            DA.EndXProp_MembKind(xpropGroupName);
                        }
                    }
                }
            }
            #endregion
            #endregion

            DA.SetActiveLayer(prevLayer);

            // Returns the bounding-box size when the block was found, and the paper size
            // otherwise.
            return this._formSize;
        }

        /// <summary>
        /// Overload for the non-lateral case.
        /// </summary>
        private DBMS.AppDB.DataClass.Drawing.NewDrawingData GetNewDrawingData(VCadDrawTool DA)
        {
            return GetNewDrawingData(DA, false/*isLateralList*/);
        }

        private DBMS.AppDB.DataClass.Drawing.NewDrawingData GetNewDrawingData(VCadDrawTool DA, bool isLateralList)
        {
            NewDrawingData data = null;
            // Preview and lateral lists use a copy of the edited form data, with its scale
            // multiplied by the unit factor. If the file is missing, the viewer is asked to locate
            // it, and the shared data is then read again without copying.
            if (OutCADOption.MIDASCAD == ParaManager.Instance.OutputOption.CADOption
                || isLateralList)
            {
                // The clone keeps the multiplication by the unit factor out of the shared
                // settings.
                data = ParaManager.Instance.FormEditStyleInCad.NewDrawingData.Clone();
                data.DrawingScale *= ParaManager.Instance.UnitLengthFactor;

                if (0 == data.DrawingFile.Length
                    || false == System.IO.File.Exists(data.DrawingFile))
                {
                    NORBEVIA.UIProcess.Base.AbstractDrawingView viewer = DA.MyViewManager.SelectedView as NORBEVIA.UIProcess.Base.AbstractDrawingView;
                    // Asks the selected view to locate the form file.
                    viewer.FindDwgFormFile();

                    // The shared data is used directly this time, so its DrawingScale is not
                    // multiplied by UnitLengthFactor.
                    data = ParaManager.Instance.FormEditStyleInCad.NewDrawingData;
                    if (0 == data.DrawingFile.Length
                        || false == System.IO.File.Exists(data.DrawingFile))
                    {
                        data = null;
                    }
                }
            }

            // CAD output always falls back to the default A1 form and form scale, even if edited
            // form data was found above.
            if (null == data
                || OutCADOption.AUTOCAD == ParaManager.Instance.OutputOption.CADOption)
            {
                // Default form: A1 paper, the RetrieveData form path and form scale, and line type
                // scale 1.
                data = new NewDrawingData();
                data.DrawingFile = RetrieveData.Instance.FormPath;
                data.DrawingSize = "A1";
                data.DrawingScale = RetrieveData.Instance.Scale_Form;
                data.LineTypeScale = 1;
            }

            return data;
        }

        /// <summary>
        /// When the path does not exist, the same file name is looked up in the ExternalLibrary
        /// folder next to the application.
        /// </summary>
        private string GetExistDrawingFile(string fileName)
        {
            string drawingFile = fileName;
            if (false == System.IO.File.Exists(drawingFile))
            {
                // For example, a missing path ending in \forms\A1.dwg becomes
                // ..\data\ExternalLibrary\A1.dwg under the startup folder. A name with no
                // backslash is used whole, and the new path is not checked again.
                int i = drawingFile.LastIndexOf('\\');
                string drawingFileName = drawingFile.Substring(i + 1);
                drawingFile = Application.StartupPath + @"\..\data\ExternalLibrary\" + drawingFileName;
            }

            return drawingFile;
        }

        /// <summary>
        /// Adds the layer with the style's line type, colour and weight, and returns the style name
        /// as the layer name.
        /// </summary>
        private string SetLineLayer(VCadDrawTool DA, LineLayerStyle lineLayerStyle)
        {
            DA.AddLayer(lineLayerStyle.Name,
                lineLayerStyle.LineType_Visable,
                lineLayerStyle.LineColor,
                lineLayerStyle.LineWeight);
            return lineLayerStyle.Name;
        }

        /// <summary>
        /// Adds a text layer with the style's colour and returns its name.
        /// </summary>
        private string SetTextLayer(VCadDrawTool DA, TextLayerStyle textLayerStyle)
        {
            DA.AddLayer(textLayerStyle.Name, textLayerStyle.Color);
            return textLayerStyle.Name;
        }

        /// <summary>
        /// Scales the style height by the form scale, adds the text style and returns the name it
        /// used. For example, height 2.5 at form scale 100 gives 250. If a style of that name
        /// exists at another height, the new style is named with 250 appended.
        /// </summary>
        private string SetTextStyle(VCadDrawTool DA, TextStyle textStyle)
        {
            double scale = RetrieveData.Instance.Scale_Form;
            double offsetHeight = textStyle.Height * scale;
            string strTextStyleName = textStyle.Name;

            // If a text style with this name already exists at a different height, the rounded
            // height is appended to the name. This keeps the existing style from being
            // overwritten.
            if (Constants.NotEquals(DA.GetTextStyle(strTextStyleName).Height, offsetHeight))
            {
                strTextStyleName = string.Format("{0}{1}",
                    strTextStyleName, Math.Round(offsetHeight));
            }

            DA.AddTextStyle(strTextStyleName, textStyle.Font, offsetHeight,
                textStyle.Underline, textStyle.Bold, textStyle.Italic);

            return strTextStyleName;
        }

        /// <summary>
        /// Adds the form line layer and the form and project text layers, and returns their names
        /// through the out parameters.
        /// </summary>
        private void SetAllFormLayers(VCadDrawTool DA,
            out string sLineLayerStyleName_FormLine, out string sTextLayerStyle_FormText,
            out string sTextLayerStyle_ProjectText)
        {
            LineLayerStyle lineLayerStyle = ParaManager.Instance.LineLayerStyle_Form[(int)
                LineLayerEnumForm.LAYER_DWGFORM_STYLE];
            sLineLayerStyleName_FormLine = this.SetLineLayer(DA, lineLayerStyle);

            TextLayerStyle textLayerStyle = ParaManager.Instance.TextLayerStyle_Form[(int)
                TextLayerEnumForm.LAYER_DWG_FORM_TEXTSTYLE];
            sTextLayerStyle_FormText = this.SetTextLayer(DA, textLayerStyle);

            TextLayerStyle textLayerStyle2 = ParaManager.Instance.TextLayerStyle_Form[(int)
                TextLayerEnumForm.LAYER_DWG_PROJECT_TEXTSTYLE];
            sTextLayerStyle_ProjectText = this.SetTextLayer(DA, textLayerStyle2);
            return;
        }

        /// <summary>
        /// Builds the lateral dimension style. Text height and mark sizes are scaled by the form
        /// scale, the detail-to-form ratio is passed as the last scale, and the name is keyed by
        /// that ratio.
        /// </summary>
        private string SetDimStyle(VCadDrawTool DA, TextStyle textStyle, TextLayerStyle textLayerStyle)
        {
            // For example, form scale 100 and detail scale 50 give 2, and the name becomes
            // BeamLateralSectDimStyle_50.
            double dGlobalScale = RetrieveData.Instance.Scale_Form / RetrieveData.Instance.Scale_Detail;
            double scale = RetrieveData.Instance.Scale_Form;

            double offsetHeight = textStyle.Height * scale;
            string strTextStyleName = textStyle.Name;

            // Same name rule as SetTextStyle. Because SetAllLayerForLateralBeamDraw calls
            // SetTextStyle with the same style first, this name matches the style that call
            // created.
            if (Constants.NotEquals(DA.GetTextStyle(strTextStyleName).Height, offsetHeight))
            {
                strTextStyleName = string.Format("{0}{1}",
                    strTextStyleName, Math.Round(offsetHeight));
            }

            PartialContBeamRebarDrawManager.TextLayerStyleName_Dim
                = this.SetTextLayer(DA, textLayerStyle);

            // The dimension style name includes the form-to-detail scale ratio times 100, so each
            // ratio gets its own style.
            string sDimStyleNameSeed = string.Format("BeamLateralSectDimStyle_{0}", Math.Round((1 / dGlobalScale) * 100));

            // Decimal precision follows the current length unit.
            short iDimDecimalPrecision = AxisDraw.GetDimDecimalPrecisionByUnit();
            DA.AddDimStyle(sDimStyleNameSeed, strTextStyleName, offsetHeight, 1, 0, 0,
                iDimDecimalPrecision, textLayerStyle.Color,
                (int)ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle,
                ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * scale,
                ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * scale,
                ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * scale,
                ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * scale,
                1.0f, 1.0f / dGlobalScale,
                ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);

            return sDimStyleNameSeed;
        }
        #endregion

        #region set status bar func
        /// <summary>
        /// Truncates to an int, so 6.67 shows as 6.
        /// </summary>
        private void SetStatusBarProgress(double percent)
        {
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgress((int)percent);
        }
        #endregion

        /// <summary>
        /// Share of total for each step. For example, 80 over 12 steps is about 6.67.
        /// </summary>
        private double GetStep(double total, int stepNum)
        {
            // Zero steps return zero so that empty pages do not divide by zero.
            if (0 == stepNum)
            {
                return 0;
            }

            return (total / stepNum);
        }

        #region Properties
        /// <summary>
        /// Setting it replaces the formatter for every later draw, including the second lateral
        /// pass.
        /// </summary>
        public RebarListFormat Formatter
        {
            get { return formatter_; }
            set { formatter_ = value; }
        }
        #endregion
    }
}
