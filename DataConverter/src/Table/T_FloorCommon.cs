/*
 * Table class for shared floor data. It sets 100 as its latest version and has an empty conversion
 * override.
 */
using NORBEVIA.DB.Core;
using Base = NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Table
{
    public class T_FloorCommon: Base.TableBase
    {
        public T_FloorCommon()
        {
            this.latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {
        }
    }
}
