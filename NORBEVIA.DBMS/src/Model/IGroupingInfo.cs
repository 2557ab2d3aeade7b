using System;

namespace DBMS.AppDB.DataClass.Model
{
    public interface IGroupingInfo
    {
        /// <summary>
        /// 구조 Group 을 가지는 System(Project) Type 의 Data 에서 Group 을 Find 하여 해당 Index를 반환한다.
        /// 구조 Group 이 아닐 경우는 0을 반환
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        int FindGroup(string name);

        /// <summary>
        /// Map of the groups that FindGroup searches.
        /// </summary>
        Types.T_KeyList_Map Groups { get; set; }
    }
}
