/*
 * Groups three dimension styles (axis, inner, leader) with four flags for the left, right, up and
 * bottom sides. Read and Write use one fixed order, the three styles and then the four flags, so a
 * change to one must be made to the other.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    public class PlanDimStyle
    {
        public NormalDimStruc Dim_Axis;
        public NormalDimStruc Dim_Inner;
        public LeaderDimStruc Dim_Leader;

        public Boolean Left; //| 왼쪽 치수출력 여부.
        public Boolean Right; //| 오른쪽 치수출력 여부.
        public Boolean Up; //| 위쪽 치수출력 여부.
        public Boolean Bottom; //| 아래쪽 치수출력 여부.
        public PlanDimStyle() { }
        /// <summary>
        /// Defaults to output on the left and bottom sides only.
        /// </summary>
        public PlanDimStyle(NormalDimStruc dim_axis,
                            NormalDimStruc dim_inner,
                            LeaderDimStruc dim_leader)
        {
            Dim_Axis = dim_axis;
            Dim_Inner = dim_inner;
            Dim_Leader = dim_leader;

            Left = true;
            Right = false;
            Up = false;
            Bottom = true;
        }

        public PlanDimStyle(NormalDimStruc dim_axis,
                            NormalDimStruc dim_inner,
                            LeaderDimStruc dim_leader,
                            Boolean bLeft,
                            Boolean bRight,
                            Boolean bUp,
                            Boolean bBottom)
        {
            Dim_Axis = dim_axis;
            Dim_Inner = dim_inner;
            Dim_Leader = dim_leader;

            // Unlike the three-style constructor, every side flag comes from the caller.
            Left = bLeft;
            Right = bRight;
            Up = bUp;
            Bottom = bBottom;
        }

        public PlanDimStyle(PlanDimStyle dimStruc)
        {
            // The dimension styles are rebuilt so the copy does not share them with the source.
            Dim_Axis = dimStruc.Dim_Axis == null ? null : new NormalDimStruc(dimStruc.Dim_Axis);
            Dim_Inner = dimStruc.Dim_Inner == null ? null : new NormalDimStruc(dimStruc.Dim_Inner);
            Dim_Leader = dimStruc.Dim_Leader == null ? null : new LeaderDimStruc(dimStruc.Dim_Leader);
            Left = dimStruc.Left;
            Right = dimStruc.Right;
            Up = dimStruc.Up;
            Bottom = dimStruc.Bottom;
        }
        /// <summary>
        /// Builds from the empty constructor and fills every field in Write's order. Each style's
        /// own Read consumes its part of the stream.
        /// </summary>
        public static PlanDimStyle Read(BinaryReader myBinaryReader)
        {
            PlanDimStyle dimStruc = new PlanDimStyle();
            dimStruc.Dim_Axis = NormalDimStruc.Read(myBinaryReader);
            dimStruc.Dim_Inner = NormalDimStruc.Read(myBinaryReader);
            dimStruc.Dim_Leader = LeaderDimStruc.Read(myBinaryReader);
            dimStruc.Left = myBinaryReader.ReadBoolean();
            dimStruc.Right = myBinaryReader.ReadBoolean();
            dimStruc.Up = myBinaryReader.ReadBoolean();
            dimStruc.Bottom = myBinaryReader.ReadBoolean();
            return dimStruc;
        }

        /// <summary>
        /// All three styles must be non-null here, since Write is called on each. The empty and
        /// copy constructors can leave them null.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            Dim_Axis.Write(myBinaryWriter);
            Dim_Inner.Write(myBinaryWriter);
            Dim_Leader.Write(myBinaryWriter);

            myBinaryWriter.Write(Left);
            myBinaryWriter.Write(Right);
            myBinaryWriter.Write(Up);
            myBinaryWriter.Write(Bottom);
        }
    }
}
