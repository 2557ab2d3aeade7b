/*
 * Holds one drawable face member of an axis section (its member key, section entity and whether it
 * is an opening) plus typed containers for such members. Most drawing and geometry members here
 * are empty virtual hooks or return default points, so any real output comes from overrides. The
 * protected helpers map model coordinates to drawing coordinates per axis as (value - myP) * scale
 * + addVal and pass the result to VCadDrawTool.DrawLine.
 */
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Settings;
using DrawLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Keyed by member key; Contains simply forwards to ContainsKey.
    /// </summary>
    public class AbsDrawSectFaceMemberMap : Dictionary<int, AbsDrawSectFaceMember>    //map <key, member ptr>
    {
        public bool Contains(int key)
        {
            return this.ContainsKey(key);
        }
    }

    public class AbsDrawSectFaceMemberList : List<AbsDrawSectFaceMember>
    {
    }

    public class AbsDrawSectFaceMember
    {
        public int MemberKey;
		protected AxisSectFaceEntity _abstractEntity = null;
        public bool IsOpening   //hole
        {
            get { return _isOpening; }
            set { _isOpening = value; }
        }
        private bool _isOpening;
        protected AxisSectDB _axisSectDB = null;


        public AbsDrawSectFaceMember()
        {
            _isOpening = false;
        }
		/// <summary>
		/// Chaining to the parameterless constructor resets _isOpening to false before the key,
		/// database and entity are stored.
		/// </summary>
		public AbsDrawSectFaceMember(AxisSectDB axisSectDB, int membKey, AxisSectFaceEntity ent) : this()
		{
            _axisSectDB = axisSectDB;
			MemberKey = membKey;
			AbstractEntity = ent;
		}
        /// <summary>
        /// Does nothing in this class, so a member that is not overridden gets no contact points
        /// for the current and upper floor.
        /// </summary>
        public virtual void CalculateContactFacePoints(int curFlrID, int upFlrID, AbsDrawSectHorizontalMemberMap drawHorzMembTable)
        {
        }

		public AxisSectFaceEntity AbstractEntity
		{
			get { return _abstractEntity; }
			set { _abstractEntity = value; }
		}

		/// <summary>
		/// Each corner point returns default(Point2D) unless a subclass overrides it.
		/// </summary>
		public virtual MathLib.Point2D LU { get { return default(MathLib.Point2D); } }
		public virtual MathLib.Point2D LD { get { return default(MathLib.Point2D); } }
		public virtual MathLib.Point2D RU { get { return default(MathLib.Point2D); } }
		public virtual MathLib.Point2D RD { get { return default(MathLib.Point2D); } }

        public virtual void Draw(VCadDrawTool da, 
            double[] myP, double[] scale, double[] addVal)
        {
        }
		public virtual void Draw(VCadDrawTool da,
			double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
		}

		public virtual void DrawText(bool isCadDrawing, VCadDrawTool da, 
			double[] myP, double[] scale, double[] addVal,
			double locPerpDistFactor, TextStyle textStyle, TextLayerStyle textLayerStyle)
 
		{
		}

        /// <summary>
        /// Shifts by the origin, scales, then offsets: val 12, myP 10, scale 2, addVal 5 gives (12
        /// - 10) * 2 + 5 = 9.
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            return ((val - myP) * scale + addVal);
        }

        /// <summary>
        /// Index 0 of myP, scale and addVal is used for x and index 1 for y, so each array needs at
        /// least two entries.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, MathLib.Point2D s, MathLib.Point2D e, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, MathLib.Point2D s, MathLib.Point2D e, double[] myP, double[] scale, double[] addVal)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]));
        }

		public string XY
		{
			// Returns ToString(), which is the type name unless a subclass overrides it.
			get { return this.ToString(); }
		}
	}
}
