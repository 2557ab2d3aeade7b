using System;
using System.Collections.Generic;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// Rebar detail of a part of a continuous beam (a "lateral list" cell): the beam line with its
    /// supports, and the main bars, stirrups, side bars, dimensions and titles of each span. The
    /// drawing itself is PartialContBeamRebarDrawManager; this class gives it its start data.
    /// </summary>
    public class PartialContRebarBeamDraw : PartialContBeamRebarDrawManager
    {
        /// <summary>The part given by a lateral list page entry.</summary>
        public PartialContRebarBeamDraw(PartialContRebarBeamDrawInfo info)
            : this(info.ContRebarBeamKey, info.StartIndex, info.Count)
        {
        }

        /// <summary>Elements startIndex .. startIndex + count - 1 of the continuous beam.</summary>
        public PartialContRebarBeamDraw(int contRebarBeamKey, int startIndex, int count)
        {
            SetContRebarBeam(contRebarBeamKey, startIndex, count);
        }
    }

    public partial class PartialContBeamRebarDrawManager : AbsContRebarBeamDraw
    {
        #region Entry
        /// <summary>Model-to-drawing scale, dimension scale and cross-section scale.</summary>
        public void SetScale(double drawScale, double dimScale, double sectionScale)
        {
            SetScale(drawScale, dimScale);
        }

        public void SetInsertPoint(double x, double y)
        {
            myX_Insert = x;
            myY_Insert = y;
        }

        /// <summary>The section model of the part and the joints of its members.</summary>
        public void CalcDrawMembers()
        {
            Calc_AxisSectDB();
        }

        /// <summary>
        /// The beam line: beams, column stubs under and over the supports, girders cut at the
        /// supports, each on its section layer.
        /// </summary>
        public void Draw(VCadDrawTool DA)
        {
            double[] org = { myX0, myY0 };
            double[] scl = { _dScale, _dScale };
            double[] ins = { myX_Insert, myY_Insert };
            foreach (AbsDrawSectHorizontalMember beam in _drContBeamTable.Values)
                DrawMember(DA, beam.AbstractEntity.Kind, lt => beam.Draw(DA, org, scl, ins, lt, new double[] { 1.0, 1.0 }));
            foreach (AbsDrawSectHorizontalMember col in _drConnColumnTable.Values)
            {
                CutColumnStub(col);
                DrawMember(DA, col.AbstractEntity.Kind, lt => col.Draw(DA, org, scl, ins, lt, new double[] { 1.0, 1.0 }));
            }
            foreach (AbsDrawSectVerticalMember girder in _drConnGirderTable.Values)
                DrawMember(DA, girder.AbstractEntity.Kind, lt => girder.Draw(DA, org, scl, ins, false, lt, new double[] { 1.0, 1.0 }));
        }

        private static void DrawMember(VCadDrawTool DA, DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum kind, Action<short[]> draw)
        {
            LineLayerStyle lineStyle;
            TextLayerStyle textStyle;
            if (!AxisSectDrawFrame.GetLayerStyleByKind(kind, out lineStyle, out textStyle)) return;
            DA.AddLayer(lineStyle.Name, lineStyle.LineType_Visable, lineStyle.LineColor, lineStyle.LineWeight);
            draw(new short[] { lineStyle.LineType_Visable, lineStyle.LineType_Invisable });
        }

        /// <summary>
        /// A column is shown as a stub: its far end is brought to ColumnDist beyond the beam.
        /// </summary>
        private void CutColumnStub(AbsDrawSectHorizontalMember col)
        {
            double limitLow = _baseLineBot - ColumnDist;
            double limitHigh = ColumnDist;
            if (Math.Min(col.LU.y, col.LD.y) < limitLow)
            {
                col.LU = new Point2D(col.LU.x, limitLow);
                col.LD = new Point2D(col.LD.x, limitLow);
            }
            if (Math.Max(col.RU.y, col.RD.y) > limitHigh)
            {
                col.RU = new Point2D(col.RU.x, limitHigh);
                col.RD = new Point2D(col.RD.x, limitHigh);
            }
        }

        /// <summary>
        /// The bars of each span: main bars (with anchorage, hooks, splices), stirrups, side bars,
        /// dimensions, span titles and the main bar details below. Needs the rebar connection data
        /// of the beam (stored by ContRebarBeamConnectSetting, or worked out here).
        /// </summary>
        public bool DrawRebar(VCadDrawTool DA)
        {
            if (_contRebarBeamConnect == null && !(DBManager.Instance.ExistContRebarBeamConnect(_contRebarBeamKey) && DBManager.Instance.GetContRebarBeamConnect(_contRebarBeamKey, ref _contRebarBeamConnect)))
            {
                _contRebarBeamConnect = new ContRebarBeamConnect();
                _contRebarBeamConnect.SetContBeamConnectData(_contRebarBeam, GetContRebarBeamOutline());
            }
            _bDrawRebarMode = true;

            SetDetailRebarCount();
            if (!DrawMainRebar(DA)) return false;
            for (int i = _contBeamStartIndex; i <= _contBeamEndIndex; i++)
            {
                ContRebarBeamUnitOutline outline = GetContRebarBeamUnitOutline(i);
                if (!DrawStirrup(DA, outline, i)) return false;
                if (!DrawSideBar(DA, outline, i)) return false;
                if (!DrawDimension(DA, outline, i)) return false;
                if (!DrawBeamTitleSymbol(DA, outline, i)) return false;
            }
            return DrawMainRebarDetail(DA);
        }

        /// <summary>
        /// Number of rows the main bar details of a whole continuous beam take below it (top and
        /// bottom layers), for the page layout of the lateral lists.
        /// </summary>
        public static int CalcDetailRebarLayerCount(int contRebarBeamKey)
        {
            PartialContRebarBeamDraw draw = new PartialContRebarBeamDraw(contRebarBeamKey, 0, int.MaxValue);
            draw.CalcDrawMembers();
            draw.SetDetailRebarCount();
            return draw._detailRebarLayerCountTop + draw._detailRebarLayerCountBot;
        }
        #endregion

        #region Supports of a span (index = span group)
        private ContRebarBeamConnectUnit Connect(int index)
        {
            return (_contRebarBeamConnect != null && index < _contRebarBeamConnect.Count) ? _contRebarBeamConnect[index] : null;
        }

        private bool ExistColumn(int index, bool isLeft, bool isLower)
        {
            T_Key_List grp = _contRebarBeam.GrpContBeamList[index];
            int key = _contRebarBeam.GetColumnKey(grp, isLeft, isLower);
            return key != 0 && _drConnColumnTable.ContainsKey(key);
        }

        private bool ExistLDColumn(int index) { return ExistColumn(index, true, true); }
        private bool ExistLUColumn(int index) { return ExistColumn(index, true, false); }
        private bool ExistRDColumn(int index) { return ExistColumn(index, false, true); }
        private bool ExistRUColumn(int index) { return ExistColumn(index, false, false); }

        private bool ExistLeftBeam(int index)
        {
            ContRebarBeamConnectUnit unit = Connect(index);
            return unit != null ? unit.ExistLeftBeam : index > 0;
        }

        private bool ExistRightBeam(int index)
        {
            ContRebarBeamConnectUnit unit = Connect(index);
            return unit != null ? unit.ExistRightBeam : index < GrpContBeamCount - 1;
        }

        /// <summary>
        /// A corner of the column at a support of the span, with the corners named as
        /// GetDrawVerticalMember orders them (LU bottom-left, LD bottom-right, RU top-left, RD
        /// top-right). False when there is no concrete column there.
        /// </summary>
        private bool GetColumnCorner(int index, bool isLeft, bool isLower, int corner, out Point2D pt)
        {
            T_Key_List grp = _contRebarBeam.GrpContBeamList[index];
            int keyBase = isLeft ? grp[0] : grp[grp.Count - 1];
            AbsDrawSectHorizontalMember col = GetDrawVerticalMember(keyBase, isLeft, isLower);
            if (col == null)
            {
                pt = Point2D.NullPoint();
                return false;
            }
            pt = corner == 0 ? col.LU : corner == 1 ? col.LD : corner == 2 ? col.RU : col.RD;
            return true;
        }

        private bool GetLDCol_LU(int index, out Point2D pt) { return GetColumnCorner(index, true, true, 0, out pt); }
        private bool GetLDCol_RU(int index, out Point2D pt) { return GetColumnCorner(index, true, true, 2, out pt); }
        private bool GetLUCol_LU(int index, out Point2D pt) { return GetColumnCorner(index, true, false, 0, out pt); }
        private bool GetLUCol_RU(int index, out Point2D pt) { return GetColumnCorner(index, true, false, 2, out pt); }
        private bool GetRDCol_LD(int index, out Point2D pt) { return GetColumnCorner(index, false, true, 1, out pt); }
        private bool GetRDCol_RD(int index, out Point2D pt) { return GetColumnCorner(index, false, true, 3, out pt); }
        private bool GetRUCol_LD(int index, out Point2D pt) { return GetColumnCorner(index, false, false, 1, out pt); }
        private bool GetRUCol_RD(int index, out Point2D pt) { return GetColumnCorner(index, false, false, 3, out pt); }
        #endregion

        #region Bar runs
        /// <summary>
        /// End mark of a tension bar: a short tick through the bar end, square to the bar for a
        /// cut end, slanting outward (toward the right for a right end) for an anchored end.
        /// </summary>
        private void DrawTensRebarEndMark(VCadDrawTool DA, Point2D pt, bool isAnchor, bool isRightEnd = false)
        {
            double len = 60.0 * _dDistScale;
            double dx = isAnchor ? (isRightEnd ? len : -len) : 0.0;
            DrawLine(DA, pt.Offset(-dx, -len), pt.Offset(dx, len));
        }

        /// <summary>
        /// The bar sections of every span at its left, centre and right part (index span * 3 +
        /// part), top and bottom: per entry the corner and middle bars of the first layer and the
        /// bars of the deeper layers, with the concrete grade of the span.
        /// </summary>
        private void GetRebarSectArray(ContRebarBeam contRebarBeam, out RebarSect[] topSects, out RebarSect[] botSects)
        {
            int count = contRebarBeam.GrpContBeamCount;
            topSects = new RebarSect[count * 3];
            botSects = new RebarSect[count * 3];
            for (int i = 0; i < count; i++)
            {
                BemEle beam = null;
                DBManager.Instance.GetBemEle(contRebarBeam.GrpContBeamFirstKey(i), ref beam);
                Material mat = null;
                string concGrade = beam != null && DBManager.Instance.GetMaterial(beam.MatID, ref mat) ? mat.ConcreteGrade : string.Empty;
                for (int pos = 0; pos < 3; pos++)
                {
                    BemSecRebarRec rec = GetBemSecRebarRec(i, pos);
                    if (rec == null) continue;
                    topSects[i * 3 + pos] = MakeRebarSect(rec.CornerBar_Top, rec.MiddleBar_Top, concGrade);
                    botSects[i * 3 + pos] = GetBotRebarSectArray(rec, false, true, concGrade);
                }
            }
        }

        /// <summary>Top counterpart of GetBotRebarSectArray.</summary>
        private static RebarSect MakeRebarSect(T_RebarStruc_List corner, T_RebarStruc_List middle, string concGrade)
        {
            RebarSect sect = new RebarSect();
            sect.Rebar = new LayerRebarinfo[corner.Count + 1];
            bool merged = middle.Count > 0 && corner[0].Dia == middle[0].Dia;
            sect.Rebar[0].Count = corner[0].Num + (merged ? middle[0].Num : 0);
            sect.Rebar[0].Dia = corner[0].Dia;
            sect.Rebar[0].Grade = corner[0].Grade;
            sect.Rebar[1].Count = merged || middle.Count == 0 ? 0 : middle[0].Num;
            sect.Rebar[1].Dia = middle.Count > 0 ? middle[0].Dia : corner[0].Dia;
            sect.Rebar[1].Grade = middle.Count > 0 ? middle[0].Grade : corner[0].Grade;
            for (int i = 1; i < corner.Count; i++)
            {
                sect.Rebar[i + 1].Count = corner[i].Num + (i < middle.Count ? middle[i].Num : 0);
                sect.Rebar[i + 1].Dia = corner[i].Dia;
                sect.Rebar[i + 1].Grade = corner[i].Grade;
            }
            sect.Seperated = false;
            sect.CanAnchoring = true;
            sect.ConcGrade = concGrade;
            return sect;
        }

        private List<ContRebarInfo> GenerateContRebarInfoList(RebarSect[] sects, List<double> memberLengthList,
            List<double> memberHeightList, bool isTop, bool isGirder)
        {
            return GenerateContRebarInfoList(sects, memberLengthList, memberHeightList, isTop, isGirder, true);
        }

        /// <summary>
        /// The continuous bars: for each bar entry (corner and middle bars of the first layer,
        /// then the deeper layers) a run goes on over the span parts as long as the same number of
        /// the same bars is there. A run starting or ending at a span end is hooked into the
        /// column (or the girder) at the ends of the beam and anchored straight into the next span
        /// inside it; a run ending inside a span is cut there. With applySplice the runs are then
        /// split at their lap splices (top bars at span centres, bottom bars by the seismic rule).
        /// </summary>
        private List<ContRebarInfo> GenerateContRebarInfoList(RebarSect[] sects, List<double> memberLengthList,
            List<double> memberHeightList, bool isTop, bool isGirder, bool applySplice)
        {
            List<ContRebarInfo> runs = new List<ContRebarInfo>();
            int entries = 0;
            foreach (RebarSect s in sects)
                if (s != null) entries = Math.Max(entries, s.Rebar.Length);

            for (int e = 0; e < entries; e++)
            {
                bool open = false;
                ContRebarInfo run = new ContRebarInfo();
                for (int s = 0; s <= sects.Length; s++)
                {
                    bool has = s < sects.Length && sects[s] != null && e < sects[s].Rebar.Length && sects[s].Rebar[e].Count > 0;
                    LayerRebarinfo bar = has ? sects[s].Rebar[e] : new LayerRebarinfo();
                    if (open && has && !sects[s].Seperated && bar.Count == run.RebarCount && bar.Dia == run.RebarDia)
                    {
                        run.IndexEnd = s / 3;
                        run.PosEnd = s % 3;
                        continue;
                    }
                    if (open)
                    {
                        run.ConnectTypeEnd = GetRunEndConnectType(run.IndexEnd, run.PosEnd, false);
                        runs.Add(run);
                        open = false;
                    }
                    if (!has) continue;
                    run = new ContRebarInfo();
                    run.Layer = Math.Max(1, e);
                    run.Index = e;
                    run.IndexStart = run.IndexEnd = s / 3;
                    run.PosStart = run.PosEnd = s % 3;
                    run.SpliceIndex = -1;
                    run.RebarCount = bar.Count;
                    run.RebarDia = bar.Dia;
                    run.RebarGrade = bar.Grade;
                    run.ConcGrade = sects[s].ConcGrade;
                    run.PossibleExtendStt = sects[s].CanAnchoring;
                    run.PossibleExtendEnd = sects[s].CanAnchoring;
                    run.ConnectTypeStart = GetRunEndConnectType(run.IndexStart, run.PosStart, true);
                    open = true;
                }
            }

            if (!applySplice) return runs;

            List<ContRebarInfo> result = new List<ContRebarInfo>();
            foreach (ContRebarInfo run in runs)
            {
                if (run.IndexEnd <= run.IndexStart)
                    result.Add(run);
                else if (isTop)
                    result.AddRange(ApplySpliceTopRebarEachGIrder(run, memberLengthList, memberHeightList, isTop, isGirder));
                else if (ParaManager.Instance.SeismicType != 0)
                    result.AddRange(ApplySpliceSeismicAllGirder(run, memberLengthList, memberHeightList, isTop, isGirder));
                else
                    result.AddRange(ApplySpliceBotRebarSeismicEachGIrder(run, memberLengthList, memberHeightList, isTop, isGirder));
            }
            return result;
        }

        /// <summary>
        /// How a run ends at span index / part pos: cut inside the span (centre or right part at
        /// the start, left or centre part at the end), hooked at the ends of the beam (into a
        /// column where one stands, else into the girder), or anchored straight (None) into the
        /// next span.
        /// </summary>
        private RebarConnectType GetRunEndConnectType(int index, int pos, bool isStart)
        {
            if (isStart && pos == 1) return RebarConnectType.CutttingCenter;
            if (isStart && pos == 2) return RebarConnectType.CutttingRight;
            if (!isStart && pos == 0) return RebarConnectType.CutttingLeft;
            if (!isStart && pos == 1) return RebarConnectType.CutttingCenter;

            bool atBeamEnd = isStart ? !ExistLeftBeam(index) : !ExistRightBeam(index);
            if (!atBeamEnd) return RebarConnectType.None;
            bool column = isStart ? (ExistLDColumn(index) || ExistLUColumn(index)) : (ExistRDColumn(index) || ExistRUColumn(index));
            return column ? RebarConnectType.HookColumn : RebarConnectType.HookBeam;
        }
        #endregion
    }
}
