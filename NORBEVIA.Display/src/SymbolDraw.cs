/*
 * Draws one annotation symbol (a title, a member-name tag or a balloon leader) into a VCadDrawTool
 * canvas around a shared insertion point, reading every size, text, layer and shape choice from
 * ParaManager.Instance.SymbolStyleInCad. GenSymbolDrawing is the single entry point: it fixes the
 * drawing scale, settles the XProperty group name, removes the symbol being edited when in modify
 * mode, and dispatches to one Gen method inside a Begin/End XProp bracket. The Gen methods lay
 * shapes out in local coordinates around the origin. The Draw helpers shift them by the insertion
 * point and rotate each entity about that same point. Callers get the object through INST, which
 * keeps one shared instance and moves its insertion point.
 */
using System;
using System.Collections;

using VDrawI5;
using DrawLib;
using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;
using Constants = NORBEVIA.MathLib.Constants;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 심볼(또는, 특성치) 출력 클래스
    /// </summary>
    public class SymbolDraw
    {
        /// <summary>
        /// Insertion point added to every local coordinate by TransCoordX/TransCoordY and used as
        /// the pivot for every rotation; it stays 0,0 when the constructor gets a null or
        /// one-element array.
        /// </summary>
        double myX_Insert;
        double myY_Insert;
        /// <summary>
        /// Set at the start of GenSymbolDrawing; TranslateSize divides by it, so it must be set
        /// before any size conversion.
        /// </summary>
        double myScale_Form;        // 단위길이 환산계수
        string myGroupName;         // 심볼(또는, 특성치) XProperty 그룹명
        /// <summary>
        /// Set only by GenSymbolBalloon and reset to false at the end of every DrawText call, so it
        /// affects just the next text drawn.
        /// </summary>
        bool _textKeepHorizontal;   // 문자열 출력방향이 수평으로 고정될 지 여부를 판단하는 변수
        /// <summary>
        /// One object shared by all INST callers, so an insertion point given in one call stays in
        /// force for later calls that pass null.
        /// </summary>
        static SymbolDraw instance;

        public SymbolDraw(double[] InsertPoint)
        {
            // A null or shorter array leaves the point at the default 0,0; only the first two
            // elements are read, so a third value is ignored.
            if (InsertPoint != null && InsertPoint.Length >= 2)
            {
                this.myX_Insert = InsertPoint[0];
                this.myY_Insert = InsertPoint[1];
            }
        }

        /// <summary>
        /// Resets the shared insertion point to the origin before returning the instance.
        /// </summary>
        public static SymbolDraw INST()
        {
            double[] myInsertPoint = new double[]{0.0, 0.0, 0.0};
            return SymbolDraw.INST(myInsertPoint);
        }

        /// <summary>
        /// Creates the instance on first use; later calls keep it and overwrite only the insertion
        /// point, and a null or short array leaves the previous point in place.
        /// </summary>
        public static SymbolDraw INST(double[] InsertPoint)
        {
            if (instance == null)
                instance = new SymbolDraw(InsertPoint);
            else if (InsertPoint != null && InsertPoint.Length >= 2)
            {
                instance.myX_Insert = InsertPoint[0];
                instance.myY_Insert = InsertPoint[1];
            }
            return instance;
        }

        /// <summary>
        /// drawType picks the symbol: Title and MembNameText have their own branches and any other
        /// value draws a balloon. Steps run in a fixed order: the scale comes first because every
        /// Gen method converts sizes with it, the old symbol is removed before the new group is
        /// opened, and the style is saved under the new group name before drawing starts.
        /// </summary>
        public void GenSymbolDrawing(VCadDrawTool DrawArea, int drawType)
        {
            myScale_Form = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);

            myGroupName = ParaManager.Instance.SymbolStyleInCad.NextXPropGroupName;
            // The name is passed by ref, so the name saved and opened below is whatever this call
            // leaves in it.
            DrawArea.GetUniqueXPropName(ref myGroupName);

            DeleteModifyEntities(DrawArea);

            ParaManager.Instance.SymbolStyleInCad.SaveData(myGroupName);
            DrawArea.ClearXProp_MembKind();
            DrawArea.BeginXProp_MembKind(myGroupName);

            // The Gen methods change the active layer freely; the layer saved here is restored
            // after drawing.
            string saveCurrentLayerName = DrawArea.GetActiveLayer();

            if (drawType == (int)ST_SymbolDrawType.Title)   // 제목도형
                GenSymbolTitle(DrawArea);
            else if (drawType == (int)ST_SymbolDrawType.MembNameText) // 부재명칭
                GenSymbolMemberName(DrawArea);
            else                                            // 지시선
                GenSymbolBalloon(DrawArea);

            DrawArea.Redraw();
            DrawArea.SetActiveLayer(saveCurrentLayerName);
            DrawArea.EndXProp_MembKind();
        }

        private void GenSymbolTitle(VCadDrawTool DrawArea)
        {
            // Setting sizes are divided by the drawing scale; e.g. a height of 5 with scale 0.5
            // gives 10 drawing units.
            double textSize = TranslateSize(ParaManager.Instance.SymbolStyleInCad.TitleTextHeight);

            string textStyleName = ParaManager.Instance.SymbolStyleInCad.TitleTextStyleName;
            vdTextstyle textStyle = DrawArea.GetTextStyle(textStyleName);
            // Registers the named style with the converted height, keeping its font file and extra
            // value; unlike the other two symbols the name gets no size suffix.
            DrawArea.AddTextStyle(textStyleName, textStyle.FontFile, textSize, textStyle.Extra);

            DrawArea.SetActiveLayer(ParaManager.Instance.SymbolStyleInCad.TitleTextLayerName);

            string textString = ParaManager.Instance.SymbolStyleInCad.SelectedTitleData.m_strTitle;
            double textAngle = ParaManager.Instance.SymbolStyleInCad.TitleTextRotAngle;

            // The title text is centred on the insertion point, and every outline below is centred
            // there too.
            DrawText(DrawArea, textString, 0.0, 0.0, textStyleName, textSize, textAngle, 0x17);

            // 텍스트 스타일은 선형별 구분없이 한 가지로 그림
            DrawArea.SetActiveLayer(ParaManager.Instance.SymbolStyleInCad.TitleSymbolLayerName);

            double textWidth = DrawArea.GetTextWidth(textString, textStyleName);
            // The text height doubles as the padding unit for every outline.
            double offSetPos = textSize;

            switch (ParaManager.Instance.SymbolStyleInCad.TitleSymbolType)
            {
                case (int)ST_SymbolTitleType.Rect:   // 사각형
                    // Example: text width 10 and height 2 give a 12 by 4 box with its corner at
                    // (-6,-2), one unit of margin around 2-high text.
                    double rectWidth = textWidth + offSetPos;
                    double rectHeight = offSetPos * 2;
                    DrawRect(DrawArea, -rectWidth / 2, -rectHeight / 2, rectWidth, rectHeight, textAngle);
                    break;

                case (int)ST_SymbolTitleType.Diam:
                    // Two horizontal lines one text height above and below the centre span exactly
                    // the text width, and two arcs with that height as radius, centred on the line
                    // ends, join them into a rounded-end outline.
                    double rhomLowWidth = textWidth;
                    double rhomLowHeight = offSetPos * 2;
                    DrawLine(DrawArea, -rhomLowWidth / 2, -rhomLowHeight / 2, rhomLowWidth / 2, -rhomLowHeight / 2, textAngle);
                    DrawLine(DrawArea, -rhomLowWidth / 2, rhomLowHeight / 2, rhomLowWidth / 2, rhomLowHeight / 2, textAngle);

                    DrawArc(DrawArea, -rhomLowWidth / 2, 0, rhomLowHeight / 2, 90, 270, textAngle);
                    DrawArc(DrawArea, rhomLowWidth / 2, 0, rhomLowHeight / 2, 270, 90, textAngle);
                    break;

                case (int)ST_SymbolTitleType.OvalRect: //타원형
                    // Semi-axes are half of text width plus one height, and one height; e.g. width
                    // 10 and height 2 give semi-axes 6 and 2.
                    double ovalWidth = textWidth + offSetPos;
                    double ovalHeight = offSetPos * 2;
                    DrawEllipse(DrawArea, 0, 0, ovalWidth / 2, ovalHeight / 2, textAngle);
                    break;
            }
        }

        private void GenSymbolMemberName(VCadDrawTool DrawArea)
        {
            double textSize = TranslateSize(ParaManager.Instance.SymbolStyleInCad.MembNameTextHeight);

            string textStyleName = ParaManager.Instance.SymbolStyleInCad.MembNameTextStyleName;
            vdTextstyle textStyle = DrawArea.GetTextStyle(textStyleName);
            // When the style's height differs from the wanted size, the call below registers a
            // style whose name is suffixed with the size times 100, rounded; e.g. style ABC at
            // size 2.5 becomes ABC250.
            if (Constants.NotEquals(textStyle.Height, textSize))
            {
                textStyleName += String.Format("{0}", Math.Round(textSize * 100));
            }
            DrawArea.AddTextStyle(textStyleName, textStyle.FontFile, textSize, textStyle.Extra);

            DrawArea.SetActiveLayer(ParaManager.Instance.SymbolStyleInCad.MembNameTextLayerName);

            string prefixText = String.Empty;
            string subscriptText = String.Empty;
            // With the number not lowered, prefix and subscript are joined into one string and the
            // subscript stays empty, so DrawText takes its single-text path; otherwise both are
            // passed on to DrawTextWithSubText.
            if (ParaManager.Instance.SymbolStyleInCad.MembNameNumberDownward == false)
                prefixText = String.Format("{0}{1}", ParaManager.Instance.SymbolStyleInCad.MembNamePrefix, ParaManager.Instance.SymbolStyleInCad.MembNameSubscript);
            else
            {
                prefixText = ParaManager.Instance.SymbolStyleInCad.MembNamePrefix;
                subscriptText = ParaManager.Instance.SymbolStyleInCad.MembNameSubscript;
            }
            double textAngle = ParaManager.Instance.SymbolStyleInCad.MembNameTextRotAngle;

            // Only the prefix is measured, so a separate subscript does not widen the outlines.
            double textWidth = DrawArea.GetTextWidth(prefixText, textStyleName);
            double offSetPos = textSize;
            // The offsets give the lower-left corner of each outline, and the text is then centred
            // inside it.
            double offSetPosX = TranslateSize(ParaManager.Instance.SymbolStyleInCad.MembNameOffsetPosX);
            double offSetPosY = TranslateSize(ParaManager.Instance.SymbolStyleInCad.MembNameOffsetPosY);

            // From here all drawing, text included, goes to the symbol layer, since every case
            // draws its text after this layer change.
            DrawArea.SetActiveLayer(ParaManager.Instance.SymbolStyleInCad.MembNameSymbolLayerName);

            switch (ParaManager.Instance.SymbolStyleInCad.MembNameSymbolType)
            {
                case (int)ST_SymbolMembNameType.Rect:   // 사각박스
                    double rectWidth = textWidth + offSetPos;
                    double rectHeight = offSetPos * 2;
                    // Example: offsets (1,1), text width 10 and height 2 give a 12 by 4 box from
                    // (1,1) with the text centred at (7,3).
                    double rectX = offSetPosX + rectWidth / 2;
                    double rectY = offSetPosY + rectHeight / 2;
                    DrawText(DrawArea, prefixText, subscriptText, rectX, rectY, textStyleName, textSize, textAngle, 0x17); // 중앙
                    DrawRect(DrawArea, offSetPosX, offSetPosY, rectWidth, rectHeight, textAngle);
                    break;

                case (int)ST_SymbolMembNameType.Circle: // 원형
                    // The diameter is two text heights whatever the text width; circlerad holds
                    // the diameter too, so circleY and the radius passed below both use half of
                    // it, that is, one text height.
                    double circleDia = offSetPos + offSetPos;
                    double circlerad = circleDia;
                    double circleX = offSetPosX + circleDia / 2;
                    double circleY = offSetPosY + circlerad / 2;
                    DrawText(DrawArea, prefixText, subscriptText, circleX, circleY, textStyleName, textSize, textAngle, 0x17); // 중앙
                    DrawCircle(DrawArea, circleX, circleY, circleDia / 2, textAngle);
                    break;

                case (int)ST_SymbolMembNameType.Rhom:   //마름모꼴
                    // Total width is the text width plus two heights: the straight lines span the
                    // text width and each end arc, with one height as radius, adds one height.
                    double rhomWidth = textWidth + offSetPos * 2;
                    double rhomHeight = offSetPos * 2;
                    double diaRhomX = offSetPosX + rhomWidth / 2;
                    double diaRhomY = offSetPosY + rhomHeight / 2;
                    DrawText(DrawArea, prefixText, subscriptText, diaRhomX, diaRhomY, textStyleName, textSize, textAngle, 0x17); // 중앙
                    DrawLine(DrawArea, diaRhomX - textWidth / 2, diaRhomY - rhomHeight / 2, diaRhomX + textWidth / 2, diaRhomY - rhomHeight / 2, textAngle);
                    DrawLine(DrawArea, diaRhomX - textWidth / 2, diaRhomY + rhomHeight / 2, diaRhomX + textWidth / 2, diaRhomY + rhomHeight / 2, textAngle);

                    DrawArc(DrawArea, diaRhomX - textWidth / 2, diaRhomY, rhomHeight / 2, 90, 270, textAngle);
                    DrawArc(DrawArea, diaRhomX + textWidth / 2, diaRhomY, rhomHeight / 2, 270, 90, textAngle);
                    break;

                case (int)ST_SymbolMembNameType.Oval:   //타원형
                    // Width is the text width plus 1.8 heights, a little narrower than the
                    // rounded-end shape.
                    double ovalWidth = textWidth + offSetPos * 1.8;
                    double ovalHeight = offSetPos * 2;
                    double diaOvalX = offSetPosX + ovalWidth / 2;
                    double diaOvalY = offSetPosY + ovalHeight / 2;
                    DrawText(DrawArea, prefixText, subscriptText, diaOvalX, diaOvalY, textStyleName, textSize, textAngle, 0x17); // 중앙
                    DrawEllipse(DrawArea, diaOvalX, diaOvalY, ovalWidth / 2, ovalHeight / 2, textAngle);
                    break;
                case (int)ST_SymbolMembNameType.TopLeft:    // Textstyle 좌측상단
                    // No outline is drawn; the centre is placed half the text width and half a
                    // height past the offset point.
                    double topLeftX = offSetPosX + textWidth / 2;
                    double topLeftY = offSetPosY + offSetPos / 2;
                    DrawText(DrawArea, prefixText, subscriptText, topLeftX, topLeftY, textStyleName, textSize, textAngle, 0x17); // 중앙
                    break;
            }
        }

        private void GenSymbolBalloon(VCadDrawTool DrawArea)
        {
            double textSize = TranslateSize(ParaManager.Instance.SymbolStyleInCad.BalloonTextHeight);
            string textStyleName = ParaManager.Instance.SymbolStyleInCad.BalloonTextStyleName;

            vdTextstyle textStyle = DrawArea.GetTextStyle(textStyleName);
            if (Constants.NotEquals(textStyle.Height, textSize))
            {
                // Unlike the member-name tag, the suffix is the size itself rounded; e.g. 2.5
                // rounds to 2 under Math.Round's default to-even rule.
                textStyleName += String.Format("{0}", Math.Round(textSize));
            }
            DrawArea.AddTextStyle(textStyleName, textStyle.FontFile, textSize, textStyle.Extra);

            string prefixText = String.Empty;
            string subscriptText = String.Empty;
            if (ParaManager.Instance.SymbolStyleInCad.BalloonNumberDownward == false)
                prefixText = String.Format("{0}{1}", ParaManager.Instance.SymbolStyleInCad.BalloonAxisPrefix, ParaManager.Instance.SymbolStyleInCad.BalloonSubscript);
            else
            {
                prefixText = ParaManager.Instance.SymbolStyleInCad.BalloonAxisPrefix;
                subscriptText = ParaManager.Instance.SymbolStyleInCad.BalloonSubscript;
            }
            // The balloon is laid out along the positive Y axis and 90 is subtracted, so a
            // configured angle of 90 draws it unrotated.
            double textAngle = ParaManager.Instance.SymbolStyleInCad.BalloonTextRotAngle - 90;
            double offSetDist = TranslateSize(ParaManager.Instance.SymbolStyleInCad.BalloonOffsetDist);
            double lineLen = TranslateSize(ParaManager.Instance.SymbolStyleInCad.BalloonLineLength);
            // Half the configured diameter, converted to drawing units like the other lengths.
            double circlerad = TranslateSize(ParaManager.Instance.SymbolStyleInCad.BalloonDia / 2);

            // Keeps the balloon number upright when set; DrawText clears the flag again, so only
            // this one text call sees it.
            _textKeepHorizontal = ParaManager.Instance.SymbolStyleInCad.BalloonTextHorizontal;
            DrawText(DrawArea, prefixText, subscriptText, 0.0, offSetDist + lineLen + circlerad,
                textStyleName, textSize, textAngle, 0x17); // 중앙 좌표찍음.

            // 텍스트 스타일은 선형별 구분없이 한 가지로 그림
            LineLayerStyle lineLayerStyle = ParaManager.Instance.LineLayerStyle_Plan[(int)ST_Line.LineBallonLine];
            DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);

            // 원 지시선 그림
            DrawCircle(DrawArea, 0.0, offSetDist + lineLen + circlerad, circlerad, textAngle);
            DrawLine(DrawArea, 0.0, offSetDist, 0.0, offSetDist + lineLen, textAngle);
        }

        private void DeleteModifyEntities(VCadDrawTool DrawArea)
        {
            // In modify mode the figures of the symbol being edited are removed by group name, so
            // the new drawing replaces them rather than adding a second copy.
            if (ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode == true)    // 현재가 수정모드
            {
                string removeGroupName = ParaManager.Instance.SymbolStyleInCad.CurrentModifyName;

                DrawArea.RemoveFigure(removeGroupName);
            }
        }

        private double TranslateSize(double size)
        {
            // Example: a size of 3 at scale 0.25 gives 12.
            return (size / myScale_Form);
        }

        private double TransCoordX(double xVal)
        {
            // Local coordinates are relative to the insertion point; this shift is applied before
            // drawing, while rotation happens afterwards in RotateEntity.
            return xVal + myX_Insert;
        }

        private double TransCoordY(double yVal)
        {
            return yVal + myY_Insert;
        }

        /// <summary>
        /// Normally the text gets a base angle of 0 or 180 and is then rotated with the symbol
        /// about the insertion point. With _textKeepHorizontal only the insertion point is rotated
        /// about that pivot and the base angle stays 0, so the text stays horizontal.
        /// </summary>
        private void DrawText(VCadDrawTool DA, string text, double x, double y, string textStyleName, double textHeight, double rotAngle, int justify)
        {
            double vectRotAngle = GetTextRotateAngle(rotAngle);
            Point2D pt = new Point2D(TransCoordX(x), TransCoordY(y));
            if (_textKeepHorizontal)
                pt = pt.Rotate(new Point2D(myX_Insert, myY_Insert), M.RAD(rotAngle));

            vdText vdtext = DA.DrawText(text, pt.x, pt.y, textStyleName, textHeight, vectRotAngle, justify, 1.0);

            // Example: rotAngle 120 gives base angle 180, so after this rotation the text sits at
            // 300 degrees and reads upright, not upside down.
            if (!_textKeepHorizontal)
                RotateEntity(DA, vdtext, rotAngle);         // true면 텍스트방향고정임.

            // Cleared after each call so a later text, in this or another symbol, is rotated
            // normally.
            _textKeepHorizontal = false;
        }

        /// <summary>
        /// With a non-empty subtext the library returns several text entities, each rotated like
        /// the single text, and textHeight is not passed to that call. An empty subtext falls
        /// through to the single-text overload.
        /// </summary>
        private void DrawText(VCadDrawTool DA, string text, string subtext, double x, double y, string textStyleName, double textHeight, double rotAngle, int justify)
        {
            double vectRotAngle = GetTextRotateAngle(rotAngle);
            
            if (subtext.Length > 0)
            {
                Point2D pt = new Point2D(TransCoordX(x), TransCoordY(y));
                if (_textKeepHorizontal)
                    pt = pt.Rotate(new Point2D(myX_Insert, myY_Insert), M.RAD(rotAngle));

                ArrayList vdtextArray = DA.DrawTextWithSubText(text, subtext, pt.x, pt.y, textStyleName, vectRotAngle, justify, 1.0);

                if (!_textKeepHorizontal)
                {
                    foreach (vdText vdtext in vdtextArray)
                        RotateEntity(DA, vdtext, rotAngle);         // true면 텍스트방향고정임.
                }
            }
            else
                DrawText(DA, text, x, y, textStyleName, textHeight, rotAngle, justify);

            _textKeepHorizontal = false;
        }

        private void DrawRect(VCadDrawTool DA, double x, double y, double width, double height, double rotAngle)
        {
            // Only the corner is shifted; width and height pass unchanged and the rectangle is
            // rotated afterwards about the insertion point, not about its own centre.
            vdRect vdrect = DA.DrawRect(TransCoordX(x), TransCoordY(y), width, height);
            RotateEntity(DA, vdrect, rotAngle);
        }

        private void DrawLine(VCadDrawTool DA, double x1, double y1, double x2, double y2, double rotAngle)
        {
            vdLine vdline = DA.DrawLine(TransCoordX(x1), TransCoordY(y1), TransCoordX(x2), TransCoordY(y2));
            RotateEntity(DA, vdline, rotAngle);
        }

        private void DrawEllipse(VCadDrawTool DA, double cenX, double cenY, double majorLen, double mimorLen, double rotAngle)
        {
            vdEllipse vdellipse = DA.DrawEllipse(TransCoordX(cenX), TransCoordY(cenY), majorLen, mimorLen, 0.0);
            RotateEntity(DA, vdellipse, rotAngle);
        }

        private void DrawCircle(VCadDrawTool DA, double cenX, double cenY, double rad, double rotAngle)
        {
            vdCircle vdCircle = DA.DrawCircle(TransCoordX(cenX), TransCoordY(cenY), rad);
            RotateEntity(DA, vdCircle, rotAngle);
        }

        private void DrawArc(VCadDrawTool DA, double cenX, double cenY, double rad, double sttAng, double endAng, double rotAngle)
        {
            vdArc arc = DA.DrawArc(TransCoordX(cenX), TransCoordY(cenY), rad, sttAng, endAng);
            RotateEntity(DA, arc, rotAngle);
        }

        /// <summary>
        /// Every entity turns about the insertion point, so separately drawn text and outline
        /// pieces keep their relative positions.
        /// </summary>
        private void RotateEntity(VCadDrawTool DA, vdFigure vdFig, double rotAngle)
        {
            Object vdGenPt1 = DA.GetPtToObject(myX_Insert, myY_Insert);
            vdFig.Rotate(vdGenPt1, M.RAD(rotAngle));
        }

        double GeneralRotAngle(double rotAngle)
        {
            // Maps any angle to the range 0 up to but not including 360: e.g. -30 gives 330 and
            // 450 gives 90, since % keeps the sign of the dividend.
            double genRotAng = rotAngle % 360;
            if (genRotAng < 0)
                genRotAng += 360;
            return genRotAng;
        }

        // 문자열이 항상 수평으로 그려지도록 값 수정
        double GetTextRotateAngle(double rotAngle)
        {
            double genRotAng = GeneralRotAngle(rotAngle);
            // Angles strictly between 90 and 270 get a 180 flip; exactly 90 or 270 do not, and
            // with _textKeepHorizontal the result is always 0.
            return (90 < genRotAng && genRotAng < 270 && !_textKeepHorizontal) ? 180 : 0;
        }
    }
}
