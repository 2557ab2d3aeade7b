/*
 * Table class for nodes in a floor. It declares version 100 as the latest, and its
 * ConvertToLatestVersion override contains no steps.
 */
using Base = NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core;
using Class = DataConverter.Class;
using Struct = DataConverter.Struct;

namespace DataConverter.Table
{
    public class T_NodesInFloor: Base.TableBase
    {
        public T_NodesInFloor()
        {
            this.latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {
        }
    }
}
