namespace NORBEVIA.Display
{
   /// <summary>
   /// 메인 철근의 위치 상태
   /// </summary>
   public enum MainRebarPositionInSection {
      /// <summary>
      /// Side of the section where the main rebar lies.
      /// </summary>
      Left,
      Right,
      FrontBackLeft,
      FrontBackRight
   }
}
