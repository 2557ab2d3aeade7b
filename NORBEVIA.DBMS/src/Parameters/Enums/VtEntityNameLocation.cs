namespace DBMS.AppDB.DataClass.Parameters.Enums
{
    /// <summary>
    /// LEFT_TOP is 0 and is the default. The first word gives the anchor side and the second gives
    /// the output direction.
    /// </summary>
    public enum VtEntityNameLocation
    {
        LEFT_TOP,      // 위쪽으로 출력시 왼쪽 기준으로 출력
        RIGHT_TOP,     // 위쪽으로 출력시 오른쪽 기준으로 출력
        LEFT_BOTTOM,   // 아래쪽으로 출력시 왼쪽 기준으로 출력
        RIGHT_BOTTOM,  // 아래쪽으로 출력시 오른쪽 기준으로 출력        
    }    
}
