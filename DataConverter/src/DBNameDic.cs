/*
 * String constants for the model, design and slab database names; the slab name matches
 * SlabDB.Name.
 */
namespace DataConverter
{
    public class DBNameDic
    {
        public DBNameDic()
        { }

        public const string ModelDBName = "ModelDB";
        public const string DesignDBName = "DesignDB";
        public const string SlabDBName = "SlabDB";
    }
}
