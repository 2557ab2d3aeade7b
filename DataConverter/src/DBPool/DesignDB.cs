/*
 * Defines the design database, whose schema version is 200. The constructor adds the design
 * tables, each under its TableNameDic name, and then registers the database with the DBMS instance
 * under "DesignDB". The C_* wrappers look it up by that name, so a DesignDB must exist before
 * them.
 */
using System;
using NORBEVIA.DB.Core;
using DataConverter.Class;

namespace DataConverter.DBPool
{
    public class DesignDB : DBCore   
    {
        #region ctor
        public DesignDB()
        {
            // Target schema version for this database; table-level versions are set separately in
            // each table's constructor.
            latestVersion = 200;

            // table
            this.Table.Add(TableNameDic.DesignCodeTableName, new Table.T_DesignCode());
            this.Table.Add(TableNameDic.RcDesignBeamTableName, new Table.T_RcDesignBeam());
            this.Table.Add(TableNameDic.RcDesignColumnTableName, new Table.T_RcDesignColumn());
            this.Table.Add(TableNameDic.RcDesignBraceTableName, new Table.T_RcDesignBrace());
            this.Table.Add(TableNameDic.RcDesignWallTableName, new Table.T_RcDesignWall());        
            this.Table.Add(TableNameDic.RcDesignIsoFootingTableName, new Table.T_RcDesignIsoFooting());
            this.Table.Add(TableNameDic.RcDesignBeamSectTableName, new Table.T_RcDesignBeamSect());
            this.Table.Add(TableNameDic.RcDesignColumnSectTableName, new Table.T_RcDesignColumnSect());
            this.Table.Add(TableNameDic.RcDesignBraceSectTableName, new Table.T_RcDesignBraceSect());
            this.Table.Add(TableNameDic.RcDesignWallThikTableName, new Table.T_RcDesignWallThik());

            // Registration comes last, so the database is registered only after all its tables
            // have been added. Name is the same key the wrappers pass to GetDB.
            NORBEVIA.DB.Core.DBMS.Instance.RegisterDB(Name, this);
        }
        #endregion // ctor

        # region properties
        /// <summary>
        /// A fixed string, identical for every instance, used both to register the database and to
        /// look it up.
        /// </summary>
        public static string Name
        {
            get
            {
                return "DesignDB";
            }
        }
        # endregion // properties

        #region public method
        public override void ConvertToLatestVersion()
        {            
            uint ver = Version;
        }
        #endregion // public method
    } // DesignDB
}
