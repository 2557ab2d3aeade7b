using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB.DataClass.Parameters;

namespace DataConverter.Struct
{
    public struct S_RcDesignColumnSect_D
    {
        public S_REBAR_NUMBERTYPE_D CornerBar;
        public S_REBAR_NUMBERTYPE_D MidMajorAxisBar;
        public S_REBAR_NUMBERTYPE_D MidMinorAxisBar;
        public S_REBAR_SPACETYPE_D MajorStirrupBar;
        public S_REBAR_SPACETYPE_D MinorStirrupBar;
        public S_REBAR_SPACETYPE_D MajorStirrupBarM;
        public S_REBAR_SPACETYPE_D MinorStirrupBarM;
        public double ReqCornerAs;
        public double ReqMajorAxisAs;
        public double ReqMinorAxisAs;
        public double ReqStirrupAs;
        public double Covering;
        public double CriticalLengthEndI;
        public double CriticalLengthEndJ;

        /// <summary>
        /// Needs ParaManager to have a current rebar reference, because every bar takes the
        /// diameter name that GetDiaName returns for 10. Corner bars get count 4, both mid-axis
        /// bars get count 2, and all four stirrup fields get spacing 0.2. Covering is not assigned
        /// here and keeps its prior value.
        /// </summary>
        public void SetDefaultData()
        {
            DBMS.AppDB.DataClass.Parameters.RebarReference baseRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            string rebarDia = baseRef.GetDiaName( 10 );
            S_REBAR_NUMBERTYPE_D TempNumberData = new S_REBAR_NUMBERTYPE_D();
            TempNumberData.SetData( rebarDia, 4 );
            S_REBAR_NUMBERTYPE_D MiddleNumberData = new S_REBAR_NUMBERTYPE_D();
            MiddleNumberData.SetData( rebarDia, 2 );
            S_REBAR_SPACETYPE_D TempSpaceData = new S_REBAR_SPACETYPE_D();
            TempSpaceData.SetData( rebarDia, 0.2 );
            CornerBar = TempNumberData;
            MidMajorAxisBar = MiddleNumberData;
            MidMinorAxisBar = MiddleNumberData;
            MajorStirrupBar = TempSpaceData;
            MinorStirrupBar = TempSpaceData;
            MajorStirrupBarM = TempSpaceData;
            MinorStirrupBarM = TempSpaceData;

            ReqCornerAs = 0.0;
            ReqMajorAxisAs = 0.01;
            ReqMinorAxisAs = 0.01;
            ReqStirrupAs = 0.001;
            CriticalLengthEndI = 500;
            CriticalLengthEndJ = 500;
        }
    }
}
