/*
 * A table type for floors that declares latest version 100, with a conversion step that has no
 * body.
 */
namespace DataConverter.Table
{
    public class T_Floor : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_Floor()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
            // not implemented.
        }
    }
}
