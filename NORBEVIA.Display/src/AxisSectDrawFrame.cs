/*
 * Prepares and draws the vertical section along one structural axis into a CAD view, either as an
 * on-screen display or as an output drawing. A single instance is shared through INST, which keeps
 * the current axis index. DrawSection and GenSectionDawing each read the axis and floor data and
 * compute the section bounds and margins in CalculateBounds. They then draw the axis, the level
 * lines, and the columns and beams in that order, reporting progress to the status bar. The
 * coordinate and size helpers map model values into drawing space using the scale and margin
 * fields that CalculateBounds leaves behind. Layer freezing then hides or shows each member kind
 * according to the display switches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.MathLib;
using MiviTro.Geometry;
using MiviTro.Render;
using MiviTro.Actions;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display
{
    public partial class AxisSectDrawFrame
    {

        //유지하여야할 현재행의 인덱스의 번호?
        private int iCurrentAxisID;

        //경계를 나타내는 좌표값?
        private Double myX_UL;
        private Double myY_UL;
        private Double myX_BR;
        private Double myY_BR;

        //X0, Y0
        private Double myX0;
        private Double myY0;
        /// <summary>
        /// Margins added after scaling in TranslateCoordinateX/Y; CalculateBounds sets both, so any
        /// coordinate translated before it runs uses the values from the previous section.
        /// </summary>
        private Double x_Dist;
        private Double y_Dist;



        //절대좌표 시작점으로 부터의 변환 좌표
        private Double myX_Insert;
        private Double myY_Insert;

        //도각
        private Double myScale_Detail;
        /// <summary>
        /// Divisor in TranslateSize and the bounds size helper, and the denominator of the
        /// detail-to-form ratio in the coordinate helpers.
        /// </summary>
        private Double myScale_Form;

        //출력물의 작도시
        private Boolean myForDrawing;

        //리본상의 자주층 대(표)인덱스
        private string myGroupName;

        //층의 최상 최하 절대좌표 
        private Double dBFLelevation; //최하지점(Base F L elevation)...
        private Double dRFLelevation; //최상지점(Roof F L elevation)...

        /// <summary>
        /// Shared instance handed out by INST; every caller works on the same fields, including
        /// bounds and tables left from the last draw.
        /// </summary>
        private static AxisSectDrawFrame _instance = null;
        /// <summary>
        /// These four tables are replaced by the caller's objects in DrawSection and
        /// DrawSection_MemberByNode, or by new empty ones in GenSectionDawing.
        /// </summary>
        private AxisSectDB _axisSectDB = null;
        private AbsDrawSectHorizontalMemberMap _drHorzMembTable = null;
        private AbsDrawSectVerticalMemberMap _drVertMembTable = null;
        private AbsDrawSectFaceMemberMap _drFaceMembTable = null;
        /// <summary>
        /// True only while GenSectionDawing runs; DrawColAndBem receives it to tell output drawing
        /// from on-screen display.
        /// </summary>
        private bool _isCadDrawing = false;
        /// <summary>
        /// Running percentage shared by Progress, which overwrites it, and ProgressAdd, which adds
        /// to it.
        /// </summary>
        private double _curPercent = 0;
        private bool _tempbool = false;

        //
        /// <summary>
        /// 현재의 축(라인)의 식별자(Index)로 Loading하고,
        /// 작도를 위한 수치를 계산한다.
        /// </summary>
        public AxisSectDrawFrame(int iCurAxisID, double[] InsertPont)
        {
            iCurrentAxisID = iCurAxisID;

            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
  
            // For example, PlanScale 100 and UnitLengthFactor 1000 give a form scale of 0.1.
            myScale_Form = myScale_Detail / ParaManager.Instance.UnitLengthFactor;


            //출력물의 생성
            myForDrawing = false;

            //
            myX_Insert = 0;
            myY_Insert = 0;

            //
            myX_UL = 0;
            myY_UL = 0;

            myX_BR = 0;
            myY_BR = 0;

            myX0 = 0;
            myY0 = 0;
        }


        public static AxisSectDrawFrame INST(int iCurAixsID)
        {
            double[] tmpArrDist = { 0, 0, 0 };

            return INST(iCurAixsID, tmpArrDist);
        }
        public static AxisSectDrawFrame INST(int iCurAixsID, double[] InsertPont)
        {
            // Only the first call constructs the object. Later calls just switch the axis index
            // and ignore InsertPont, so other state is kept from the previous draw.
            if (_instance == null)
            
                _instance = new AxisSectDrawFrame(iCurAixsID, InsertPont); 
            
            else
                _instance.iCurrentAxisID = iCurAixsID;

            return _instance;
        }

        public virtual void DrawSection(VCadDrawTool DrawArea, ref AxisSectDB axisSectDB, ref AbsDrawSectHorizontalMemberMap drHorzMembTable, ref AbsDrawSectVerticalMemberMap drVertMembTable, ref AbsDrawSectFaceMemberMap drFaceMembTable)
        {
            _isCadDrawing = false;

            try
            {
                // The count is taken once, and each pass erases whichever style is currently
                // first, so all existing dimension styles are removed. Any exception is swallowed
                // so that drawing still goes ahead.
                int n = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.Count;
                for (int i = 0; i < n; i++)
                {
                    DrawArea.VirtualVdraw.ActiveDocument.DimStyles.Start.Erase();
                }
            }
            catch (Exception)
            {
            }
            
            _axisSectDB = axisSectDB;
            _drHorzMembTable = drHorzMembTable;
            _drVertMembTable = drVertMembTable;
            _drFaceMembTable = drFaceMembTable;

            double x = 0, y = 0;
            Vector2D axisDir = new Vector2D();

            Axis axis = null;
            // If the axis is not found, no direction is set and the section DB keeps whatever
            // direction it already had.
            if (DBManager.Instance.GetAxis(iCurrentAxisID, ref axis))
            {
                GetOriginDirection(axis, ref axisDir, ref x, ref y);
                _axisSectDB.SetAxisDir(axisDir);
            }

            // The scales are read again on every draw so that style changes made after
            // construction take effect.
            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = myScale_Detail / ParaManager.Instance.UnitLengthFactor;
          
            myForDrawing = false;
            // Fixed progress milestones: 1 after setup, 11 after the axis, 31 after the level
            // lines, and 100 when done.
            Progress(1);
            CalculateBounds(DrawArea);
            DrawVerticalAxis(DrawArea);
            Progress(11);  // 2)Bem 과 Col 에 대한 프로그레스는 Per 기준으로 한다.
            DrawHorizontalLines(DrawArea);
            Progress(31);
            DrawColAndBem(_isCadDrawing, DrawArea);
            Progress(100);

            MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();
          
            // A layer is frozen when its switch is off. The axis switch covers center lines,
            // balloons and dimensions; the other switches cover beams, columns, walls and braces.
            SetLayerFrozen(DrawArea, SectionLayerEnum.CenterLine, ParaManager.Instance.DisplaySwitch.Axis);
            SetLayerFrozen(DrawArea, SectionLayerEnum.BalloonMark, ParaManager.Instance.DisplaySwitch.Axis);
            SetLayerFrozen(DrawArea, SectionLayerEnum.BalloonMarkText, ParaManager.Instance.DisplaySwitch.Axis);
            SetLayerFrozen(DrawArea, SectionLayerEnum.DimensionLine, ParaManager.Instance.DisplaySwitch.Axis);
            SetLayerFrozen(DrawArea, SectionLayerEnum.DimensionLineText, ParaManager.Instance.DisplaySwitch.Axis);

            SetLayerFrozen(DrawArea, SectionLayerEnum.Girder, ParaManager.Instance.DisplaySwitch.Beam);
            SetLayerFrozen(DrawArea, SectionLayerEnum.CantGirder, ParaManager.Instance.DisplaySwitch.Beam);
            SetLayerFrozen(DrawArea, SectionLayerEnum.Beam, ParaManager.Instance.DisplaySwitch.Beam);
            SetLayerFrozen(DrawArea, SectionLayerEnum.GirderText, ParaManager.Instance.DisplaySwitch.Beam);

            SetLayerFrozen(DrawArea, SectionLayerEnum.Column, ParaManager.Instance.DisplaySwitch.Column);
            SetLayerFrozen(DrawArea, SectionLayerEnum.SteelColumn, ParaManager.Instance.DisplaySwitch.Column);

            SetLayerFrozen(DrawArea, SectionLayerEnum.Wall, ParaManager.Instance.DisplaySwitch.Wall);
            SetLayerFrozen(DrawArea, SectionLayerEnum.RetainingWall, ParaManager.Instance.DisplaySwitch.Wall);

            SetLayerFrozen(DrawArea, SectionLayerEnum.Brace, ParaManager.Instance.DisplaySwitch.Brace);
            SetLayerFrozen(DrawArea, SectionLayerEnum.SteelBrace, ParaManager.Instance.DisplaySwitch.Brace);
        }

        private void TestMakeContRebarBeamDB(ref T_KeyList_Map axisContRebarBeamMap)
        {
            T_ContRebarBeam_Map conRebarBeamMap = new T_ContRebarBeam_Map();
            // Fills conRebarBeamMap from the frame data; the generated entries then replace the
            // stored ones below.
            GenerateContRebarBeamByFrame.Execute
                (ref conRebarBeamMap, ref axisContRebarBeamMap, true);

            // 생성된 DB의 Display
            DBManager.Instance.BeginTransaction("Test Data", TRTYPE.D_TR_TYPE_UNDOREDO);
            // Every existing continuous-rebar-beam record is deleted and the generated ones are
            // added inside one undo/redo transaction.
            T_Key_List conRebarBeamKeys = new T_Key_List();
            DBManager.Instance.GetContRebarBeamAllKeys(ref conRebarBeamKeys);
            DBManager.Instance.DelContRebarBeam(conRebarBeamKeys);
            foreach (int key in conRebarBeamMap.Keys)
                DBManager.Instance.AddContRebarBeam(key, conRebarBeamMap[key]);
            DBManager.Instance.CommitTransaction();

        }




        public void WriteTrace(string str)
        {
        }

        public virtual void DrawSection_MemberByNode(VCadDrawTool DrawArea, T_Key_List nodeKeys, T_Key_List membKeys, ref AxisSectDB axisSectDB, ref AbsDrawSectHorizontalMemberMap drHorzMembTable, ref AbsDrawSectVerticalMemberMap drVertMembTable, ref AbsDrawSectFaceMemberMap drFaceMembTable)
        {
            // 입력변수를 크낭버변수로 할당....
            _axisSectDB = axisSectDB;
            _drHorzMembTable = drHorzMembTable;
            _drVertMembTable = drVertMembTable;
            _drFaceMembTable = drFaceMembTable;

            //도각
            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = myScale_Detail / ParaManager.Instance.UnitLengthFactor;


            //출력물의 생성
            myForDrawing = false;

            //경계의 계산
            Progress(1);
            CalculateBounds(DrawArea);

            //
            Progress(20);  // 2)프로그레스는 Per 기준으로 한다. //  마침
            T_Key_List totalNodes = new T_Key_List();
            // Builds the node set for only the requested members. Horizontal members contribute
            // their node list, and face members contribute their four corner nodes. Keys found in
            // neither map add nothing.
            foreach (int membKey in membKeys)
            {
                if (_axisSectDB.ExistHorzMember(membKey))
                {
                    AxisSectHzEntity hzMem = null;
                    _axisSectDB.GetHorzMember(membKey, ref hzMem);
                    totalNodes.AddRange(hzMem.NodeIDList);
                }
                else if (_axisSectDB.FaceMemberMap.ContainsKey(membKey))
                {
                    AxisSectFaceEntity vrMem = _axisSectDB.FaceMemberMap[membKey];
                    totalNodes.Adds(vrMem.NodeIDLB, vrMem.NodeIDLT, vrMem.NodeIDRB, vrMem.NodeIDRT);
                }
            }
            // Adjacent members share nodes, so duplicates are removed before drawing.
            totalNodes.RemoveDuplicate();
            DrawColAndBem_MemberByNode(DrawArea, totalNodes, membKeys);

            Progress(100);
            // This path forces a redraw itself; DrawSection leaves that to the caller.
            DrawArea.Redraw();

            MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();
        }

        public void DiplayOption_Text(VCadDrawTool DrawArea)
        {
            var ds = ParaManager.Instance.DisplaySwitch;
            var style = ParaManager.Instance.LineLayerStyle_Section;

            LineLayerStyle line = null;

            // The first three section line styles and text style 27 are looked up with the
            // "_preAXIS" suffix. Each one is frozen when the axis switch is off and skipped if the
            // layer does not exist.
            line = style[0];
            VDrawI5.vdLayer layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(line.Name + "_preAXIS");
            if (layer != null)
                layer.Frozen = !ds.Axis;

            line = style[1];
            layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(line.Name + "_preAXIS");
            if (layer != null)
                layer.Frozen = !ds.Axis;

            line = style[2];
            layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(line.Name + "_preAXIS");
            if (layer != null)
                layer.Frozen = !ds.Axis;

            TextLayerStyle text = ParaManager.Instance.TextLayerStyle_Section[27];
            layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(text.Name + "_preAXIS");
            if (layer != null)
                layer.Frozen = !ds.Axis;

            // Each member kind has its own pair of switches, one for group name and one for
            // number, that controls its label layers.
            string memb = "BEMSPAN";
            LayerFrozenByDisplay(DrawArea, ds.BeamGroupName, ds.BeamNum, memb);
            memb = "COLUMN";
            LayerFrozenByDisplay(DrawArea, ds.ColumnGroupName, ds.ColumnNum, memb);
            memb = "BRACE";
            LayerFrozenByDisplay(DrawArea, ds.BraceGroupName, ds.BraceNum, memb);
            memb = "WALL";
            LayerFrozenByDisplay(DrawArea, ds.WallGroupName, ds.WallNum, memb);
            memb = "ISOFOOTING";
            LayerFrozenByDisplay(DrawArea, ds.FootingGroupName, ds.FootingNum, memb);



        }

        private void LayerFrozenByDisplay(VCadDrawTool DrawArea, bool showGroup, bool showNum, string memb)
        {

            VDrawI5.vdLayer layerGN = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(memb + "_pGN");
            VDrawI5.vdLayer layerG = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(memb + "_pG");
            VDrawI5.vdLayer layerN = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(memb + "_pN");

            // All three label layers are frozen first, so that at most the combination chosen
            // below is left visible.
            if (layerGN != null)
                layerGN.Frozen = true;
            if (layerG != null)
                layerG.Frozen = true;
            if (layerN != null)
                layerN.Frozen = true;

            // Both switches on shows only the combined "_pGN" layer. One switch on shows only
            // "_pG" or "_pN". Both off leaves all three frozen.
            if (showGroup && showNum)
            {
                if (layerGN != null)
                {
                    layerGN.Frozen = false;
                }
            }
            else
            {
                if (showGroup)
                {
                    if (layerG != null)
                        layerG.Frozen = false;
                }

                if (showNum)
                {
                    if (layerN != null)
                        layerN.Frozen = false;
                }
            }


        }

        private void SetLayerFrozen(VCadDrawTool DrawArea, SectionLayerEnum laName, bool isShow)
        {
            // The enum value is used directly as the index into the section line styles, and the
            // layer is found by that style's name without a suffix.
            LineLayerStyle line = ParaManager.Instance.LineLayerStyle_Section[(int)laName];
            if (line != null)
            {
                VDrawI5.vdLayer layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(line.Name);
                if (layer != null)
                    layer.Frozen = !isShow;
            }
        }

        private void Progress(int percent)
        {
            _curPercent = percent;
            MgrMediator.INSTANCE.Manager.SetStatusBarProgress(percent);
        }

        private void ProgressAdd(double add)
        {
            // Fractional steps add up before truncation; from 31, three additions of 0.4 reach
            // 32.2, and 32 is shown.
            _curPercent += add;
            MgrMediator.INSTANCE.Manager.SetStatusBarProgress((int)_curPercent);
        }

        public virtual void GenSectionDawing(VCadDrawTool DrawArea, string strTitle)
        {
            _isCadDrawing = true;

            // Fresh tables keep the output drawing from reusing or changing the tables of the
            // on-screen display.
            _axisSectDB = new AxisSectDB();
            _drHorzMembTable = new AbsDrawSectHorizontalMemberMap();
            _drVertMembTable = new AbsDrawSectVerticalMemberMap();
            _drFaceMembTable = new AbsDrawSectFaceMemberMap();



            double x = 0, y = 0;
            Vector2D axisDir = new Vector2D();
            Axis axis = null;
            if (DBManager.Instance.GetAxis(iCurrentAxisID, ref axis))
            {
                GetOriginDirection(axis, ref axisDir, ref x, ref y);
                _axisSectDB.SetAxisDir(axisDir);
            }

            myForDrawing = true;

            //도각
            myScale_Detail = ParaManager.Instance.SectionStyleInDrop.PlanScale;
            // For output, the detail scale comes from the drop section style and the form scale
            // from the drawing itself, so TranslateSize divides by that drawing scale.
            myScale_Form = DrawArea.GetDrawingScales();

            //리본상의 자주층 
            myGroupName = ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
            // The next group name is made unique within the drawing and stored back as the current
            // group, so that entities from repeated outputs are kept apart.
            DrawArea.GetUniqueXPropName(ref myGroupName);
            ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(myGroupName);

            // The active layer is saved here and restored after drawing, because the drawing steps
            // may switch layers.
            string curLayerName = DrawArea.GetActiveLayer();

            Progress(1);
            CalculateBounds(DrawArea);
            // Everything drawn until EndXProp_MembKind is tagged with myGroupName; the end call
            // comes after the progress clear.
            DrawArea.BeginXProp_MembKind(myGroupName);
            DrawVerticalAxis(DrawArea);
            DrawHorizontalLines(DrawArea);
            
            DrawColAndBem(_isCadDrawing, DrawArea);

            DrawTitle(DrawArea, strTitle);
            Progress(100);
            DrawArea.SetActiveLayer(curLayerName);

            MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();

            DrawArea.EndXProp_MembKind();
        }
       
        //2016년까지 변경 안함
        private double TranslateCoordinateX(double x)
        {
            // For example, with a detail scale of 100, a form scale of 50, myX0 of 0, no insert
            // and x_Dist of 10, x = 5 maps to 5 × 2 + 10 = 20.
            return (x - myX0) * (myScale_Detail / myScale_Form)
                   + myX_Insert + x_Dist;
        }

        private double TranslateCoordinateY(double y)
        {
            return (y - myY0) * (myScale_Detail / myScale_Form)
                 + myY_Insert + y_Dist;
        }

        private double ScaleSize(double size)
        {
            return size * (myScale_Detail / myScale_Form);
        }

        /// <summary>
        /// An output drawing divides by the form scale. On-screen display multiplies by 100 and the
        /// unit factor instead, so 2 with a factor of 1 becomes 200.
        /// </summary>
        private double TranslateSize(double size)
        {
            if (myForDrawing)
            {
                return size / myScale_Form;
            }
            else
            {
                return size * 100 * ParaManager.Instance.UnitLengthFactor;
            }
        }

        /// <summary>
        /// The bounds are kept in unscaled model values; scaling happens later in
        /// TranslateCoordinateX/Y.
        /// </summary>
        private double TranslateCoordinateXForCalulateBounds(double x)
        {
            return x;
        }

        private double TranslateCoordinateYForCalulateBounds(double y)
        {
            return y;
        }

        private double TranslateSizeForCalulateBounds(double size)
        {
            // This always divides by the form scale, whatever the value of myForDrawing, unlike
            // TranslateSize.
            return size / myScale_Form;
        }

        private void CalculateBounds(VCadDrawTool DrawArea)
        {
            //유지하여야할 해당 축식료자 객체를 loading
            Axis axi = null;
            bool ExistAx = DBManager.Instance.GetAxis(iCurrentAxisID, ref axi);
            // An axis with fewer than two nodes has no length to draw along.
            bool zeroNode = ExistAx && axi.NodeIDs.Count < 2;

            /////////노드수가1개 이거나 0개면 기본라인을 0으로 그려서 정지시키는 노드가 0개거나 한개일 결우 리턴한다! 
            if (!ExistAx || zeroNode)
                return;

            //층의 절대높이
            dBFLelevation = 1e+11;
            // Sentinel start values for the min/max scan; with no floors they stay at ±1e11.
            dRFLelevation = -1e+11;

            //층의 FormDataIO
            Floor fl = null;
            T_Key_List gpkey = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref gpkey);//층키를 가져온다.
            foreach (int id in gpkey)
            {
                DBManager.Instance.GetFloor(id, ref fl);//층키로 층정보를 가져온다.
                
                // For floor elevations of -3, 0 and 12, the base becomes -3 and the roof becomes
                // 12.
                if (dBFLelevation > fl.Elevation)//층의 최하단에 있는지
                    dBFLelevation = fl.Elevation;

                if (dRFLelevation < fl.Elevation)//층의 최상단에 있는지
                    dRFLelevation = fl.Elevation;
            }

            //중심선의 부분의 출력좌표를 구한다.
            Double tmp1 = TranslateCoordinateX(0);
            Double tmp2 = TranslateCoordinateX(0);
            Double tmp3 = TranslateCoordinateY(0);

            //그림당 여백을 따로 주고 다른 재료들은 그 여백의 중심점에서 작도하는 방식 적용
            Double tmpForYTrap = TranslateSizeForCalulateBounds(ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);
            //윤곽선의 출력용 좌표를 구한다
            myX_UL = TranslateCoordinateXForCalulateBounds(0);
            // The section box runs from x = 0 at the axis start to x = axis length, and vertically
            // from the base elevation to the roof elevation, each multiplied by 1000.
            myY_UL = TranslateCoordinateYForCalulateBounds(dRFLelevation * 1000);
            // The width is the straight-line distance between the axis's end node and start node.
            myX_BR = TranslateCoordinateXForCalulateBounds((MathTool.Dist2P(axi.EndNode().X, axi.EndNode().Y, axi.StartNode().X, axi.StartNode().Y)));
            myY_BR = TranslateCoordinateYForCalulateBounds(dBFLelevation * 1000);

            // The origin is the left edge at base level, so the base floor maps to y_Dist and the
            // axis start maps to x_Dist.
            myX0 = myX_UL;
            myY0 = myY_BR;
//             mY_Dist 1. 시그람당 세로축의 여백 
//                     2. 가로축의 출력좌표 상단에 대한 여백
//             x_Dist  1. 시그람당 세로축의 여백 +
//                     2. 가로축의 출력좌표의 하단에 대한 여백
            y_Dist = (tmpForYTrap);
            // With bottom dimensions on, room is added below for the axis dimension lengths and
            // distance and the axis symbol distance, length and diameter.
            if (ParaManager.Instance.SectionDimStyle.Bottom)
                y_Dist = y_Dist +
                    TranslateSizeForCalulateBounds(
                    ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB +
                    ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC +
                    ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD +
                    ParaManager.Instance.AxisSymbleDim.Distance +
                    ParaManager.Instance.AxisSymbleDim.Length +
                    ParaManager.Instance.AxisSymbleDim.Diameter);

            //2D CAD -> DWG에서 최초 그림의 위치를 조금 지정하는 상수
            y_Dist = y_Dist + TranslateSizeForCalulateBounds(30);

            x_Dist = tmpForYTrap;
            // With left elevation dimensions on, room is added for axis dimension lengths A, B and
            // C and distance D.
            if (ParaManager.Instance.SectionDimStyle.Dim_Elev.Left)
                x_Dist = x_Dist +
                    TranslateSizeForCalulateBounds(
                       ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthA +
                       ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB +
                       ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC +
                       ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD);

            // The symbol offset is added a second time, so with an offset of 10, a form scale of 1
            // and left dimensions off, x_Dist is 20.
            x_Dist = x_Dist + tmpForYTrap;

        }

        protected void DrawColumnLines(VCadDrawTool DrawArea)
        {
        }
    }
}
