/*
 * Draws a plan-view brace as a horizontal member and adds end circles. The upper and lower edge
 * offsets are the member's Ec plus or minus half the bar section's projected width. Each offset
 * call reads the section again by SecID.
 */
using System;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 가새 객체 클래스
    /// </summary>
    public class DrawPlanRCBrace : DrawPlanRCHorizontalMemb
    {
        public DrawPlanRCBrace()
        { }

        public DrawPlanRCBrace(int membKey, DBMS.AppDB.DataClass.Model.HzEntity ent) :
            base(membKey, ent)
        { }

        public override double GetDistance_Up()
        {
            // 보 높이의 절반

            // 전체 보단면 정보를 구해옴
            DBMS.AppDB.DataClass.Section.BarSection sec = new DBMS.AppDB.DataClass.Section.BarSection();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(this.AbstractEntity.SecID, ref sec);

            // Example: with Ec 0 and a projected width of 400, the upper offset is 200 and the
            // lower is -200.
            return this.AbstractEntity.Ec + (0.5 * sec.GetProjectedWidth_RC(this.AbstractEntity.Angle, GetMemberDir()));
        }

        public override double GetDistance_Dn()
        {
            // 보 높이의 절반

            // 전체 보단면 정보를 구해옴
            DBMS.AppDB.DataClass.Section.BarSection sec = new DBMS.AppDB.DataClass.Section.BarSection();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(this.AbstractEntity.SecID, ref sec);

            // Mirrors GetDistance_Up, so the two offsets lie symmetrically about Ec.
            return this.AbstractEntity.Ec - (0.5 * sec.GetProjectedWidth_RC(this.AbstractEntity.Angle, GetMemberDir()));
        }

        public override void Draw(DrawLib.VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal)
        {
            base.Draw(DrawArea, myP, scale, addVal);
            
            //위쪽 선과 아래쪽 선이 그려지는 거리
            double gap = Math.Abs(this.GetDistance_Dn()) +
                            Math.Abs(this.GetDistance_Up()) + 50; // 안그릴 경우 선이 겹치는 현상 발생으로 50 추가

            MathLib.Point2D MovePoint = new MathLib.Point2D();

            //Pos Midpoint L,R
            MathLib.Point2D mpL = (this.LU + this.LD) / 2.0;
            MathLib.Point2D mpR = (this.RU + this.RD) / 2.0;
            
            if(!this.IsDrawBraceLeftSymbol)
            {
                // The circle is placed only when the left symbol flag is false. The same gap
                // serves as the move distance along the line from mpL toward mpR and as the circle
                // argument.
                MovePoint = MathLib.Geo2D.GetMovePointInLine(mpL, mpR, gap);
                DrawCircleAsTranslatedCoord(DrawArea, MovePoint, gap, myP, scale, addVal);
            }

            if (!this.IsDrawBraceRightSymbol)
            {
                MovePoint = MathLib.Geo2D.GetMovePointInLine(mpR, mpL, gap);
                DrawCircleAsTranslatedCoord(DrawArea, MovePoint, gap, myP, scale, addVal);
            }
        }

        /// <summary>
        /// This overload only forwards to the base class and adds no brace circles.
        /// </summary>
        public override void Draw(DrawLib.VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            base.Draw(DrawArea, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }
    }
}
