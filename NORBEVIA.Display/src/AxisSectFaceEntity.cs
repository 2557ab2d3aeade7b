/*
 * Holds one face entity for display: its name, number, kind, axis, section and material IDs, and
 * the IDs of its four corner nodes. ConvertHzEntity fills the descriptive fields from an HzEntity
 * and sets the node IDs. SetNodeIDs replaces only the node IDs. IsOpening is derived from
 * MemberKey, which callers set separately through its property.
 */
using System;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using Enums = DBMS.AppDB.DataClass.Model.Enums;

namespace NORBEVIA.Display
{
    public class AxisSectFaceEntity
    {
        private int _memberKey;
        protected int _axisID;
        protected string _name;
        protected int _num;
        protected Enums.EntityKindEnum _kind;
        protected int _nodeIDLB;
        protected int _nodeIDRB;
        protected int _nodeIDRT;
        protected int _nodeIDLT;
        protected int _thkID;
        protected int _matID;

        /// <summary>
        /// Member kind value that IsOpening compares against the kind that
        /// Const.GetMemberKindFromUniqueID extracts from _memberKey.
        /// </summary>
        private const int MemberKindOpening = 11;

        #region Properties
        public int MemberKey
        {
            get { return _memberKey; }
            set { _memberKey = value; }
        }
        public int AxisID
        {
            get { return _axisID; }
        }
        public string Name
        {
            get { return _name; }
        }
        public int Num
        {
            get { return _num; }
            set { _num = value; }
        }
        public Enums.EntityKindEnum Kind
        {
            get { return _kind; }
        }
        public int NodeIDLB
        {
            get { return _nodeIDLB; }
        }
        public int NodeIDRB
        {
            get { return _nodeIDRB; }
        }
        public int NodeIDRT
        {
            get { return _nodeIDRT; }
        }
        public int NodeIDLT
        {
            get { return _nodeIDLT; }
        }
        public int ThkID
        {
            get { return _thkID; }
        }
        public int MatID
        {
            get { return _matID; }
        }
        /// <summary>
        /// This reads _memberKey on every call, so setting MemberKey changes the result right away.
        /// </summary>
        public bool IsOpening
        {
            get { return DBMS.AppDB.DataClass.Const.GetMemberKindFromUniqueID(_memberKey) == MemberKindOpening; }
        }
        #endregion Properties

        public AxisSectFaceEntity()
        {
        }

        /// <summary>
        /// With a null hz, only the four node IDs change and every other field keeps its previous
        /// value. Otherwise the descriptive fields are copied first and the node IDs are set
        /// afterwards. Note that _thkID takes the entity's SecID.
        /// </summary>
        public void ConvertHzEntity(HzEntity hz, int newIDLB, int newIDRB, int newIDRT, int newIDLT)
        {
            if (hz != null)
            {
                _name = hz.Name;
                _num = hz.Num;
                _kind = hz.Kind;

                _axisID = hz.AxisID;

                _thkID = hz.SecID;
                _matID = hz.MatID;
            }
            _nodeIDLB = newIDLB;
            _nodeIDRB = newIDRB;
            _nodeIDRT = newIDRT;
            _nodeIDLT = newIDLT;
        }

        /// <summary>
        /// This replaces the node IDs without touching the fields copied from the HzEntity.
        /// </summary>
        public void SetNodeIDs(int newIDLB, int newIDRB, int newIDRT, int newIDLT)
        {
            _nodeIDLB = newIDLB;
            _nodeIDRB = newIDRB;
            _nodeIDRT = newIDRT;
            _nodeIDLT = newIDLT;
        }

        private int GetOriginNodeKey(int newNodeKey)
        {
            return Math.Abs(newNodeKey%1000000);
        }
    }
}
