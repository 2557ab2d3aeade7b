/*
 * A table type for RC wall design rows that declares latest version 100, with a conversion step
 * that does nothing.
 */
namespace DataConverter.Table
{
    public class T_RcDesignWall : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_RcDesignWall()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
            // not implemented.
        }
    }
}
