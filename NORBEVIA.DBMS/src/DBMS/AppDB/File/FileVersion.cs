namespace DBMS.AppDB.File
{
    /// <summary>
    /// File versions (yyyymmdd##) that decide what a project file holds.
    /// </summary>
    public enum VERSION
    {
        Ver_2010111200 = 2010111200
    }

    public class FileVersion
    {
        /// <summary>
        /// Country codes kept in the header's Reserve1.
        /// </summary>
        public enum LocalType
        {
            JAPAN = 0,
            TAIWAN = 1
        }
    }
}
