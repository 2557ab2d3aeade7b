namespace NORBEVIA.Display
{
   /// <summary>
   /// 리치에디터에 사용되는 텍스트출력 위치
   /// </summary>
   public enum Pos
   {
      /// <summary>
      /// Where text is placed in the rich editor output.
      /// </summary>
      TopLeft,
      BotRight
   }
}
