/*
 * Holds a wall's end, vertical and horizontal rebar, each with zigzag and double flags, plus Dw,
 * De and three required steel areas. SetDefaultData fills the rebar defaults.
 */
using DataConverter.Struct;
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass;

namespace DataConverter.Struct
{
    public struct S_RcDesignWallThik_D
    {
        public S_REBAR_ENDTYPE_D EndRebar;
        public bool isEndRebarZigZag;
        public bool isEndRebarDouble;
        
        public S_REBAR_SPACETYPE_D VerticalRebar;
        public bool IsVerticalRebarZigZag;
        public bool IsVerticalRebarDouble;

        public S_REBAR_SPACETYPE_D HorizontalRebar;
        public bool IsHorizontalRebarZigZag;
        public bool IsHorizontalRebarDouble;

        public double Dw;
        public double De;

        public double ReqAsEnd;
        public double ReqAsVertical;
        public double ReqAsHorizontal;

        public void SetDefaultData()
        {
            RebarReference rebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            // All default bars use the diameter name that the current rebar reference gives for
            // 10. End bars get 0.2 with 4, and the vertical and horizontal bars get a spacing of
            // 0.2.
            string strDiaName = rebarRef.GetDiaName(10);
            S_REBAR_ENDTYPE_D endRebar = new S_REBAR_ENDTYPE_D();
            endRebar.SetData(strDiaName, 0.2, 4);

            S_REBAR_SPACETYPE_D stDefaultSpaceData = new S_REBAR_SPACETYPE_D();
            stDefaultSpaceData.SetData(strDiaName, 0.2);

            this.EndRebar = endRebar;
            this.VerticalRebar = stDefaultSpaceData;
            this.HorizontalRebar = stDefaultSpaceData;

            // Every rebar group defaults to a double, non-zigzag layout. Dw, De and the three
            // required areas are not assigned and keep their previous values.
            isEndRebarZigZag = false;
            isEndRebarDouble = true;

            IsVerticalRebarZigZag = false;
            IsVerticalRebarDouble = true;

            IsHorizontalRebarZigZag = false;
            IsHorizontalRebarDouble = true;
        }
    }
}
