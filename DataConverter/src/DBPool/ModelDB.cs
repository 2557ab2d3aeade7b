/*
 * Builds the model database. Its constructor sets the database version to 100, adds one table
 * object per name from TableNameDic, and registers the instance with the DBMS singleton under the
 * name "ModelDB". Registration is the last step, so the instance already holds all its tables when
 * it is registered.
 */
using System;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

using DataConverter.Table;

namespace DataConverter.DBPool
{
    public class ModelDB : DBCore
    {
        public ModelDB()
            : base()
        {
            latestVersion = 100;

            Table.Add( TableNameDic.NodeTableName, new T_Node() );

            Table.Add( TableNameDic.ProjectInfoTableName, new T_ProjectInfo() );
            Table.Add( TableNameDic.SectionTableName, new T_Section() );
            Table.Add( TableNameDic.ThicknessTableName, new T_Thickness() );
            Table.Add( TableNameDic.BeamMemberTableName, new T_BeamMember() );
            Table.Add( TableNameDic.ColumnMemberTableName, new T_ColumnMember() );
            Table.Add( TableNameDic.BraceMemberTableName, new T_BraceMember() );
            Table.Add( TableNameDic.WallMemberTableName, new T_WallMember() );
            Table.Add( TableNameDic.ElementTableName, new T_Element() );
            Table.Add( TableNameDic.FloorTableName, new T_Floor() );
            Table.Add( TableNameDic.FloorCommonTableName, new T_FloorCommon() );

            Table.Add( TableNameDic.DesignMaterialTableName, new T_DesignMaterial() );

            Table.Add( TableNameDic.BeamEndRlsTableName, new T_BeamEndRls() );
            Table.Add( TableNameDic.FloorLoadBoundaryTableName, new T_FloorLoadBoundary() );

            NORBEVIA.DB.Core.DBMS.Instance.RegisterDB( Name, this );
        }

        public static string Name
        {
            get { return "ModelDB"; }
        }

        /// <summary>
        /// Convert to Latest DB Version
        /// </summary>
        public override void ConvertToLatestVersion()
        {
            // Compares the stored Version with latestVersion; when both are 100, no conversion
            // runs.
            uint nCurVer = Version;
            if( latestVersion == nCurVer )
                return; // No Convert
        }

    } // class
} // namespace
