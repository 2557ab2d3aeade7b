/*
 * A table type for meshed slabs that declares version 100, with an empty conversion step.
 */
namespace DataConverter.Table
{
    public class T_MeshedSlab : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_MeshedSlab()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
