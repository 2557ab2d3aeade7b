// Stands in for the CAD engine (its .NET dimension figure): definition points, the measured value
// and its text as the dimension style formats it. Nothing is rendered.
using System;
using MiviTro.Geometry;
using MiviTro.Serialize;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;

namespace MiviTro.Professional.vdFigures
{
    public class vdDimension : vdFigure
    {
        double? arrowSize, textHeight, textDist, ext1, ext2;

        public VdConstDimType dimType { get; set; }
        /// <summary>
        /// Rotated/aligned: the two measured points. Angular: the two points on the arms, with the
        /// vertex in DefPoint3. Radial: centre and point on the circle. Diameter: two opposite points.
        /// </summary>
        public gPoint DefPoint1 { get; set; } = new gPoint();
        public gPoint DefPoint2 { get; set; } = new gPoint();
        public gPoint DefPoint3 { get; set; } = new gPoint();
        public gPoint DefPoint4 { get; set; } = new gPoint();
        public gPoint LinePosition { get; set; } = new gPoint();
        public gPoint TextPosition { get; set; } = new gPoint();
        /// <summary>Radians (rotated dimensions).</summary>
        public double Rotation { get; set; }
        public vdDimstyle Style { get; set; }
        public vdTextstyle TextStyle { get; set; }
        /// <summary>Text override; empty shows the measurement, "&lt;&gt;" inside it stands for the measurement.</summary>
        public string dimText { get; set; } = "";
        public VdConstDimTextMovement TextMovement { get; set; }
        public VdConstDimTextVerJust TextVerJust { get; set; }
        public VdConstDimTextHorRot TextHorRotation { get; set; }
        public bool UsingDefaultTextPosition { get; set; } = true;

        public double ArrowSize { get { return arrowSize ?? (Style != null ? Style.ArrowSize * Style.ScaleFactor : 0); } set { arrowSize = value; } }
        public double TextHeight { get { return textHeight ?? (Style != null ? Style.TextHeight * Style.ScaleFactor : 0); } set { textHeight = value; } }
        public double TextDist { get { return textDist ?? (Style != null ? Style.TextDist * Style.ScaleFactor : 0); } set { textDist = value; } }
        public double ExtLineDist1 { get { return ext1 ?? (Style != null ? Style.ExtLineDist1 * Style.ScaleFactor : 0); } set { ext1 = value; } }
        public double ExtLineDist2 { get { return ext2 ?? (Style != null ? Style.ExtLineDist2 * Style.ScaleFactor : 0); } set { ext2 = value; } }

        public override void setDocumentDefaults()
        {
            base.setDocumentDefaults();
            if (Document == null) return;
            Style = Document.ActiveDimStyle;
            TextStyle = Style != null ? Document.TextStyles.FindName(Style.TextStyle) ?? Document.ActiveTextStyle : Document.ActiveTextStyle;
        }

        /// <summary>The measured value: a length, or for angular dimensions an angle in radians.</summary>
        public double Measurement
        {
            get
            {
                switch (dimType)
                {
                    case VdConstDimType.Rotated:
                        return Math.Abs((DefPoint2.x - DefPoint1.x) * Math.Cos(Rotation) + (DefPoint2.y - DefPoint1.y) * Math.Sin(Rotation));
                    case VdConstDimType.Angular:
                        double a = Math.Abs(Globals.Angle(DefPoint3, DefPoint2) - Globals.Angle(DefPoint3, DefPoint1));
                        return a > Math.PI ? 2 * Math.PI - a : a;
                    default:
                        return DefPoint1.Distance2D(DefPoint2);
                }
            }
        }

        /// <summary>The measurement as the style formats it (scale, precision, suffix).</summary>
        public string GetdimDefaultText()
        {
            int prec = Style != null ? Style.DecimalPrecision : 2;
            if (dimType == VdConstDimType.Angular)
                return Math.Round(Measurement * 180 / Math.PI, prec).ToString("F" + prec, Globals.Invariant) + "%%d";
            double v = Measurement * (Style != null ? Style.LinearScaleFactor : 1);
            string s = Math.Round(v, prec).ToString("F" + prec, Globals.Invariant) + (Style != null ? Style.PostString : "");
            if (dimType == VdConstDimType.Radial) s = "R" + s;
            else if (dimType == VdConstDimType.Diameter) s = "%%c" + s;
            return s;
        }
        public string GetDisplayedText() { return string.IsNullOrEmpty(dimText) ? GetdimDefaultText() : dimText.Replace("<>", GetdimDefaultText()); }

