/// Connect 된 부재가 교차될때 생기는 Shape
/// Beam이 Column에서 가지는 면의 역할을 기준으로 분류
namespace NORBEVIA.Display
{
   /// <summary>
   /// Beam 인접부재간 접합시 참조.
   /// Beam이 연결 될 때의 형상.
   /// </summary>
   public enum MembConnectShape
   {
      /// <summary>
      /// 오른쪽에 다른 Beam  또는 Brace이 하나만 걸릴때, 
      /// </summary>
      T_Master,
      /// <summary>
      /// 양쪽에 다른 Beam  또는 Brace이 Parrel하게 걸릴때
      /// </summary>
      T_MasterParrel,
      /// <summary>
      /// 선대면 Beam이 뒤대면 Beam에 걸릴때,
      /// </summary>
      T_Slave,
      /// <summary>
      /// 왼쪽에 다른 Beam  또는 Brace이 하나만 걸릴때,
      /// </summary>
      L_Master,
      /// <summary>
      /// 현재 Beam의 오른쪽에서 작은 Beam이 뒤대면 Beam에 걸릴때,
      /// </summary>
      L_Slave,
      /// <summary>
      /// 왼쪽과 오른쪽에 다른 Beam 또는 Brace이 Parrel하게 걸릴때,
      /// </summary>
      I_Master,
      /// <summary>
      /// 현재 Beam 의 양쪽에서 작은 Beam이 뒤대면 Beam에 걸릴때,
      /// </summary>
      I_Slave,
      /// <summary>
      /// Cross-shaped joint where members meet from all four sides, with this beam as master.
      /// </summary>
      X_Master,
      /// <summary>
      /// 앞, 뒤대면 모두 연결될때
      /// </summary>
      X_Slave,
      /// <summary>
      /// No connection shape decided (yet).
      /// </summary>
      NotDefined,
      None = NotDefined
   }
}
