
/*
 * Holds design data for an isolated footing tied to one node: foundation type, size, cover, rebar
 * in both directions, required steel areas and pile values.
 */
namespace DataConverter.Struct
{
    public struct S_RcDesignIsoFooting_D
    {
        public S_Node_K DesignNodeKey;       
        public uint FoundationDesignType; //0: Spread Footing, 1: Pile Footing    
        public double[] Size; //length, width, height(size.Length >= 3)
        public double Covering; //(size.Length=1 or size.Length=2: covering, size.Length=4: layered-footing)

        public S_REBAR_SPACETYPE_D XDirRebar;
        public S_REBAR_SPACETYPE_D YDirRebar;
        public double ReqAsXDir;
        public double ReqAsYDir;
        public double PileSize;
        public int PileNumber;

        /// <summary>
        /// Fills in a default spread footing of 1.0 by 1.0 by 0.3 with cover 0.1 and the same P22
        /// at 0.2 rebar setting in X and Y. Required areas and pile fields are left as they were.
        /// </summary>
        public void SetDefaultData(uint nodeKeyVal)
        {
            DesignNodeKey.Value = nodeKeyVal;
            S_REBAR_SPACETYPE_D temp;        


            temp = new S_REBAR_SPACETYPE_D();
            temp.SetData("P22", 0.2);          
            Size = new double[] { 1.0, 1.0, 0.3 };
            Covering = 0.1;
            XDirRebar = temp;
            YDirRebar = temp;           
            FoundationDesignType = 0;
        }
    }   
}
