/*
 * Declares the slab opening table with latest version 100; its version conversion does nothing.
 */
namespace DataConverter.Table
{
    public class T_SlabOpening : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_SlabOpening()
        {
            this.latestVersion = 100;
        }   
        public override void ConvertToLatestVersion()
        {
        }
    }
}
