/*
 * Accumulates continuous-beam rebar quantities for tables in one process-wide instance, keyed
 * first by floor ID and then by bar diameter. The summation methods fetch or create the matching
 * entry and add to it. GetContRebarData hands back one floor's entries sorted by diameter. Totals
 * grow across calls until the dictionary itself is cleared.
 */
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Rebar
{
    // 连梁钢筋数量单例（表格统计专用）
    public class ContRebarQuantManager : SortedDictionary<int, SortedDictionary<int, ContRebarQuantInfo>>
    {
        #region// 单例构建
        private static ContRebarQuantManager instance;

        /// <summary>
        /// Created on first access; every caller after that shares the same dictionary.
        /// </summary>
        public static ContRebarQuantManager Instance //单件实例的全局访问点
        {
            get
            {
                if (instance == null)
                {
                    instance = new ContRebarQuantManager();
                }

                return instance;
            }
        }
        #endregion

        // 构造累加长度
        public void SummationRebarLength(int floorID, int dia, double rebarLength)
        {
            // 错误保护
            if (Double.IsInfinity(rebarLength) || Double.IsNaN(rebarLength))
            {
                return;
            }

            // NaN or infinite lengths are dropped before any entry is created, so a bad value
            // neither alters totals nor adds an empty floor or diameter.
            ContRebarQuantInfo rebarInfo = GetContRebarQuantInfo(floorID, dia);
            rebarInfo.TotalSumOriginLength += rebarLength;
        }

        // 构造累加拼接长度
        public void SummationRebarJointLength(int floorID, int dia, double rebarJointLength)
        {
            // 错误保护
            if (Double.IsInfinity(rebarJointLength) || Double.IsNaN(rebarJointLength))
            {
                return;
            }

            ContRebarQuantInfo rebarInfo = GetContRebarQuantInfo(floorID, dia);

            // Below 36 the joint counts as lap length and is added to both the overall and the
            // joint totals; 36 and above adds one to the joint count instead. Example: dia 25 with
            // 1200 adds 1200 to each total, while dia 40 adds 1 to the joint count whatever the
            // length.
            if (dia < 36)
            {
                rebarInfo.TotalSumOriginLength += rebarJointLength;
                rebarInfo.TotalSumJointLength += rebarJointLength;
            }
            else
            {
                rebarInfo.TotalSumJointNumber++;
            }
        }

        // 取得连梁钢筋数量集合（一个Story Page一个数量集合）
        public SortedDictionary<int, ContRebarQuantInfo> GetContRebarData(int floorID)
        {
            SortedDictionary<int, ContRebarQuantInfo> tempRebarDataGroup;

            // Returns null for a floor with no recorded rebar, so callers must check before
            // iterating.
            if (!this.TryGetValue(floorID, out tempRebarDataGroup))
            {
                return null;
            }

            return tempRebarDataGroup;
        }

        // 取得连梁数量单例
        private ContRebarQuantInfo GetContRebarQuantInfo(int floorID, int dia)
        {
            // 不包含对应的楼数，初始化二级类表
            if (!this.ContainsKey(floorID))
            {
                // Both levels are created on demand, so the lookups that follow find the entry.
                this.Add(floorID, new SortedDictionary<int, ContRebarQuantInfo>());
            }

            // 不包含对应的钢筋直径，初始化三级类表
            if (!this[floorID].ContainsKey(dia))
            {
                this[floorID].Add(dia, new ContRebarQuantInfo());
            }

            // 取得二级类表
            SortedDictionary<int, ContRebarQuantInfo> tempRebarLine;

            if (!this.TryGetValue(floorID, out tempRebarLine))
            {
                return null;
            }

            // 取得三级类表
            ContRebarQuantInfo tempRebarInfo;

            if (!tempRebarLine.TryGetValue(dia, out tempRebarInfo))
            {
                return null;
            }

            return tempRebarInfo;
        }
    }

    // 连梁钢筋数量单元（表格统计专用）
    public class ContRebarQuantInfo
    {
        public double TotalSumOriginLength; // 总长累加值
        public double TotalSumJointLength;  // 总接头累加值
        public int TotalSumJointNumber;     // 总接头数量累加值
    }
}
