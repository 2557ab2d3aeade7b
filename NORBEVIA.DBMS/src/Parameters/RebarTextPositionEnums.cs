using System;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 배근 텍스트 출력 제어 옵션
    /// </summary>
    public enum SlabRebarTextDisplayType
    {
        /// <summary>
        /// 배근 텍스트 출력 제어-출력하지 않음
        /// </summary>
        None,
        /// <summary>
        /// 배근 텍스트 출력 제어-모든 배근 출력
        /// </summary>
        All,
        /// <summary>
        /// 배근 텍스트 출력 제어-상부배근만 출력
        /// </summary>
        Top,
        /// <summary>
        /// 배근 텍스트 출력 제어-중앙배근만 출력
        /// </summary>
        Center,
        /// <summary>
        /// 배근 텍스트 출력 제어-하부배근만 출력
        /// </summary>
        Bottom,
        /// <summary>
        /// 배근 텍스트 출력 제어-가장 긴 배근만 출력
        /// </summary>
        Longest,
        /// <summary>
        /// 배근 텍스트 출력 제어-지정구간만 출력
        /// </summary>
        Range,
        /// <summary>
        /// 배근 텍스트 출력 제어-라인별로 출력
        /// </summary>
        Multiple,
        /// <summary>
        /// 배근 텍스트 출력 제어- 배근 범위 끝에서만 표기
        /// </summary>
        OnBounary        
    }

    /// <summary>
    /// 범위내 배근 텍스트 출력 위치
    /// </summary>
    public enum SlabRebarTextPosition
    {
        /// <summary>
        /// 텍스트 특정위치 미정의
        /// </summary>
        None,
        /// <summary>
        /// 텍스트 왼쪽, 위 위치
        /// </summary>
        LeftTop,
        /// <summary>
        /// 텍스트 왼쪽, 아래 위치
        /// </summary>
        LeftBot,
        /// <summary>
        /// 텍스트 중앙, 위 위치
        /// </summary>
        CenterTop,
        /// <summary>
        /// 텍스트 중앙, 아래 위치
        /// </summary>
        CenterBot,
        /// <summary>
        /// 텍스트 오른쪽, 위 위치
        /// </summary>
        RightTop,
        /// <summary>
        /// 텍스트 오른쪽, 아래 위치
        /// </summary>
        RightBot
    }
}
