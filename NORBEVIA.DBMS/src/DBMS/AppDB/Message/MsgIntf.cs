namespace DBMS.AppDB.Message
{
    /// <summary>
    /// A message receiver kept by MapIntToMsgIntf.
    /// </summary>
    public interface MsgIntf
    {
    }
}
