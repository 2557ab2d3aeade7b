/*
 * Copies one horizontal entity's properties into an axis-section record tied to a renumbered node.
 * ConvertHzEntity fills almost every field, taking section, material, angle and eccentricity
 * straight from the source. It chooses end fixity and elevation by which end of the source the new
 * node maps back to. MemberKey and Num are not touched by it and are set through their own
 * setters.
 */
namespace NORBEVIA.Display
{
    using System;

    using DBMS.AppDB.DataClass.Model;
    using DBMS.AppDB.DataClass.Model.Enums;
    using DBMS.AppDB.DataClass;
    using NORBEVIA.MathLib;

    public class AxisSectVcEntity
    {
        /// <summary>
        /// Not assigned by ConvertHzEntity; callers set it through MemberKey.
        /// </summary>
        private int _memberKey;

        protected int _axisID;
        protected string _name;
        protected int _num;
        protected EntityKindEnum _kind;
        protected int _nodeID;
        protected int _secID;
        protected int _matID;
        /// <summary>
        /// _ex takes the source's Ec, while _ey holds the elevation of the matched end (ElvL or
        /// ElvR), not an eccentricity.
        /// </summary>
        protected double _ex;
        protected double _ey;
        /// <summary>
        /// True when the source is fixed at the end the node maps to: IsFixedINode for the left
        /// node, otherwise IsFixedJNode.
        /// </summary>
        protected bool _isFixed;
        protected double _angle;
        protected string _referenceName;
        public int MemberKey
        {
            get
            {
                return this._memberKey;
            }
            set
            {
                this._memberKey = value;
            }
        }

        public int AxisID
        {
            get
            {
                return this._axisID;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public int Num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }

        public EntityKindEnum Kind
        {
            get
            {
                return this._kind;
            }
        }

        public int NodeID
        {
            get
            {
                return _nodeID;
            }
        }

        public int SecID
        {
            get
            {
                return this._secID;
            }
        }

        public int MatID
        {
            get
            {
                return this._matID;
            }
        }

        public double Ex
        {
            get
            {
                return this._ex;
            }
        }

        public double Ey
        {
            get
            {
                return this._ey;
            }
        }

        public bool IsFixed
        {
            get
            {
                return this._isFixed;
            }
        }

        public double Angle
        {
            get
            {
                return this._angle;
            }
        }

        public string ReferenceName
        {
            get
            {
                return this._referenceName;
            }
        }

        /// <summary>
        /// Leaves every field at its default (zero, null, false) until ConvertHzEntity runs.
        /// </summary>
        public AxisSectVcEntity()
        {

        }

        public void ConvertHzEntity(HzEntity hz, int newNodeID, string referenceName)
        {
            this._name = hz.Name;
            this._kind = hz.Kind;
            this._referenceName = referenceName;
            this._axisID = hz.AxisID;
            this._nodeID = newNodeID;
            
            // The left end is chosen only when NodeIDL equals the key recovered from newNodeID;
            // any other value, including a key matching neither end, falls back to the right (J)
            // end.
            if (hz.NodeIDL == this.GetOriginNodeKey(newNodeID))
            {
                this._isFixed = hz.IsFixedINode;
            }
            else
            {
                this._isFixed = hz.IsFixedJNode;
            }
            this._secID = hz.SecID;
            this._matID = hz.MatID;
            this._angle = hz.Angle;
            this._ex = hz.Ec;
            // Uses the same test as the fixity choice, so elevation and fixity always come from
            // the same end.
            this._ey = hz.NodeIDL == this.GetOriginNodeKey(newNodeID) ? hz.ElvL : hz.ElvR;
        }

        /// <summary>
        /// Recovers the node key as the absolute remainder modulo 1,000,000, e.g. 3000042 gives 42
        /// and -3000042 also gives 42, since the C# remainder keeps the sign and Math.Abs drops it.
        /// </summary>
        private int GetOriginNodeKey(int newNodeKey)
        {
            return Math.Abs(newNodeKey % 1000000);
        }
    }
}
