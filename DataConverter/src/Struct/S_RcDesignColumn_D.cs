/*
 * Holds Rc column design values: rebar counts and spacings, required steel areas, cover and the
 * two end lengths. SetDefaultData fills in starting values.
 */
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;

namespace DataConverter.Struct
{
    public struct S_RcDesignColumn_D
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
        public double LcrEndI;
        public double LcrEndJ;

        public void SetDefaultData()
        {
            // Reads the current rebar reference from ParaManager, so the default diameter name
            // depends on the active rebar setting at call time.
            RebarReference rebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            string diaName = rebarRef.GetDiaName(10);
            S_REBAR_NUMBERTYPE_D cornerNum = new S_REBAR_NUMBERTYPE_D();
            // Corner bars default to a count of 4, the mid bars on both axes to 2, and all four
            // stirrup entries to a spacing of 0.2, all with the same diameter name.
            cornerNum.SetData(diaName, 4);

            S_REBAR_NUMBERTYPE_D midNum = new S_REBAR_NUMBERTYPE_D();
            midNum.SetData(diaName , 2);

            S_REBAR_SPACETYPE_D spaceType = new S_REBAR_SPACETYPE_D();
            spaceType.SetData(diaName, 0.2);

            CornerBar = cornerNum;
            MidMajorAxisBar = midNum;
            MidMinorAxisBar = midNum;
            MajorStirrupBar = spaceType;
            MinorStirrupBar = spaceType;
            MajorStirrupBarM = spaceType;
            MinorStirrupBarM = spaceType;
            // Covering is not assigned here and keeps whatever value the struct already had.
            ReqCornerAs = 0;
            ReqMajorAxisAs = 0.01;
            ReqMinorAxisAs = 0.01;
            ReqStirrupAs = 0.001;
            LcrEndI = 500;
            LcrEndJ = 500;
        }
           
    }
}
