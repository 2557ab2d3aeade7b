/*
 * Holds one slab rebar region as outer outlines and hole outlines, each a Point3DList, tagged with
 * a slab key, a slab rebar key, a rebar location and a main-or-sub direction flag. Direction,
 * color, rebar text and rebar area are not stored: each call fetches the slab or slab rebar record
 * again through DBManager using the two keys, and area also asks ParaManager for bar sizes. Read
 * and Write share one binary layout in a fixed order, so any field change must be made to both in
 * the same position.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Rebar;
using System.IO;

namespace DBMS.AppDB.DataClass.Model
{
    public class SlabContour
    {
        private int _slabKey;
        private int _slabRebarKey;
        /// <summary>
        /// Outer outlines, one Point3DList per outline. Holes are kept apart in _holeBoundaryList
        /// so that each can be written with its own count.
        /// </summary>
        private List<Point3DList> _boundaryList;
        private List<Point3DList> _holeBoundaryList;
        private SlabRebarLocation _rebarLocation;
        private bool _isMainDirection;

        #region Constructor/Destructor
        /// <summary>
        /// Initialize gives empty lists, so Write and the copy constructor can count them at once.
        /// Keys stay 0, the location takes the enum's zero value and the direction is false.
        /// </summary>
        public SlabContour()
        {
            Initialize();
        }
        #endregion

        #region Property
        public int SlabKey
        {
            get { return _slabKey; }
            set { _slabKey = value; }
        }
        public int SlabRebarKey
        {
            get { return _slabRebarKey; }
            set { _slabRebarKey = value; }
        }

        public List<Point3DList> BoundaryList
        {
            get { return _boundaryList; }
            set { _boundaryList = value; }
        }

        public List<Point3DList> HoleBoundaryList
        {
            get { return _holeBoundaryList; }
            set { _holeBoundaryList = value; }
        }

        public SlabRebarLocation RebarLocation
        {
            get { return _rebarLocation; }
            set { _rebarLocation = value; }
        }

        public bool IsMainDirection
        {
            get { return _isMainDirection; }
            set { _isMainDirection = value; }
        }
        #endregion

        #region Public Function

        /// <summary>
        /// The list arguments are stored as given, not copied, so this contour and the caller share
        /// them. A null list is accepted here but makes Write throw when it reads Count.
        /// </summary>
        public SlabContour(int slabKey, int slabRebarKey, List<Point3DList> boundaryList, List<Point3DList> holeBoundaryList, SlabRebarLocation rebarLoc, bool isMainDir)
        {
            _slabKey = slabKey;
            _slabRebarKey = slabRebarKey;
            _boundaryList = boundaryList;
            _holeBoundaryList = holeBoundaryList;
            _rebarLocation = rebarLoc;
            _isMainDirection = isMainDir;
        }

        /// <summary>
        /// Both lists are new, so adding or removing outlines in the copy leaves the source's lists
        /// unchanged. AddRange throws if a source list is null.
        /// </summary>
        public SlabContour(SlabContour slabContour)
        {
            _slabKey = slabContour._slabKey;
            _slabRebarKey = slabContour._slabRebarKey;

            _boundaryList = new List<Point3DList>();
            _boundaryList.AddRange(slabContour._boundaryList);

            _holeBoundaryList = new List<Point3DList>();
            _holeBoundaryList.AddRange(slabContour._holeBoundaryList);

            _rebarLocation = slabContour._rebarLocation;
            _isMainDirection = slabContour._isMainDirection;
        }

        /// <summary>
        /// Replaces both lists with empty ones and drops any outlines. Keys, location and direction
        /// keep their values.
        /// </summary>
        public void Initialize()
        {
            _boundaryList = new List<Point3DList>();
            _holeBoundaryList = new List<Point3DList>();
        }

        /// <summary>
        /// The slab is looked up by _slabKey on every call. The flag selects DirectionMain when
        /// true and DirectionSub otherwise.
        /// </summary>
        public Vector GetDirection()
        {
            Slab slab = null;
            DBManager.Instance.GetSlab(_slabKey, ref slab);
            if (_isMainDirection)
            {
                return slab.DirectionMain;
            }
            return slab.DirectionSub;
        }

		/// <summary>
		/// Returns the RGB value of the slab rebar record found by _slabRebarKey, fetched on every
		/// call.
		/// </summary>
		public int GetColor()
		{
            SlabRebar slabRebar = null;
            DBManager.Instance.GetSlabRebar(_slabRebarKey, ref slabRebar);

            return slabRebar.RGB;
		}

        /// <summary>
        /// The order must mirror Write: two keys, then a count followed by that many outlines for
        /// the boundaries, the same for holes, then the location as Int32 and the flag. Both lists
        /// are replaced by new ones, not appended to.
        /// </summary>
        public void Read(BinaryReader myBinaryReader)
        {
            _slabKey = myBinaryReader.ReadInt32();
            _slabRebarKey = myBinaryReader.ReadInt32();

            _boundaryList = new List<Point3DList>(); int count = myBinaryReader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                _boundaryList.Add(Point3DList.Read(myBinaryReader));
            }
            _holeBoundaryList = new List<Point3DList>(); count = myBinaryReader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                _holeBoundaryList.Add(Point3DList.Read(myBinaryReader));
            }

            _rebarLocation = (SlabRebarLocation)myBinaryReader.ReadInt32();
            _isMainDirection = myBinaryReader.ReadBoolean();
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this._slabKey);
            myBinaryWriter.Write(this._slabRebarKey);
            myBinaryWriter.Write(this._boundaryList.Count);
            for (int i = 0; i < _boundaryList.Count; ++i)
            {
                _boundaryList[i].Write(myBinaryWriter);
            }
            myBinaryWriter.Write(this._holeBoundaryList.Count);
            for (int i = 0; i < _holeBoundaryList.Count; ++i)
            {
                _holeBoundaryList[i].Write(myBinaryWriter);
            }
            myBinaryWriter.Write((Int32)_rebarLocation);
            myBinaryWriter.Write(_isMainDirection);
        }
        #endregion

        /// <summary>
        /// Builds a label from the slab rebar record, or returns an empty string if the lookup
        /// fails. With DiaAdd1 "D10" and DiaAdd2 "D13": equal spacings of 200 give "D10+D13@200",
        /// spacings 200 and 300 give "D10@200+D13@300", and an empty DiaAdd2 or a SpaceAdd2 of 0 or
        /// less gives "D10@200".
        /// </summary>
        public string GetRebarText()
        {
            SlabRebar slabRebar = null;
            
            if (!DBManager.Instance.GetSlabRebar(this._slabRebarKey, ref slabRebar))
                return string.Empty;

            string rebarText;
            if (slabRebar.SpaceAdd1 == slabRebar.SpaceAdd2)
                rebarText = string.Format("{0}+{1}@{2}", slabRebar.DiaAdd1, slabRebar.DiaAdd2, slabRebar.SpaceAdd1);
            else if (!string.IsNullOrEmpty(slabRebar.DiaAdd2) && slabRebar.SpaceAdd2 > 0)
                rebarText = string.Format("{0}@{1}+{2}@{3}", slabRebar.DiaAdd1, slabRebar.SpaceAdd1, slabRebar.DiaAdd2, slabRebar.SpaceAdd2);
            else
                rebarText = string.Format("{0}@{1}", slabRebar.DiaAdd1, slabRebar.SpaceAdd1);

            return rebarText;
        }

        /// <summary>
        /// Sums bar area times 1000 divided by spacing for each layer, for example As 78.5 at
        /// spacing 200 gives 392.5. A layer whose spacing is 0 or negative is skipped, which also
        /// avoids dividing by zero. A failed lookup, or both spacings skipped, gives 0.0.
        /// </summary>
        public double GetRebarArea()
        {
            SlabRebar slabRebar = null;

            if (!DBManager.Instance.GetSlabRebar(this.SlabRebarKey, ref slabRebar))
                return 0.0;

            double area = 0.0;
            if (slabRebar.SpaceAdd1 > 0)
            {
                int barDia = ParaManager.Instance.GetBarDia(slabRebar.DiaAdd1);
                double As = ParaManager.Instance.GetBarAs(barDia);

                area = As * 1000.0 / slabRebar.SpaceAdd1;
            }

            if (slabRebar.SpaceAdd2 > 0)
            {
                int barDia = ParaManager.Instance.GetBarDia(slabRebar.DiaAdd2);
                double As = ParaManager.Instance.GetBarAs(barDia);

                area += As * 1000.0 / slabRebar.SpaceAdd2;
            }

            return area;
        }
    }
}
