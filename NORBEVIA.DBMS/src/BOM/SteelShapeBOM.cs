/*
 * Wraps one sorted table from string keys to SteelMatlBOMMap entries; the constructor starts it
 * empty, and the property setter can replace it with another table.
 */
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.BOM
{
    /// <summary>
    /// 鋼骨用量表
    /// </summary>
    public class SteelShapeBOM
    {

        //截面类型扣钢材用量表
        private SortedDictionary<string, SteelMatlBOMMap> _sectShapeMap;
       
        public SortedDictionary<string, SteelMatlBOMMap> SectShapeMap
        {
            get { return _sectShapeMap; }
            set { _sectShapeMap = value; }
        }

        public SteelShapeBOM()
        {
            _sectShapeMap = new SortedDictionary<string, SteelMatlBOMMap>();
        }       
    }
}
