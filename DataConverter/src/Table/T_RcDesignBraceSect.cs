/*
 * RC brace section design table with table version 100 and an empty conversion step.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using NORBEVIA.Code;


namespace DataConverter.Table
{ 
    public class T_RcDesignBraceSect : TableBase
    {
        public T_RcDesignBraceSect()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
