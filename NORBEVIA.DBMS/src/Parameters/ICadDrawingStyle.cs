using DBMS.AppDB.DataClass.Types;
using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 도면 생성에 필요한 Style 파라메타 정보
    /// </summary>
    public interface ICadDrawingStyle
    {
        /// <summary>
        /// Row Table 등에 추가되어 있는 Extended Property Group 중
        /// 다음 형태의 Group Name 을 검색한다.
        /// </summary>
        /// <returns></returns>
        string NextXPropGroupName { get; }

        /// <summary>
        /// Read-only here. Only the modify mode, modify name and insert position have setters.
        /// </summary>
        string CurrentXPropGroupName { get;}

        bool CurrentModifyMode { get; set;}

        string CurrentModifyName { get; set;}

        /// <summary>
        /// Read-only and separate from CurrentXPropGroupName. It is the group name to use once the
        /// insert position has been applied.
        /// </summary>
        string CurrentXPropGroupNameReflectedNewInsertPos { get; }

        /// <summary>
        /// Insert point X, used together with InsertPosY.
        /// </summary>
        double InsertPosX { get; set; }

        double InsertPosY { get; set; }
    }
}
