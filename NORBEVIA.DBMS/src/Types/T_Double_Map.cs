namespace DBMS.AppDB.DataClass.Types
{
    using System.Collections.Generic;

    /// <summary>
    /// Keyed double map (e.g. a floor key to a height).
    /// </summary>
    public class T_Double_Map : Dictionary<int, double>
    {
    }
}
