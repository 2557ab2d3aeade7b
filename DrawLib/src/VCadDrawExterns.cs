namespace DrawLib
{
    /// <summary>Justify codes of VCadDrawTool.DrawText (tens: 1 left, 2 centre, 3 right; units: 1 bottom, 2 base line, 3 middle, 4 top).</summary>
    public static class VCadDrawExterns
    {
        public enum TextJustify { MiddleLeft = 13, MiddleCenter = 23 }
    }
}