        public override gPoints Outline()
        {
            gPoints p = new gPoints { new gPoint(DefPoint1), new gPoint(DefPoint2), new gPoint(LinePosition) };
            if (dimType == VdConstDimType.Angular) p.Add(new gPoint(DefPoint3));
            if (!UsingDefaultTextPosition) p.Add(new gPoint(TextPosition));
            return p;
        }
        public override void Transformby(Matrix m)
        {
            DefPoint1 = m.Transform(DefPoint1); DefPoint2 = m.Transform(DefPoint2); DefPoint3 = m.Transform(DefPoint3); DefPoint4 = m.Transform(DefPoint4);
            LinePosition = m.Transform(LinePosition); TextPosition = m.Transform(TextPosition); Rotation += m.RotationZ;
        }
        protected override void CopyParts()
        {
            DefPoint1 = new gPoint(DefPoint1); DefPoint2 = new gPoint(DefPoint2); DefPoint3 = new gPoint(DefPoint3); DefPoint4 = new gPoint(DefPoint4);
            LinePosition = new gPoint(LinePosition); TextPosition = new gPoint(TextPosition);
        }
        internal override void Save(Props p)
        {
            base.Save(p);
            p.Set("dimtype", (int)dimType); p.Set("def1", DefPoint1); p.Set("def2", DefPoint2); p.Set("def3", DefPoint3); p.Set("def4", DefPoint4);
            p.Set("linepos", LinePosition); p.Set("textpos", TextPosition); p.Set("rotation", Rotation); p["dimtext"] = dimText ?? "";
            if (Style != null) p["dimstyle"] = Style.Name; if (TextStyle != null) p["style"] = TextStyle.Name;
            p.Set("movement", (int)TextMovement); p.Set("tvjust", (int)TextVerJust); p.Set("throt", (int)TextHorRotation); p.Set("deftextpos", UsingDefaultTextPosition);
            if (arrowSize.HasValue) p.Set("arrow", arrowSize.Value); if (textHeight.HasValue) p.Set("theight", textHeight.Value);
            if (textDist.HasValue) p.Set("tdist", textDist.Value); if (ext1.HasValue) p.Set("ext1", ext1.Value); if (ext2.HasValue) p.Set("ext2", ext2.Value);
        }
        internal override void Load(Props p)
        {
            base.Load(p);
            dimType = (VdConstDimType)p.Int("dimtype"); DefPoint1 = p.Pt("def1"); DefPoint2 = p.Pt("def2"); DefPoint3 = p.Pt("def3"); DefPoint4 = p.Pt("def4");
            LinePosition = p.Pt("linepos"); TextPosition = p.Pt("textpos"); Rotation = p.Dbl("rotation"); dimText = p["dimtext"];
            if (p.Has("dimstyle")) Style = Document.DimStyles.FindName(p["dimstyle"]); if (p.Has("style")) TextStyle = Document.TextStyles.FindOrAdd(p["style"]);
            TextMovement = (VdConstDimTextMovement)p.Int("movement"); TextVerJust = (VdConstDimTextVerJust)p.Int("tvjust"); TextHorRotation = (VdConstDimTextHorRot)p.Int("throt"); UsingDefaultTextPosition = p.Bool("deftextpos");
            if (p.Has("arrow")) arrowSize = p.Dbl("arrow"); if (p.Has("theight")) textHeight = p.Dbl("theight");
            if (p.Has("tdist")) textDist = p.Dbl("tdist"); if (p.Has("ext1")) ext1 = p.Dbl("ext1"); if (p.Has("ext2")) ext2 = p.Dbl("ext2");
        }
    }
}
