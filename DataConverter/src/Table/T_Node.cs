/*
 * Node table whose latest version is 100, with a ConvertToLatestVersion that performs no
 * conversion steps.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_Node : TableBase
    {
        public T_Node()
            : base()
        {
            latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {

        }
    }
}
