/*
 * Describes the outline geometry of each unit in a continuous beam and measures rebar section
 * lengths from it. A unit's outline is eight points whose indices map to beam and column-part
 * corners, and its bar and stirrup section points sit in fixed-size arrays. The accessors read
 * those slots by index, so callers must fill them before asking for any length. Each length is a
 * horizontal distance, the absolute difference of x values. The list class orders units so that
 * index-1 and index+1 are the left and right neighbours, and compares end heights to tell whether
 * adjacent units meet level.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Rebar
{
    // 连梁轮廓线构件
    public class ContRebarBeamUnitOutline
    {
        /// <summary>
        /// The corner accessors read indices 0 to 7, so this list must hold at least eight points.
        /// They run as a loop: the left column-part corners at 1 and 2 lie between beam corners 0
        /// and 3, and the right ones at 5 and 6 lie between beam corners 4 and 7.
        /// </summary>
        public Point2DList beamOutline;     // 连梁的轮廓（左上-左下-右下-右上-塔楼长方形轮廓线）
        public Point2D[] topMainSectPoints; // 梁上侧通长筋断面　Index 0: 起点 | Index 1: 终点
        public Point2D[] botMainSectPoints; // 梁下侧通长筋断面　Index 0: 起点 | Index 1: 终点
        public Point2D[] strpSectPoints;    // 箍筋断面 Index 0,1: 左侧起点,终点 | 2,3 右侧起点,终点
        // Index 4,5 左侧起点,终点 | 6,7 右侧起点,终点
        public Point2D[] oppTopMainSectPoints; // 对座梁上侧通长筋断面　Index 0: 起点 | Index 1: 终点
        public Point2D[] oppBotMainSectPoints; // 对座梁下侧通长筋断面　Index 0: 起点 | Index 1: 终点

        #region // 轮廓线、断面起终点坐标
        public Point2D Beam_LD { get { return this.beamOutline[0]; } }  // 贯通梁(+塔楼)的轮廓线左下点
        public Point2D Beam_LU { get { return this.beamOutline[3]; } }  // 贯通梁(+塔楼)的轮廓线左上点
        public Point2D Beam_RD { get { return this.beamOutline[7]; } }  // 贯通梁(+塔楼)的轮廓线右下点
        public Point2D Beam_RU { get { return this.beamOutline[4]; } }  // 贯通梁(+塔楼)的轮廓线右上点
        public Point2D Column_LD { get { return this.beamOutline[1]; } }    // 非塔楼部分的轮廓线左下点
        public Point2D Column_LU { get { return this.beamOutline[2]; } }    // 非塔楼部分的轮廓线左上点
        public Point2D Column_RD { get { return this.beamOutline[6]; } }    // 非塔楼部分的轮廓线右下点
        public Point2D Column_RU { get { return this.beamOutline[5]; } }    // 非塔楼部分的轮廓线右上点

        public Point2D MainSect_TL { get { return this.topMainSectPoints[0]; } }    // 梁上侧通长筋断面起点
        public Point2D MainSect_TR { get { return this.topMainSectPoints[1]; } }    // 梁上侧通长筋断面终点
        public Point2D MainSect_BL { get { return this.botMainSectPoints[0]; } }    // 梁下侧通长筋断面起点
        public Point2D MainSect_BR { get { return this.botMainSectPoints[1]; } }    // 梁下侧通长筋断面终点
        public Point2D OppMainSect_TL { get { return this.oppTopMainSectPoints[0]; } }    // 对座梁上侧通长筋断面起点
        public Point2D OppMainSect_TR { get { return this.oppTopMainSectPoints[1]; } }    // 对座梁上侧通长筋断面终点
        public Point2D OppMainSect_BL { get { return this.oppBotMainSectPoints[0]; } }    // 对座梁下侧通长筋断面起点
        public Point2D OppMainSect_BR { get { return this.oppBotMainSectPoints[1]; } }    // 对座梁下侧通长筋断面终点

        public Point2D StrpSect_LD { get { return this.strpSectPoints[0]; } }   // 箍筋断面起点
        public Point2D StrpSect_LU { get { return this.strpSectPoints[1]; } }   // 箍筋断面终点
        public Point2D StrpSect_RD { get { return this.strpSectPoints[2]; } }   // 箍筋断面起点
        public Point2D StrpSect_RU { get { return this.strpSectPoints[3]; } }   // 箍筋断面终点
        public Point2D StrpStart_LD { get { return this.strpSectPoints[4]; } }  // 箍筋起点左下（箍筋是横向布置）
        public Point2D StrpStart_LU { get { return this.strpSectPoints[5]; } }  // 箍筋起点左上（箍筋是横向布置）
        public Point2D StrpStart_RD { get { return this.strpSectPoints[6]; } }  // 箍筋起点右下（箍筋是横向布置）
        public Point2D StrpStart_RU { get { return this.strpSectPoints[7]; } }  // 箍筋起点右上（箍筋是横向布置）
        #endregion

        #region // 目标梁本身梁宽／箍筋内侧净跨长
        /// <summary>
        /// Bottom span between the beam's outer corners; for example, LD.x 0 and RD.x 6000 give
        /// 6000. BeamLength_U does the same for the top corners.
        /// </summary>
        public double BeamLength_D
        {
            get
            {
                return Math.Abs(this.Beam_LD.x - this.Beam_RD.x);
            }
        }

        public double BeamLength_U
        {
            get
            {
                return Math.Abs(this.Beam_LU.x - this.Beam_RU.x);
            }
        }

        /// <summary>
        /// Takes the larger of the two left x values and the smaller of the two right x values, so
        /// a sloped end uses the shorter span. Example: LD.x 0, LU.x 100, RD.x 6000, RU.x 5900 give
        /// |100 − 5900| = 5800.
        /// </summary>
        public double StrpInnerNetLength
        {
            get
            {
                return Math.Abs(Math.Max(this.Beam_LD.x, this.Beam_LU.x) -
                    Math.Min(this.Beam_RD.x, this.Beam_RU.x));
            }
        }
        #endregion

        #region // 左边塔楼距离／右边塔楼距离
        /// <summary>
        /// Horizontal gap between the column-part bottom corner and the beam bottom corner on that
        /// side, measured on the bottom edge only.
        /// </summary>
        public double ColumnWidth_L
        {
            get
            {
                return Math.Abs(this.Column_LD.x - this.Beam_LD.x);
            }
        }

        public double ColumnWidth_R
        {
            get
            {
                return Math.Abs(this.Column_RD.x - this.Beam_RD.x);
            }
        }
        #endregion

        #region// 钢筋通筋剖面长度
        /// <summary>
        /// Left measures from the beam's top-left corner to the section start, Middle from section
        /// start to end, and Right from section end to the top-right corner. Any sectPos other than
        /// these three returns 0. Example: Beam_LU.x 0 and MainSect_TL.x 800 give 800 for Left.
        /// </summary>
        public double TopMainSectionLength(int sectPos)
        {
            double sectLength = 0.0;

            if (sectPos == (int)BarExtendPos.Left)
            {
                sectLength = Math.Abs(this.Beam_LU.x - this.MainSect_TL.x);
            }

            if (sectPos == (int)BarExtendPos.Middle)
            {
                sectLength = Math.Abs(this.MainSect_TL.x - this.MainSect_TR.x);
            }

            if (sectPos == (int)BarExtendPos.Right)
            {
                sectLength = Math.Abs(this.Beam_RU.x - this.MainSect_TR.x);
            }

            return sectLength;
        }

        /// <summary>
        /// Same three cases as the top version, measured against the bottom beam corners and the
        /// bottom section points.
        /// </summary>
        public double BotMainSectionLength(int sectPos)
        {
            double sectLength = 0.0;

            if (sectPos == (int)BarExtendPos.Left)
            {
                sectLength = Math.Abs(this.Beam_LD.x - this.MainSect_BL.x);
            }

            if (sectPos == (int)BarExtendPos.Middle)
            {
                sectLength = Math.Abs(this.MainSect_BL.x - this.MainSect_BR.x);
            }

            if (sectPos == (int)BarExtendPos.Right)
            {
                sectLength = Math.Abs(this.Beam_RD.x - this.MainSect_BR.x);
            }

            return sectLength;
        }

        /// <summary>
        /// Left and Right measure from the stirrup start points (slots 4 and 6) to the section
        /// points (slots 0 and 2), not from the beam outline; Middle spans slots 0 to 2. Only the
        /// bottom-side x values are used.
        /// </summary>
        public double StirrupSectionLength(int sectPos)
        {
            double sectLength = 0.0;

            if (sectPos == (int)BarExtendPos.Left)
            {
                sectLength = Math.Abs(this.StrpStart_LD.x - this.StrpSect_LD.x);
            }

            if (sectPos == (int)BarExtendPos.Middle)
            {
                sectLength = Math.Abs(this.StrpSect_LD.x - this.StrpSect_RD.x);
            }

            if (sectPos == (int)BarExtendPos.Right)
            {
                sectLength = Math.Abs(this.StrpStart_RD.x - this.StrpSect_RD.x);
            }

            return sectLength;
        }

        /// <summary>
        /// Mirrors TopMainSectionLength but uses the opposite beam's section points;
        /// OppBotMainSectionLength does the same for the bottom.
        /// </summary>
        public double OppTopMainSectionLength(int sectPos)
        {
            double sectLength = 0.0;

            if (sectPos == (int)BarExtendPos.Left)
            {
                sectLength = Math.Abs(this.Beam_LU.x - this.OppMainSect_TL.x);
            }

            if (sectPos == (int)BarExtendPos.Middle)
            {
                sectLength = Math.Abs(this.OppMainSect_TL.x - this.OppMainSect_TR.x);
            }

            if (sectPos == (int)BarExtendPos.Right)
            {
                sectLength = Math.Abs(this.Beam_RU.x - this.OppMainSect_TR.x);
            }

            return sectLength;
        }

        public double OppBotMainSectionLength(int sectPos)
        {
            double sectLength = 0.0;

            if (sectPos == (int)BarExtendPos.Left)
            {
                sectLength = Math.Abs(this.Beam_LD.x - this.OppMainSect_BL.x);
            }

            if (sectPos == (int)BarExtendPos.Middle)
            {
                sectLength = Math.Abs(this.OppMainSect_BL.x - this.OppMainSect_BR.x);
            }

            if (sectPos == (int)BarExtendPos.Right)
            {
                sectLength = Math.Abs(this.Beam_RD.x - this.OppMainSect_BR.x);
            }

            return sectLength;
        }

        /// <summary>
        /// Starts from this unit's own section ends and replaces an end with the opposite beam's
        /// section point only when the unit's connect type at that end is Finish. Example with bTop
        /// true, left end Finish and right end not Finish: OppMainSect_TL.x 300 and MainSect_TR.x
        /// 5700 give 5400. unit must not be null.
        /// </summary>
        public double OppCenterMainSectionLength(ContRebarBeamUnit unit, bool bTop)
        {
            Point2D leftPoint = bTop ? this.MainSect_TL : this.MainSect_BL;
            Point2D rightPoint = bTop ? this.MainSect_TR : this.MainSect_BR;

            if (unit.LeftEndConnect == EndConnectType.Finish)
            {
                leftPoint = bTop ? this.OppMainSect_TL : this.OppMainSect_BL;
            }

            if (unit.RightEndConnect == EndConnectType.Finish)
            {
                rightPoint = bTop ? this.OppMainSect_TR : this.OppMainSect_BR;
            }

            double sectLength = Math.Abs(leftPoint.x - rightPoint.x);

            return sectLength;
        }
        #endregion

        /// <summary>
        /// Only allocates containers: two slots for each bar section and eight stirrup slots,
        /// matching the indices the accessors read. No point is set here.
        /// </summary>
        public ContRebarBeamUnitOutline()
        {
            this.beamOutline = new Point2DList();
            this.topMainSectPoints = new Point2D[2];
            this.botMainSectPoints = new Point2D[2];
            this.strpSectPoints = new Point2D[8];
            this.oppTopMainSectPoints = new Point2D[2];
            this.oppBotMainSectPoints = new Point2D[2];
        }
    }

    // 连梁轮廓线管理
    public class ContRebarBeamOutline : List<ContRebarBeamUnitOutline>
    {
        // 有没有左侧梁构件
        public bool ExistLeftBeam(int index)
        {
            // Index 0 has no left neighbour; the index itself is not range-checked here.
            return index - 1 >= 0;
        }

        // 有没有右侧梁构件
        public bool ExistRightBeam(int index)
        {
            // The last index has no right neighbour.
            return index + 1 < this.Count;
        }

        // 查看两侧梁是否互相衔接
        public bool EqualConnectStatus(int index, bool bLeft)
        {
            // The two calls check the top face and then the bottom face on the side chosen by
            // bLeft. The result is true only when both are level or there is no neighbour on that
            // side.
            bool isOKL = ConnectStatus(index, true, bLeft) == 0;
            bool isOKR = ConnectStatus(index, false, bLeft) == 0;

            return isOKL && isOKR;
        }

        // 查找目标构件与两侧梁是否有高低层差存在 0:OK -1:端头偏低 1:端头偏高
        public int ConnectStatus(int index, bool bTop, bool bLeft)
        {
            // The List indexer throws if index is outside the list.
            ContRebarBeamUnitOutline thisUnit = this[index];
            ContRebarBeamUnitOutline otherUnit = null;

            if (bLeft)
            {
                if (this.ExistLeftBeam(index))
                {
                    otherUnit = this[index - 1];

                    if (bTop)
                    {
                        // Compares this unit's left end height with the left neighbour's right
                        // end, returning -1 when this end is lower and 1 when it is higher.
                        // Example: Beam_LU.y 2900 against the neighbour's Beam_RU.y 3000 gives -1.
                        if (Constants.Lessthan(thisUnit.Beam_LU.y, otherUnit.Beam_RU.y))
                        {
                            return -1;
                        }
                        else if (Constants.Greaterthan(thisUnit.Beam_LU.y, otherUnit.Beam_RU.y))
                        {
                            return 1;
                        }
                    }
                    else // bBot
                    {
                        if (Constants.Lessthan(thisUnit.Beam_LD.y, otherUnit.Beam_RD.y))
                        {
                            return -1;
                        }
                        else if (Constants.Greaterthan(thisUnit.Beam_LD.y, otherUnit.Beam_RD.y))
                        {
                            return 1;
                        }
                    }
                }
            }
            else // bRight
            {
                // On the right side the roles swap: this unit's right corners are compared with
                // the right neighbour's left corners.
                if (this.ExistRightBeam(index))
                {
                    otherUnit = this[index + 1];

                    if (bTop)
                    {
                        if (Constants.Lessthan(thisUnit.Beam_RU.y, otherUnit.Beam_LU.y))
                        {
                            return -1;
                        }
                        else if (Constants.Greaterthan(thisUnit.Beam_RU.y, otherUnit.Beam_LU.y))
                        {
                            return 1;
                        }
                    }
                    else // bBot
                    {
                        if (Constants.Lessthan(thisUnit.Beam_RD.y, otherUnit.Beam_LD.y))
                        {
                            return -1;
                        }
                        else if (Constants.Greaterthan(thisUnit.Beam_RD.y, otherUnit.Beam_LD.y))
                        {
                            return 1;
                        }
                    }
                }
            }

            // Reached when the heights match under Constants' comparisons or when no neighbour
            // exists on that side, so an end unit reports level.
            return 0;
        }
    }
}
