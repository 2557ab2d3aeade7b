namespace NORBEVIA.Display
{
   /// <summary>
   /// 축블록이 배치될 선의 시/종단 여부.
   /// </summary>
   public enum AxisSymbolLocation
   {
      /// <summary>
      /// 시/종단에 배치 되지 않음
      /// </summary>
      None,
      /// <summary>
      /// 시작단
      /// </summary>
      Start,
      /// <summary>
      /// 종단
      /// </summary>
      End,
      /// <summary>
      /// 시/종단
      /// </summary>
      Both
   }
}
