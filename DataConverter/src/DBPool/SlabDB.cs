/*
 * Defines the slab database. Its constructor sets the latest schema version, adds four table
 * objects under their TableNameDic names, and then registers the instance with the DBMS singleton
 * under Name. Constructing it is what makes the database reachable by that name.
 */
using System;

using NORBEVIA.DB.Core;

using DataConverter.Table;

namespace DataConverter.DBPool
{
    /// <summary>
    ///  Slab, Mesh DB
    /// </summary>
    public class SlabDB : DBCore
    {
        public SlabDB()
        {
            latestVersion = 100;

            Table.Add(TableNameDic.SlabMemberTableName, new T_SlabMember());
            Table.Add(TableNameDic.SlabOpeningTableName, new T_SlabOpening());
            Table.Add(TableNameDic.MeshedSlabTableName, new T_MeshedSlab());
			Table.Add(TableNameDic.SlabRebarTableName, new T_SlabRebar());

            // Registration comes after the tables are added, so the database is complete when
            // other code first finds it by name.
            NORBEVIA.DB.Core.DBMS.Instance.RegisterDB(Name, this);
        }

        public static string Name
        {
            get
            {
                return "SlabDB";
            }
        }

        /// <summary>
        /// Override ConvertToLatestVersion()
        /// </summary>
        public override void ConvertToLatestVersion()
        {
            uint ver = Version;

            //ver 1.0.0
            if (ver != 100)
            {
            }
        }
    }
}
