/*
 * A table type for brace members that declares latest version 100, with a conversion step that
 * does nothing.
 */
namespace DataConverter.Table
{
    public class T_BraceMember : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_BraceMember()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
            // not implemented.
        }
    }
}
