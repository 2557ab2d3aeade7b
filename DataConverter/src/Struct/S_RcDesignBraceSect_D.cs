/*
 * Holds the rebar layout and required steel areas for a brace section. SetDefaultData fills the
 * layout from the current rebar reference.
 */
using DataConverter.Struct;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;

namespace DataConverter.Struct
{
    public struct S_RcDesignBraceSect_D
    {
        // 철근 개수
        public S_REBAR_NUMBERTYPE_D CornerBar;

        public S_REBAR_NUMBERTYPE_D MidMajorAxisBar;

        public S_REBAR_NUMBERTYPE_D MidMinorAxisBar;
        
        //  간격
        public S_REBAR_SPACETYPE_D MajorStirrupBar;
        
        public S_REBAR_SPACETYPE_D MinorStirrupBar;

        //  요구 보강재 면적 (단면상하, 중  주축-약축, 띠철근)
        public double ReqCornerAs;

        public double ReqMajorAxisAs;

        public double ReqMinorAxisAs;

        public double ReqStirrupAs;

        public double Covering;

        public void SetDefaultData()
        {
            // All default bars use the diameter name that the current rebar reference returns for
            // 10, so the defaults follow whichever reference is active.
            RebarReference rebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            string strDiaName = rebarRef.GetDiaName(10);
            S_REBAR_NUMBERTYPE_D numbertypeData = new S_REBAR_NUMBERTYPE_D();
            numbertypeData.SetData(strDiaName, 4);

            S_REBAR_NUMBERTYPE_D numbertype2Data = new S_REBAR_NUMBERTYPE_D();
            numbertype2Data.SetData(strDiaName, 2);

            S_REBAR_SPACETYPE_D spaceTypeData = new S_REBAR_SPACETYPE_D();
            spaceTypeData.SetData(strDiaName, 0.2);

            // The corners get 4 bars and each middle face gets 2. Both stirrup directions share a
            // spacing of 0.2.
            this.CornerBar = numbertypeData;
            this.MidMajorAxisBar = numbertype2Data;
            this.MidMinorAxisBar = numbertype2Data;
            this.MajorStirrupBar = spaceTypeData;
            this.MinorStirrupBar = spaceTypeData;

            // Only the four required areas are reset here. Covering is not assigned, so a default
            // call keeps any cover value already stored.
            this.ReqCornerAs = 0;
            this.ReqMajorAxisAs = 0.01;
            this.ReqMinorAxisAs = 0.01;
            this.ReqStirrupAs = 0.001;
        }
    }
}
