/*
 * Plain data for one bar unit: the connection type at each end, its length, diameter and a joint
 * flag.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    public class ContRebarBeamUnit
    {
        public EndConnectType LeftEndConnect;
        public EndConnectType RightEndConnect;
        public double RebarLength;        
        public int Dia;
        public bool ExistJoint;
    }
}
