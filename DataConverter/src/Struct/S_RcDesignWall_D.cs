/*
 * Wall design data covering end, vertical and horizontal rebar, each with zigzag and double flags,
 * plus depths and required steel areas. SetDefaultData fills the rebar groups and flags from the
 * current rebar reference.
 */
using System;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_RcDesignWall_D
    {
        // Wall의 양 끝에 들어가는 수직 철근 정보.
        public S_REBAR_ENDTYPE_D EndRebar;
        public Boolean isEndRebarZigZag;
        public Boolean isEndRebarDouble;

        // Wall의 수직 철근 정보 - 양끝단 포함 전부.
        public S_REBAR_SPACETYPE_D VerticalRebar;
        public Boolean IsVerticalRebarZigZag;
        public Boolean IsVerticalRebarDouble;

        public S_REBAR_SPACETYPE_D HorizontalRebar;
        public Boolean IsHorizontalRebarZigZag;
        public Boolean IsHorizontalRebarDouble;

        public Double Dw;        // d
        public Double De;       // de

        public Double ReqAsEnd;
        public Double ReqAsVertical;
        public Double ReqAsHorizontal;
        /// <summary>
        /// Needs ParaManager to have a current rebar reference. All three rebar groups use the
        /// diameter name for 10 with spacing 0.2, and the end rebar also gets 4. Vertical and
        /// horizontal rebar receive the same value. Dw, De and the required areas are not assigned.
        /// </summary>
        public void SetDefaultData()
        {
            DBMS.AppDB.DataClass.Parameters.RebarReference baseRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            string rebarDia = baseRef.GetDiaName( 10 );

			// 초기화 
            S_REBAR_ENDTYPE_D TempEndData = new S_REBAR_ENDTYPE_D();
            TempEndData.SetData( rebarDia, 0.2, 4 );

            S_REBAR_SPACETYPE_D TempSpaceData = new S_REBAR_SPACETYPE_D();
            TempSpaceData.SetData( rebarDia, 0.2 );

			EndRebar = TempEndData;

			VerticalRebar = TempSpaceData;

			HorizontalRebar = TempSpaceData;

			isEndRebarZigZag = false;
			isEndRebarDouble = true;

			IsVerticalRebarZigZag = false;
			IsVerticalRebarDouble = true;

			IsHorizontalRebarZigZag = false;
			IsHorizontalRebarDouble = true;
        }
    }
}
