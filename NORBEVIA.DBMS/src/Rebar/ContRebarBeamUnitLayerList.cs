/*
 * Holds bar-unit layers as an ordered list, with no added behavior.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    using System.Collections.Generic;

    public class ContRebarBeamUnitLayerList : List<ContRebarBeamUnitLayer>
    {
    }
}
