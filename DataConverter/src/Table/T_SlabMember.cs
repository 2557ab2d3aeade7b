/*
 * Slab member table that marks version 100 as latest, with an empty ConvertToLatestVersion.
 */
using NORBEVIA.DB.Core.Base;


namespace DataConverter.Table
{
    public class T_SlabMember : TableBase
    {
        public T_SlabMember()
            : base()
        {
            latestVersion = 100;
        }
        public override void ConvertToLatestVersion()
        {

        }
    }
}
