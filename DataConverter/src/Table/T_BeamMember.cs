/*
 * Beam-member table at version 100, whose conversion override has no steps.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_BeamMember : TableBase
    {
        public T_BeamMember()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
