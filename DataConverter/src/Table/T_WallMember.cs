/*
 * A table type for wall members that declares latest version 100, with a conversion step that
 * performs no work.
 */
namespace DataConverter.Table
{
    public class T_WallMember : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_WallMember()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
            // not implemented.
        }
    }
}
