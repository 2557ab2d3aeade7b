using NORBEVIA;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 축 방향의 단면 평면(Top View) 레벨의 객체를 정의한 클래스이다.
    /// 부모인 HzEntity의 리스트를 관리한다.
    /// </summary>
    public class AxisSectHzEntity
    {
        /// <summary>
        /// 바탕 메인여부(Column-Y, Girder-Y, 슬래브-X, FloorBeam-X, Girder-X) 구분하기 위해
        /// 어떤 구조물에 속해있는 Member인지 구분하기 위한 Key
        /// </summary>
        private int _memberKey = 0;
        
        /// <summary>
        /// 새로 만들어질 FEM Member들을 분류하는 축 (-1 : 바탕 축이 없는 경우)
        /// </summary>
        protected int _axisID;

        protected string _name;
        protected int _num;
        protected EntityKindEnum _kind;
        protected int _nodeIDL;
        protected int _nodeIDR;

        protected int _secID;
        protected int _matID;
        protected double _eL;
        protected double _eR;
        protected bool _isFixedI, _isFixedJ;
        protected double _angle;

        /// <summary>
        ///  this property is for multiple nodes (not 2 nodes)
        /// </summary>
        protected T_Key_List _nodeIDList;
        protected string _referenceName;

        public int MemberKey { get { return _memberKey; } set { _memberKey = value; } }
        public int AxisID {get { return _axisID; } }
        public string Name { get { return _name; } }
        public int Num { get { return _num; } set { _num = value; } }
        public EntityKindEnum Kind { get { return _kind; } }
        public int NodeIDL { get { return _nodeIDL; } }
        public int NodeIDR { get { return _nodeIDR; } }
        public int SecID { get { return _secID; } }
        public int MatID { get { return _matID; } }
        public double EL { get { return _eL; } }
        public double ER { get { return _eR; } }
        public bool IsFixedI { get { return _isFixedI; } }
        public bool IsFixedJ { get { return _isFixedJ; } }
        public double Angle { get { return _angle; } }
        public T_Key_List NodeIDList { get { return _nodeIDList; } set { _nodeIDList = value; } }
        public string ReferenceName { get { return _referenceName; } }

        public AxisSectHzEntity()
        {
            _nodeIDList = new T_Key_List();
        }

        /// <summary>
        /// VcEntity 객체로 부터 AxisSectHzEntity 객체를 변환한다.
        /// </summary>
        /// <param name="vc">VcEntity 객체</param>
        /// <param name="newNodeIDL">AxisSectHzEntity의 i-Node</param>
        /// <param name="newNodeIDR">AxisSectHzEntity의 j-Node</param>
        /// <param name="axisID">AxisSectHzEntity의 ID</param>
        /// <param name="referenceName"> it is reference name for support kind, but it will be changed later</param>
        public void ConvertVcEntity(VcEntity vc, int newNodeIDL, int newNodeIDR, int axisID, string referenceName)
        {
            _name = vc.Name;
            _num = vc.Num;
            _kind = vc.Kind;
            _referenceName = referenceName;

            _axisID = axisID;
            _nodeIDL = newNodeIDL;
            _nodeIDR = newNodeIDR;

            _isFixedI = vc.IsFixedINode;
            _isFixedJ = vc.IsFixedJNode;
            _secID = vc.SecID;
            _matID = vc.MatID;

            _angle = vc.Angle;

            // Without a valid axis of at least two nodes there is no direction to measure against,
            // so both eccentricities fall back to zero and the node list is left unfilled.
            Axis axis = null;
            if (!DBManager.Instance.GetAxis(_axisID, ref axis) || axis.NodeIDs.Count < 2)
            {
                _eL = 0.0;
                _eR = 0.0;
                return;
            }

            Node node = null;
            // The axis direction runs from its first node to its last; any nodes in between are
            // ignored.
            DBManager.Instance.GetNode(axis.NodeIDs[0], ref node);
            Point2D axisStartPoint = new Point2D(node.X, node.Y);

            DBManager.Instance.GetNode(axis.NodeIDs[axis.NodeIDs.Count - 1], ref node);
            Point2D axisEndPoint = new Point2D(node.X, node.Y);

            // The new node key carries the source node key in its low six digits, for example
            // 3000042 or -3000042 both give 42.
            int originNodeKey = GetOriginNodeKey(newNodeIDL);
            DBManager.Instance.GetNode(originNodeKey, ref node);
            Point2D oldNodeIPt = new Point2D(node.X, node.Y);
            // The eccentric point is the source node moved by the VcEntity's (Ex, Ey) offset.
            Point2D oldNodeJPt = new Point2D(node.X + vc.Ex, node.Y + vc.Ey);

            // Only the part of the offset lying along the axis is kept; the perpendicular part is
            // dropped by projecting onto the axis line.
            oldNodeJPt = Geo2D.GetProjectedPoint(axisStartPoint, axisEndPoint, oldNodeJPt);

            Vector2D dirUseNew = new Vector2D(axisStartPoint, axisEndPoint);
            Vector2D dirUseOld = new Vector2D(oldNodeIPt, oldNodeJPt);
            // The sign compares directions: an offset pointing the same way as the axis gives a
            // negative eccentricity, any other direction gives a positive one. A zero-length
            // offset has no reliable angle.
            double s = (dirUseNew.x * dirUseOld.x + dirUseNew.y * dirUseOld.y) > 0.0 ? -1.0 : +1.0;

            _eL = Geo2D.GetDistance(oldNodeIPt, oldNodeJPt) * s;
            // A column offset is uniform, so both ends get the same value.
            _eR = _eL;
            _nodeIDList.Add(_nodeIDL);
            _nodeIDList.Add(_nodeIDR);
        }

        /// <summary>
        /// VcEntity 객체로 부터 AxisSectHzEntity 객체를 변환한다.
        /// </summary>
        /// <param name="vc">VcEntity 객체</param>
        /// <param name="newNodeIDL">AxisSectHzEntity의 i-Node</param>
        /// <param name="newNodeIDR">AxisSectHzEntity의 j-Node</param>
        /// <param name="memberDir">부재 방향</param>
        /// <param name="referenceName"> it is reference name for support kind, but it will be changed later</param>
        public void ConvertVcEntity(VcEntity vc, int newNodeIDL, int newNodeIDR, Vector2D memberDir, string referenceName)
        {
            _name = vc.Name;
            _num = vc.Num;
            _kind = vc.Kind;
            _referenceName = referenceName;

            // This overload uses no database axis, so the axis ID is zero and the direction comes
            // from memberDir alone.
            _axisID = 0;
            _nodeIDL = newNodeIDL;
            _nodeIDR = newNodeIDR;

            _isFixedI = vc.IsFixedINode;
            _isFixedJ = vc.IsFixedJNode;
            _secID = vc.SecID;
            _matID = vc.MatID;

            _angle = vc.Angle;

            {
                Point2D axisStartPoint = new Point2D(0.0, 0.0);
                Point2D axisEndPoint = new Point2D(memberDir.x, memberDir.y);
                Point2D eccentrecityCoord = new Point2D(vc.Ex, vc.Ey);
                // Projects (Ex, Ey) onto a line through the origin along memberDir; the result is
                // negated, so an offset along memberDir gives a negative eccentricity, the same
                // sign rule as the axis overload.
                double s = Geo2D.GetProjectedCoord(axisStartPoint, axisEndPoint, eccentrecityCoord);

                _eL = -s;
                _eR = -s;
            }

            _nodeIDList.Add(_nodeIDL);
            _nodeIDList.Add(_nodeIDR);
        }
        /// <summary>
        /// HzEntity 객체로 부터 AxisSectHzEntity 객체를 변환한다.
        /// </summary>
        /// <param name="hz">HzEntity 객체</param>
        /// <param name="newNodeIDL">AxisSectHzEntity의 i-Node</param>
        /// <param name="newNodeIDR">AxisSectHzEntity의 j-Node</param>
        /// <param name="referenceName"> it is reference name for support kind, but it will be changed later</param>
        public void ConvertHzEntity(HzEntity hz, int newNodeIDL, int newNodeIDR, string referenceName)
        {
            _name = hz.Name;
            _num = hz.Num;
            _kind = hz.Kind;
            _referenceName = referenceName;

            _axisID = hz.AxisID;
            _nodeIDL = newNodeIDL;
            _nodeIDR = newNodeIDR;

            _isFixedI = hz.IsFixedINode;
            _isFixedJ = hz.IsFixedJNode;
            _secID = hz.SecID;
            _matID = hz.MatID;

            // For horizontal members the end eccentricities are taken straight from the entity's
            // end elevations.
            _eL = hz.ElvL;
            _eR = hz.ElvR;

            _angle = hz.Angle;
            _nodeIDList.Add(_nodeIDL);
            _nodeIDList.Add(_nodeIDR);
        }

        /// <summary>
        /// BemSpan 객체로 부터 AxisSectHzEntity 객체를 변환한다.
        /// </summary>
        /// <param name="span">BemSpan 객체</param>
        /// <param name="nodeKeys">AxisSectHzEntity의 NodeKeys</param>
        public void ConvertHzEntity(BemSpan span, T_Key_List nodeKeys)
        {
            _name = span.Name;
            _num = span.Num;
            _kind = span.Kind;

            _axisID = span.AxisID;
            // The end nodes are the first and last keys, so nodeKeys must hold at least one entry
            // or this throws.
            _nodeIDL = nodeKeys[0];
            _nodeIDR = nodeKeys[nodeKeys.Count - 1];

            _isFixedI = span.IsFixedINode;
            _isFixedJ = span.IsFixedJNode;
            _secID = span.SecID;
            _matID = span.MatID;

            _eL = span.ElvL;
            _eR = span.ElvR;

            _angle = span.Angle;

            // The full key list, including intermediate nodes, is copied only when it differs from
            // the current one.
            if (!_nodeIDList.Equals(nodeKeys))
            {
                _nodeIDList.DeepCopy(nodeKeys);
            }

            // The reference name is set only if the referenced span exists; otherwise it stays as
            // it was.
            BemSpan refSpan = null;
            if (DBManager.Instance.GetBemSpan(span.ReferenceMembKey, ref refSpan))
                _referenceName = refSpan.Name;
        }

        private int GetOriginNodeKey(int newNodeKey)
        {
            return System.Math.Abs(newNodeKey % 1000000);
        }

        /// <summary>
        /// Main membership depends only on MemberKey, which callers must set; it defaults to zero.
        /// </summary>
        public bool IsMainMember()
        {
            return Const.IsColumn(_memberKey) || Const.IsEleBem(_memberKey) || Const.IsSpaBem(_memberKey);
        }

        public bool IsColumnMember()
        {
            return Const.IsColumn(_memberKey);
        }

        public bool IsGirderMember()
        {
            return EntityKindFinder.IsGirder(this.Kind);
        }

    }

}
