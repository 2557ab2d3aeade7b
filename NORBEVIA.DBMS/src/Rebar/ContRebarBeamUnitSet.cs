/*
 * Groups the top, bottom and side layer lists for one bar set. The constructor creates all three
 * lists, so callers can add layers right away.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    public class ContRebarBeamUnitSet
    {
        public ContRebarBeamUnitLayerList TopRebarUnitLayerList;
        public ContRebarBeamUnitLayerList BotRebarUnitLayerList;
        public ContRebarBeamUnitLayerList SideRebarUnitLayerList;

        
        public ContRebarBeamUnitSet()
        {
            TopRebarUnitLayerList = new ContRebarBeamUnitLayerList();
            BotRebarUnitLayerList = new ContRebarBeamUnitLayerList();
            SideRebarUnitLayerList = new ContRebarBeamUnitLayerList();
        }
        /// <summary>
        /// Empties the three lists in place, so anyone already holding one of them still refers to
        /// the same list.
        /// </summary>
        public void Clear()
        {
            TopRebarUnitLayerList.Clear();
            BotRebarUnitLayerList.Clear();
            SideRebarUnitLayerList.Clear();
        }
    }
}
