namespace NORBEVIA.Display
{
   /// <summary>
   /// 메인 배근의 시작위치
   /// </summary>
   public enum MainRebarStartPosition
   {
      /// <summary>
      /// 층면
      /// </summary>
      FloorLevel = 0,
      /// <summary>
      /// 기둥 중심선
      /// </summary>
      ColumMidLevel,
      /// <summary>
      /// 다음 층에서 이어지는 배근이면,
      /// </summary>
      ContinuedFromMidLevel,
      TopEndOfColumn,
      BottomEndOfColumn
   }
}
