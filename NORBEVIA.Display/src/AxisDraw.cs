using System;
using System.Collections;
using System.Collections.Generic;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Draws the grid axes of a plan: each axis as a centre line running past its end points by
    /// the plan offset of the axis symbol, with a balloon (leader, circle, axis name) at the ends
    /// the axis shows, and one chained dimension per group of parallel axes. Coordinates follow
    /// PlanDrawFrame: (x - x0) * detail / form + insert + dist. In the preview the layers get the
    /// suffix "_preAXIS", which PlanDrawFrame.DiplayOption_Text freezes by the axis switch.
    /// </summary>
    public class AxisDraw
    {
        private const string PreviewSuffix = "_preAXIS";

        private static AxisDraw _instance;

        private int _floorID;
        private double _xInsert, _yInsert;
        private double _x0, _y0, _xDist, _yDist;
        private double _scaleDetail, _scaleForm;
        private bool _forDrawing;
        private string _layerSuffix = string.Empty;

        // Settings changed by the callers; InitializeData puts them back.
        private double _scaleOfDetail;          // 0: the plan scale of the drawing
        private int _symbolDrawType;            // 0: balloon circles drawn, otherwise names only
        private int _symbolScaleType;           // 0: axis drawing scale, 1: symbol text height below
        private double _symbolTextHeight;

        private AxisDraw(int floorID, double[] insertPoint)
        {
            _floorID = floorID;
            SetInsert(insertPoint);
        }

        public static AxisDraw INST(int floorID)
        {
            return INST(floorID, new double[] { 0.0, 0.0, 0.0 });
        }

        public static AxisDraw INST(int floorID, double[] insertPoint)
        {
            if (_instance == null)
                _instance = new AxisDraw(floorID, insertPoint);
            else
            {
                _instance._floorID = floorID;
                _instance.SetInsert(insertPoint);
            }
            return _instance;
        }

        private void SetInsert(double[] insertPoint)
        {
            if (insertPoint != null && insertPoint.Length >= 2)
            {
                _xInsert = insertPoint[0];
                _yInsert = insertPoint[1];
            }
        }

        /// <summary>Puts the drawing settings back to their defaults (new model).</summary>
        public void InitializeData()
        {
            _scaleOfDetail = 0;
            _symbolDrawType = 0;
            _symbolScaleType = 0;
            _symbolTextHeight = 0;
        }

        public void SetScaleOfDetail(double scale) { _scaleOfDetail = scale; }
        public void SetAxisSymbolDrawType(int type) { _symbolDrawType = type; }
        public void SetAxisSymbolScaleType(int type) { _symbolScaleType = type; }
        public void SetAxisSymbolTextHeight(double height) { _symbolTextHeight = height; }

        /// <summary>
        /// Decimal places of dimension texts for the current length unit: mm 0, cm 1, m 3, inch 2.
        /// </summary>
        public static short GetDimDecimalPrecisionByUnit()
        {
            switch (ParaManager.Instance.GetCurrentUnitLength())
            {
                case UnitLengthEnum.CM: return 1;
                case UnitLengthEnum.M: return 3;
                case UnitLengthEnum.Inch: return 2;
                default: return 0;
            }
        }

        /// <summary>
        /// Sheet drawing with the plan's origin and offsets (PlanDrawFrame.GenPlanDrawing).
        /// </summary>
        public void GenAxisDrawing(VCadDrawTool DrawArea, double x0, double y0, double xDist, double yDist)
        {
            _x0 = x0; _y0 = y0; _xDist = xDist; _yDist = yDist;
            _forDrawing = true;
            _layerSuffix = string.Empty;
            _scaleDetail = _scaleOfDetail > 0 ? _scaleOfDetail : ParaManager.Instance.PlanStyleInDrop.PlanScale;
            _scaleForm = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);
            DrawAxes(DrawArea);
        }

        /// <summary>
        /// Drawing at the insert point without origin shift: on a sheet (isPreview false, as the
        /// member guide maps do) or in the plan preview of the model.
        /// </summary>
        public void GenAxisDrawing(VCadDrawTool DrawArea, bool isPreview)
        {
            _x0 = 0; _y0 = 0; _xDist = 0; _yDist = 0;
            _forDrawing = !isPreview;
            _layerSuffix = isPreview ? PreviewSuffix : string.Empty;
            if (isPreview)
            {
                _scaleDetail = _scaleOfDetail > 0 ? _scaleOfDetail : ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
                _scaleForm = 1.0 / ParaManager.Instance.UnitLengthFactor;
            }
            else
            {
                _scaleDetail = _scaleOfDetail > 0 ? _scaleOfDetail : ParaManager.Instance.PlanStyleInDrop.PlanScale;
                _scaleForm = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);
            }
            DrawAxes(DrawArea);
        }

        #region Coordinates
        private double TX(double x) { return (x - _x0) * (_scaleDetail / _scaleForm) + _xInsert + _xDist; }
        private double TY(double y) { return (y - _y0) * (_scaleDetail / _scaleForm) + _yInsert + _yDist; }

        /// <summary>A paper size (symbol, text) in drawing units, as in PlanDrawFrame.</summary>
        private double TranslateSize(double size)
        {
            if (_forDrawing) return size / _scaleForm;
            return size * 100 * ParaManager.Instance.UnitLengthFactor;
        }
        #endregion

        private void DrawAxes(VCadDrawTool DrawArea)
        {
            ParaManager para = ParaManager.Instance;
            AxisSymbleDim sym = para.AxisSymbleDim;
            LineLayerStyle lineStyle = para.LineLayerStyle_Plan[(int)PlanLayerEnum.CenterLine];
            LineLayerStyle markStyle = para.LineLayerStyle_Plan[(int)PlanLayerEnum.BalloonMark];
            LineLayerStyle dimStyle = para.LineLayerStyle_Plan[(int)PlanLayerEnum.DimensionLine];
            TextLayerStyle nameLayer = para.TextLayerStyle_Plan[(int)PlanLayerEnum.BalloonMarkText];
            TextStyle nameStyle = para.TextStyle_Plan[(int)TextStyleEnum.AxisName];

            string lineLayer = lineStyle.Name + _layerSuffix;
            string markLayer = markStyle.Name + _layerSuffix;
            string textLayer = nameLayer.Name + _layerSuffix;
            string dimLayer = dimStyle.Name + _layerSuffix;
            DrawArea.AddLayer(lineLayer, lineStyle.LineType_Visable, lineStyle.LineColor, lineStyle.LineWeight);
            DrawArea.AddLayer(markLayer, markStyle.LineType_Visable, markStyle.LineColor, markStyle.LineWeight);
            DrawArea.AddLayer(dimLayer, dimStyle.LineType_Visable, dimStyle.LineColor, dimStyle.LineWeight);
            DrawArea.AddLayer(textLayer, nameLayer.Color);

            double textHeight = (_symbolScaleType == 1 && _symbolTextHeight > 0)
                ? TranslateSize(_symbolTextHeight)
                : TranslateSize(nameStyle.Height) * para.UnitLengthFactor;
            DrawArea.AddTextStyle(nameStyle.Name, nameStyle.Font, textHeight, nameStyle.Underline, nameStyle.Bold, nameStyle.Italic);

            double offset = TranslateSize(sym.OffDistance_Plan);
            double leader = TranslateSize(sym.Length);
            double radius = TranslateSize(sym.Diameter) / 2;

            // parallel axes grouped by direction (whole degrees, 0..179) for the dimensions
            Dictionary<int, List<Point2D[]>> groups = new Dictionary<int, List<Point2D[]>>();

            T_Key_List axisKeys = new T_Key_List();
            DBManager.Instance.GetAxisAllKeys(ref axisKeys);
            foreach (int key in axisKeys)
            {
                Axis axis = null;
                if (!DBManager.Instance.GetAxis(key, ref axis) || axis.IsHide || axis.NodeIDs.Count < 2) continue;

                Point2D pS = axis.GetStartPoint();
                Point2D pE = axis.GetEndPoint();
                Point2D s = new Point2D(TX(pS.x), TY(pS.y));
                Point2D e = new Point2D(TX(pE.x), TY(pE.y));
                double len = Geo2D.GetDistance(s, e);
                if (len <= 0) continue;
                double ux = (e.x - s.x) / len, uy = (e.y - s.y) / len;

                Point2D s2 = new Point2D(s.x - ux * offset, s.y - uy * offset);
                Point2D e2 = new Point2D(e.x + ux * offset, e.y + uy * offset);
                DrawArea.SetActiveLayer(lineLayer);
                DrawArea.DrawLine(s2.x, s2.y, e2.x, e2.y);

                if (axis.ShowStartSymbol) DrawBalloon(DrawArea, markLayer, textLayer, nameStyle, s2, -ux, -uy, leader, radius, axis.Name);
                if (axis.ShowEndSymbol) DrawBalloon(DrawArea, markLayer, textLayer, nameStyle, e2, ux, uy, leader, radius, axis.Name);

                int dirKey = ((int)Math.Round(Math.Atan2(uy, ux) * 180.0 / Math.PI) + 360) % 180;
                if (!groups.ContainsKey(dirKey)) groups[dirKey] = new List<Point2D[]>();
                groups[dirKey].Add(new Point2D[] { s2, new Point2D(ux, uy) });
            }

            DrawDimensions(DrawArea, dimLayer, groups);
        }

        /// <summary>
        /// Leader of the symbol length from the axis end outward, then the circle with the name in
        /// its centre (circle left out for symbol draw type other than 0).
        /// </summary>
        private void DrawBalloon(VCadDrawTool DrawArea, string markLayer, string textLayer, TextStyle nameStyle,
            Point2D end, double dx, double dy, double leader, double radius, string name)
        {
            Point2D p1 = new Point2D(end.x + dx * leader, end.y + dy * leader);
            Point2D c = new Point2D(p1.x + dx * radius, p1.y + dy * radius);
            DrawArea.SetActiveLayer(markLayer);
            DrawArea.DrawLine(end.x, end.y, p1.x, p1.y);
            if (_symbolDrawType == 0)
                DrawArea.DrawCircle(c.x, c.y, radius);
            DrawArea.SetActiveLayer(textLayer);
            DrawArea.DrawText(name, c.x, c.y, nameStyle.Name, 0, 23, nameStyle.Ratio);
        }

        /// <summary>
        /// For each group of parallel axes, one chain across them at the start side: the points
        /// lie where the axes cross the line square to them through the rearmost start point.
        /// </summary>
        private void DrawDimensions(VCadDrawTool DrawArea, string dimLayer, Dictionary<int, List<Point2D[]>> groups)
        {
            ParaManager para = ParaManager.Instance;
            NormalDimStruc dim = para.PlanDimStyle.Dim_Axis;
            TextStyle dimText = para.TextStyle_Plan[(int)TextStyleEnum.AxisDim];
            double height = TranslateSize(dimText.Height) * para.UnitLengthFactor;
            DrawArea.AddTextStyle(dimText.Name, dimText.Font, height, dimText.Underline, dimText.Bold, dimText.Italic);
            string dimStyleName = string.Format("PlanAxisDimStyle_{0}", Math.Round(_scaleDetail * 100));
            DrawArea.AddDimStyle(dimStyleName, dimText.Name, height, 1, 0, 0, GetDimDecimalPrecisionByUnit(), 1,
                (int)dim.MarkStyle, TranslateSize(dim.MarkSize), TranslateSize(dim.LengthA), TranslateSize(dim.DistanceD),
                TranslateSize(dim.DistanceE), 1, _scaleForm / _scaleDetail, para.AxisSymbleDim.UseDivisionUnit);
            DrawArea.SetActiveLayer(dimLayer);

            foreach (List<Point2D[]> group in groups.Values)
            {
                if (group.Count < 2) continue;
                Point2D u = group[0][1];
                double nx = -u.y, ny = u.x;
                double tMin = double.MaxValue;
                List<double> offsets = new List<double>();
                foreach (Point2D[] a in group)
                {
                    tMin = Math.Min(tMin, a[0].x * u.x + a[0].y * u.y);
                    offsets.Add(a[0].x * nx + a[0].y * ny);
                }
                offsets.Sort();
                ArrayList xs = new ArrayList(), ys = new ArrayList();
                for (int i = 0; i < offsets.Count; i++)
                {
                    if (i > 0 && Math.Abs(offsets[i] - offsets[i - 1]) < 1.0e-6) continue;
                    xs.Add(tMin * u.x + offsets[i] * nx);
                    ys.Add(tMin * u.y + offsets[i] * ny);
                }
                DrawArea.DrawDimension(xs, ys, dimStyleName, TranslateSize(dim.LengthB), TranslateSize(dim.LengthC),
                    TranslateSize(dim.DistanceD), false, true);
            }
        }
    }
}
