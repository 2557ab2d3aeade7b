/*
 * A table type for floor load boundaries that declares latest version 100, with an empty
 * conversion step.
 */
namespace DataConverter.Table
{
    public class T_FloorLoadBoundary : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_FloorLoadBoundary()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
