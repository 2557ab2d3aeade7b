namespace NORBEVIA.Display
{
   /// <summary>
   /// Column Section의 prt 단면을 분류한다.
   /// </summary>
   public enum ColSectPart
   {
      /// <summary>
      /// Beam끼리 합쳐지는 부분, 가장큰 Beam의 Column Interval 만큼의 범위
      /// </summary>
      BeamColumnConn,
      /// <summary>
      /// EndI
      /// </summary>
      EndI,
      /// <summary>
      /// EndJ
      /// </summary>
      EndJ,
      /// <summary>
      /// Factor 따라 계산된 가운데 middle Pos 부터 FloorLine 까지
      /// </summary>
      Middle
   }
}
