/*
 * Declares the RC design beam table with latest version 100; its version conversion does nothing.
 */
namespace DataConverter.Table
{
    public class T_RcDesignBeam : NORBEVIA.DB.Core.Base.TableBase
    {
        public T_RcDesignBeam()
        {
            this.latestVersion = 100;
        }   
        public override void ConvertToLatestVersion()
        {
        }
    }
}
