namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// A CAD drawing style that keeps where its dialog was last shown (key plan and slab drawings).
    /// </summary>
    public interface CADDrawingData
    {
        System.Drawing.Point DialogLocation { get; set; }
    }
}
