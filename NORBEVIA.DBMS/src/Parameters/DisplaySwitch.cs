/*
 * Holds display switches as public fields: a name size, on/off flags for axes and each member kind
 * (column, beam, footing, wall, brace, slab), axis number and whole-axis column and girder flags,
 * and for each member kind five more flags for number, group name, As required, As used and rebar
 * used. Construction and SetFlase both turn every flag off and set NameSize to 5.
 */
using System;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class DisplaySwitch
    {
        public DisplaySwitch()
        {
            SetFlase();
        }

        /// <summary>
        /// Resets all 40 flags and NameSize to the state a new instance has; a flag field added to
        /// the class but not listed here keeps its value across a reset.
        /// </summary>
        public void SetFlase()
        {
            NameSize = 5;
            Axis = false;
            Column = false;
            Beam = false;
            Footing = false;
            Wall = false;
            Brace = false;
            Slab = false;
            AxisNum = false;
            AllColumnInAxis = false;
            AllGirderInAxis = false;
            BeamNum = false;
            BeamGroupName = false;
            BeamAsRequire = false;
            BeamAsUsed = false;
            BeamRebarUsed = false;
            ColumnNum = false;
            ColumnGroupName = false;
            ColumnAsRequire = false;
            ColumnAsUsed = false;
            ColumnRebarUsed = false;
            WallNum = false;
            WallGroupName = false;
            WallAsRequire = false;
            WallAsUsed = false;
            WallRebarUsed = false;
            BraceNum = false;
            BraceGroupName = false;
            BraceAsRequire = false;
            BraceAsUsed = false;
            BraceRebarUsed = false;
            FootingNum = false;
            FootingGroupName = false;
            FootingAsRequire = false;
            FootingAsUsed = false;
            FootingRebarUsed = false;
            SlabNum = false;
            SlabGroupName = false;
            SlabAsRequire = false;
            SlabAsUsed = false;
            SlabRebarUsed = false;
        }

        /// <summary>
        /// The only non-flag field; it starts at 5.
        /// </summary>
        public Double NameSize;
        public Boolean Axis;
        public Boolean Column;
        public Boolean Beam;
        public Boolean Footing;
        public Boolean Wall;
        public Boolean Brace;
        public Boolean Slab;
        /// <summary>
        /// The axis-related flags sit apart from the per-kind groups that follow.
        /// </summary>
        public Boolean AxisNum;
        public Boolean AllColumnInAxis;
        public Boolean AllGirderInAxis;
        /// <summary>
        /// The per-kind groups follow in beam, column, wall, brace, footing, slab order, each with
        /// the same five suffixes.
        /// </summary>
        public Boolean BeamNum;
        public Boolean BeamGroupName;
        public Boolean BeamAsRequire;
        public Boolean BeamAsUsed;
        public Boolean BeamRebarUsed;
        public Boolean ColumnNum;
        public Boolean ColumnGroupName;
        public Boolean ColumnAsRequire;
        public Boolean ColumnAsUsed;
        public Boolean ColumnRebarUsed;
        public Boolean WallNum;
        public Boolean WallGroupName;
        public Boolean WallAsRequire;
        public Boolean WallAsUsed;
        public Boolean WallRebarUsed;
        public Boolean BraceNum;
        public Boolean BraceGroupName;
        public Boolean BraceAsRequire;
        public Boolean BraceAsUsed;
        public Boolean BraceRebarUsed;
        public Boolean FootingNum;
        public Boolean FootingGroupName;
        public Boolean FootingAsRequire;
        public Boolean FootingAsUsed;
        public Boolean FootingRebarUsed;
        public Boolean SlabNum;
        public Boolean SlabGroupName;
        public Boolean SlabAsRequire;
        public Boolean SlabAsUsed;
        public Boolean SlabRebarUsed;
    }
}
