/*
 * Table class for RC wall thickness design data. It declares version 100 as the latest, and its
 * ConvertToLatestVersion override contains no steps.
 */
using NORBEVIA.DB.Core;
using Base = NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core.Base;
using DataConverter.Table;
using DataConverter.Struct;

namespace DataConverter.Table
{
    public class T_RcDesignWallThik: Base.TableBase
    {
        public T_RcDesignWallThik()
        {
            this.latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {
        }
    }
}
