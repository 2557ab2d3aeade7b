using System;
using MiviTro.Professional.vdFigures;

using DBMS;
using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Section;



namespace NORBEVIA.Display
{
    /// <summary>
    /// Holds the shared state for a steel beam drawn in a section: the axis section, the member,
    /// and its two end node points. Every drawing, corner and joint step is a virtual no-op or
    /// returns a default, so a derived type must override any step it needs.
    /// </summary>
    public class AbsDrawSectSteelBeamType
    {
        protected AxisSectDB _axisSectDB;
        protected Point2DList _pointList;
        protected DrawSectSteelBeam _memb;
        protected Point2D _lpt;
        protected Point2D _rpt;

        public DrawSectSteelBeam Member
        {
            get { return _memb; }
            set { _memb = value; }
        }

        public Point2D LeftNodePoint
        {
            get { return (Point2D)_lpt; }
            set { _lpt = value; }
        }

        public Point2D RightNodePoint
        {
            get { return (Point2D)_rpt; }
            set { _rpt = value; }
        }


        public AbsDrawSectSteelBeamType(AxisSectDB axisSectDB)
        {
            _axisSectDB = axisSectDB;
        }

        /// <summary>
        /// The base never reports a node at both ends.
        /// </summary>
        public virtual bool IsExistNodeInBothEnd(int nodeKey)
        {
            return false;
        }

        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
        }
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale,
            MemberType memberType, double dimLoc, bool drawDim)
        {
        }

        public virtual void CalcInsideJointForSteel_Equal(int curNodeKey, DrawSectSteelBeam m2)
        {
        }

        public virtual void CalcInsideJointForSteel_Master(int curNodeKey, DrawSectSteelBeam m2)
        {
        }

        public virtual void CalcInsideJointForSteel_Slave(int curNodeKey, DrawSectSteelBeam m2)
        {
        }

        /// <summary>
        /// Beam에 인접한 Column(steel)에 대한 내부 조인을 계산
        /// </summary>
        public virtual void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectVerticalMember col)
        {
        }

        /// <summary>
        /// 변단면에 대한 내부 조인을 계산
        /// </summary>
        /// <param name="curNodeKey">계산하려는 노드키</param>
        /// <param name="steelBeamType">변단면</param>
        public virtual void CalcInsideJointForSteel(int curNodeKey, ref DrawSectSteelBeam steelBeamType)
        {

        }

        /// <summary>
        /// The corner getters return a new default point unless overridden, so callers get a fresh
        /// value on every call.
        /// </summary>
        public virtual Point2D GetPoint_LeftUp()
        {
            return new Point2D();
        }
        public virtual Point2D GetPoint_LeftDn()
        {
            return new Point2D();
        }
        public virtual Point2D GetPoint_RightUp()
        {
            return new Point2D();
        }
        public virtual Point2D GetPoint_RightDn()
        {
            return new Point2D();
        }
        public virtual void SetLU(Point2D pt)
        {
        }
        public virtual void SetRU(Point2D pt)
        {
        }
        public virtual void SetLD(Point2D pt)
        {
        }
        public virtual void SetRD(Point2D pt)
        {
        }
        /// <summary>
        /// This function identifies wthether it is a hinged joint or not
        /// </summary>
        /// <param name="curNodeKey">target curNodeKey</param>
        /// <returns>True : If it is hinged joint<br>False : Not a hinged insertion</br></returns>
        public virtual bool IsPinConnection(int curNodeKey)
        {
            // The base treats every node as a rigid, not pinned, connection.
            return false;
        }

        /// <summary>
        /// This function identifies an beam insertion master<br>Identify the Master side if the nodeKey entered as an argument exists on the right side of the Member</br>
        /// </summary>
        /// <param name="curNodeKey">target curNodeKey</param>
        /// <returns>True : If you are a master beam<br>False : If you are a slave beam</br></returns>
        public virtual bool IsMasterConnectShape(int curNodeKey)
        {
            // The base always answers slave, so master handling only happens in derived types.
            return false;
        }


        public virtual void InitializeMemberEnd(int position)
        {

        }
        /// <summary>
        /// These three helpers forward to the member and need Member to be set before they are
        /// called.
        /// </summary>
        protected bool ExistConnectedLowerColumn(bool isLeft)
        {
            return _memb.IsExistConnectedColumn(isLeft);
        }

        protected bool ExistConnectedLowerGirder(bool isLeft)
        {
            return _memb.IsExistGirder(isLeft);
        }

        protected bool ExistConnectedLowerBrace(bool isLeft)
        {
            return _memb.IsExistBrace(isLeft);
        }


        public virtual void SetMiddlePointAsNullPoint(bool isLeftPt, bool isRightPt)
        {

        }

        /// <summary>
        /// 흐름 상 1회 호출 후 값 변경은 잘못된 결과를 초래할 수 있음.
        /// 이 출력값을 기초로 Y축 방향에 대해 -값을 적용하면 됨.
        /// </summary>
        /// <param name="member">엑시스 객체</param>
        /// <param name="xCoords">중심 축으로 부터 거리값 배열</param>
        /// <param name="isVisibles">출력 객체를 꺼라 말아라</param>
        public static void GetSectionWidths(DrawSectSteelBeam member, out double[] xCoords, out bool[] isVisibles)
        {
            BarSection barSec = null;
            // The bar section is looked up by the entity's section ID, and the result is used
            // without a null check.
            DBManager.Instance.GetBarSection(member.AbstractEntity.SecID, ref barSec);
            double angle = 0;
            double pi_2 = Math.PI / 2;

            // The quarter turn takes the sign of the entity angle, so that negating the whole
            // angle further down stays consistent for negative angles.
            if (member.AbstractEntity.Angle < 0)
            {
                pi_2 *= -1;
            }

            // The projection is Y-reversed by default. Only a non-column drawn with the entity
            // name on the left, or a negative entity angle, turns this off.
            bool isRevY = true;

            bool isLOddSec = ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection ==
                HzEntityNameLocation.UP_LEFT;

            var eKind = member.AbstractEntity.Kind;

            if (EntityKindFinder.IsColumn(eKind))
            {
                double axisAngle = member.AxisSectDB.AxisDir.GetAngle();
                // For columns the angle is relative to the section axis direction: axis angle
                // minus the entity angle in radians, minus the signed quarter turn. For example,
                // with an axis angle of 0 and an entity angle of 30 degrees, this gives -π/6 -
                // π/2, which is -2π/3.
                angle = axisAngle - member.AbstractEntity.Angle * Math.PI / 180 - pi_2;
            }
            else
            {
                // For non-columns the axis direction is not used. With an entity angle of 30
                // degrees the result is -π/6 + π/2, which is π/3.
                angle = -member.AbstractEntity.Angle * Math.PI / 180 + pi_2;
                if (isLOddSec)
                {
                    isRevY = false;
                }
            }

            // Projected widths are multiplied by the drawing thickness scale, so changing that
            // preference changes every returned coordinate.
            double multiple = ParaManager.Instance.PreferenceDrawing.ThkScale;
            // A negative entity angle flips the final angle and always clears the Y reversal,
            // overriding both the column default and the section direction setting.
            if (member.AbstractEntity.Angle < 0)
            {
                angle *= -1;
                isRevY = false;
            }

            // The projected points come back as distances from the centre axis, one visibility
            // flag per coordinate. Callers apply the negated values for the opposite side along Y.
            barSec.GetProjectedPoints(true, angle, isRevY, multiple, out xCoords, out isVisibles);
        }
    }
}
