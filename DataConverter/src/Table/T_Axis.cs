/*
 * A table type for axes that declares latest version 100; ConvertToLatestVersion has an empty
 * body.
 */
namespace DataConverter.Table
{
    public class T_Axis : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_Axis()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
