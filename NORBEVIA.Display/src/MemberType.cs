namespace NORBEVIA.Display
{
   /// <summary>
   /// 배근 참조 구현에 참조하는 더미들.
   /// </summary>
   public enum MemberType
   {
      /// <summary>
      /// Explicit values keep these members stable if they are stored or cast as integers.
      /// </summary>
      Column = 0,
      ConnectedGirder = 1,
      ConnectedBrace = 2,
      CrossGirder = 3
   }
}
