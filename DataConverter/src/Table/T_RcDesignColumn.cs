/*
 * Declares a table whose latest version is 100; converting to it does nothing.
 */
namespace DataConverter.Table
{
    public class T_RcDesignColumn : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_RcDesignColumn()
        {
            latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {
        }
    }
}
