/*
 * Declares a list type and a string-keyed SortedDictionary type for SteelMatlBOM records; the map
 * keeps its entries ordered by key.
 */
using System.Collections.Generic;
using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.BOM
{
    #region SteelMatlBOM
    public class SteelMatlBOMList : List<SteelMatlBOM>
    {
        public SteelMatlBOMList()
        {
        }
    }

    public class SteelMatlBOMMap : SortedDictionary<string, SteelMatlBOM>
    {
        public SteelMatlBOMMap()
        {
        }
    }
    
    #endregion SteelMatlBOM
}
