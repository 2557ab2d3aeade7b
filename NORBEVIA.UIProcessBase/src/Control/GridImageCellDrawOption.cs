namespace NORBEVIA.UIProcess.Base.Control
{
    /// <summary> How an image cell draws its image. </summary>
    public enum GridImageCellDrawOption
    {
        /// <summary>Stretched to the cell.</summary>
        FitToCell,
        /// <summary>Drawn at its own size.</summary>
        NoResize,
        /// <summary>Scaled to the cell, keeping its proportions.</summary>
        FitProportionally
    }
}
