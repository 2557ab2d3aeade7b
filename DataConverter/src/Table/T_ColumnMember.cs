/*
 * Column-member table set to version 100, whose conversion override has no steps.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Table
{
    public class T_ColumnMember : TableBase
    {
        public T_ColumnMember()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
