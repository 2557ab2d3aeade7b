using System;
using System.Collections.Generic;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Steel brace in a plan; the brace counterpart of DrawPlanSteelBeam2. SteelBeam is a
    /// DrawPlanSteelBraceType1 (real-scale outline, drawing type 1) or DrawPlanSteelBraceType2
    /// (single line with symbols).
    /// </summary>
    public class DrawPlanSteelBrace : AbsDrawPlanHorizontalMember
    {
        protected AbsDrawPlanSteelBraceType _steelBeam;
        protected int _drawingType;

        private SteelConnectTypeEnum _connectTypeEndL, _connectTypeEndR, _connectTypeInnL, _connectTypeInnR;
        private MembConnectShape _connectShapeL = MembConnectShape.NotDefined, _connectShapeR = MembConnectShape.NotDefined;
        private double _pinDistanceL, _pinDistanceR, _leftSegDistance, _rightSegDistance;
        private bool _existLeftColumn, _existRightColumn, _existLeftGirder, _existRightGirder;

        public DrawPlanSteelBrace()
        {
            _materialType = "S";
        }

        public DrawPlanSteelBrace(int membKey, HzEntity ent, int subDisplayMethod)
            : base(membKey, ent)
        {
            _materialType = "S";
            int drawingType = subDisplayMethod;
            SteelMembDrawSetting set = null;
            if (GetSteelMembDrawSetting(ref set) && set != null)
            {
                _connectTypeEndL = (SteelConnectTypeEnum)set.ConnectEndI;
                _connectTypeEndR = (SteelConnectTypeEnum)set.ConnectEndJ;
                _connectTypeInnL = (SteelConnectTypeEnum)set.ConnectInnI;
                _connectTypeInnR = (SteelConnectTypeEnum)set.ConnectInnJ;
                _leftSegDistance = set.SegDistI;
                _rightSegDistance = set.SegDistJ;
                _pinDistanceL = set.PinDistI;
                _pinDistanceR = set.PinDistJ;
                _connectShapeL = (MembConnectShape)set.ConnectShapeI;
                _connectShapeR = (MembConnectShape)set.ConnectShapeJ;
                if (set.DrawType == 1 || set.DrawType == 2) drawingType = (int)set.DrawType;
            }
            SetDrawingType(drawingType);
        }

        #region Properties
        public AbsDrawPlanSteelBraceType SteelBeam { get { return _steelBeam; } }
        public int DrawingType { get { return _drawingType; } }

        public SteelConnectTypeEnum ConnectTypeEndL { get { return _connectTypeEndL; } set { _connectTypeEndL = value; } }
        public SteelConnectTypeEnum ConnectTypeEndR { get { return _connectTypeEndR; } set { _connectTypeEndR = value; } }
        public SteelConnectTypeEnum ConnectTypeInnL { get { return _connectTypeInnL; } set { _connectTypeInnL = value; } }
        public SteelConnectTypeEnum ConnectTypeInnR { get { return _connectTypeInnR; } set { _connectTypeInnR = value; } }
        public MembConnectShape ConnectShapeL { get { return _connectShapeL; } set { _connectShapeL = value; } }
        public MembConnectShape ConnectShapeR { get { return _connectShapeR; } set { _connectShapeR = value; } }
        public double PinDistanceL { get { return _pinDistanceL; } }
        public double PinDistanceR { get { return _pinDistanceR; } }
        public double LeftSegDistance { get { return _leftSegDistance; } }
        public double RightSegDistance { get { return _rightSegDistance; } }

        /// <summary>Set by the column joints: a column stands at that end.</summary>
        public bool ExistLeftColumn { get { return _existLeftColumn; } }
        public bool ExistRightColumn { get { return _existRightColumn; } }
        /// <summary>Set by the steel joints: a girder meets that end.</summary>
        public bool ExistLeftGirder { get { return _existLeftGirder; } }
        public bool ExistRightGirder { get { return _existRightGirder; } }

        public override Point2D LU { get { return _steelBeam.LU; } set { _steelBeam.LU = value; } }
        public override Point2D LD { get { return _steelBeam.LD; } set { _steelBeam.LD = value; } }
        public override Point2D RU { get { return _steelBeam.RU; } set { _steelBeam.RU = value; } }
        public override Point2D RD { get { return _steelBeam.RD; } set { _steelBeam.RD = value; } }
        #endregion

        /// <summary>
        /// Builds the shape object of the given type between the two node points.
        /// </summary>
        public override void SetDrawingType(int type)
        {
            _drawingType = type;
            Node nodeL = new Node();
            Node nodeR = new Node();
            DBManager.Instance.GetNode(_abstractEntity.NodeIDL, ref nodeL);
            DBManager.Instance.GetNode(_abstractEntity.NodeIDR, ref nodeR);
            Point2D ptI = new Point2D(nodeL.X, nodeL.Y);
            Point2D ptJ = new Point2D(nodeR.X, nodeR.Y);

            if (type == 1)
                _steelBeam = new DrawPlanSteelBraceType1(this, ptI, ptJ);
            else
                _steelBeam = new DrawPlanSteelBraceType2(this, ptI, ptJ);
        }

        public override bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
        {
            return DBManager.Instance.GetSteelMembDrawSetting(MemberKey, ref set);
        }

        /// <summary>
        /// Upper edge: the outermost section width on the upper side plus the eccentricity.
        /// </summary>
        public override double GetDistance_Up()
        {
            double[] widths;
            bool[] visibles;
            AbsDrawPlanSteelBraceType.GetSectionWidths(this, out widths, out visibles);
            return widths[widths.Length - 1] + _abstractEntity.Ec;
        }

        public override double GetDistance_Dn()
        {
            double[] widths;
            bool[] visibles;
            AbsDrawPlanSteelBraceType.GetSectionWidths(this, out widths, out visibles);
            return widths[0] + _abstractEntity.Ec;
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            _steelBeam.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }

        public override void InitializeMemberEnd(int position)
        {
            _steelBeam.InitializeMemberEnd(position);
        }

        public override void CalcInsideJointOneMember(Floor floor, int nodeKey)
        {
        }

        public override void CalcInsideJointOneMember(Floor floor, int nodeKey, ref AbsDrawPlanVerticalMember col)
        {
            MarkColumn(nodeKey, col);
            _steelBeam.CalcInsideJointForSteel(floor, nodeKey, ref col);
        }

        public override void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts,
            ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
        {
        }

        /// <summary>
        /// Steel against steel: the brace shape trims itself against a steel brace or beam.
        /// </summary>
        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2)
        {
            if (m2.IsGirderMember()) MarkGirder(curNodeKey);

            DrawPlanSteelBrace brace2 = m2 as DrawPlanSteelBrace;
            if (brace2 != null)
            {
                _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref brace2);
                return;
            }
            DrawPlanSteelBeam2 beam2 = m2 as DrawPlanSteelBeam2;
            if (beam2 != null)
                _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref beam2);
        }

        /// <summary>
        /// Edge offsets of the brace from its section: up is the outermost width on the upper
        /// side, down the one on the lower side, both with the eccentricity; sectPoints holds every
        /// projected width with its visibility.
        /// </summary>
        public override bool GetSectionValue(ref double upWidth, ref double dnWidth, ref List<KeyValuePair<double, bool>> sectPoints)
        {
            double[] widths;
            bool[] visibles;
            AbsDrawPlanSteelBraceType.GetSectionWidths(this, out widths, out visibles);
            double ec = _abstractEntity.Ec;
            upWidth = widths[widths.Length - 1] + ec;
            dnWidth = widths[0] + ec;
            sectPoints = new List<KeyValuePair<double, bool>>();
            for (int i = 0; i < widths.Length; i++)
                sectPoints.Add(new KeyValuePair<double, bool>(widths[i] + ec, visibles[i]));
            return true;
        }

        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col)
        {
            MarkColumn(curNodeKey, col);
            _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref col);
        }

        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember m2)
        {
            _steelBeam.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2);
        }

        public override void GetLU2RU(ref Point2D[] LU2RU)
        {
            _steelBeam.GetLU2RU(ref LU2RU);
        }

        private void MarkColumn(int nodeKey, AbsDrawPlanVerticalMember col)
        {
            if (col == null) return;
            if (nodeKey == _abstractEntity.NodeIDL) _existLeftColumn = true;
            if (nodeKey == _abstractEntity.NodeIDR) _existRightColumn = true;
        }

        private void MarkGirder(int nodeKey)
        {
            if (nodeKey == _abstractEntity.NodeIDL) _existLeftGirder = true;
            if (nodeKey == _abstractEntity.NodeIDR) _existRightGirder = true;
        }
    }
}
