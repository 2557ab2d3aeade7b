/*
 * Holds the fixed table names that the data classes use. Each class assigns one name to tableName
 * in its constructor and gets its database from DBPool there. C_DesignMaterial and C_ProjectInfo
 * pair their names with ModelDB, and C_SlabMember pairs its name with SlabDB. The fields are
 * static readonly, so they are set once when the type initializes. Changing a value points every
 * class that reads it at a different table.
 */
namespace DataConverter
{
	public class TableNameDic
	{
		public static readonly string NodeTableName = "NodeTable"; // 節點
		/// <summary>
		/// C_ProjectInfo reads this name in its constructor and pairs it with the ModelDB database.
		/// </summary>
		public static readonly string ProjectInfoTableName = "ProjectInfoTable"; // 프로젝트 정보

		public static readonly string SectionTableName = "SectionTable"; //Table 名 - 斷面

		public static readonly string ThicknessTableName = "ThicknessTable"; 

		public static readonly string BeamMemberTableName	= "BeamMemberTable"; // 보
		public static readonly string ColumnMemberTableName	= "ColumnMemberTable"; // 기둥(크로스바)
		public static readonly string BraceMemberTableName	= "BraceMemberTable"; // 가새
		public static readonly string WallMemberTableName	= "WallMemberTable"; // 벽체

		public static readonly string ElementTableName = "ElementTable";

		public static readonly string FloorTableName = "FloorTable";
		public static readonly string FloorCommonTableName = "FloorCommonTable";

		/// <summary>
		/// C_DesignMaterial reads this name in its constructor and pairs it with the ModelDB
		/// database.
		/// </summary>
		public static readonly string DesignMaterialTableName = "DesignMaterialTable";

		public static readonly string BeamEndRlsTableName = "BeamEndRlsTable"; // 보 웹 遞관절 table 명 보 양단 MY MZ 있는 경우 (설계에서 체크한다)

		// 스래브하중
		public static readonly string FloorLoadBoundaryTableName = "FloorLoadBoundaryTable"; // 스래브 하중 구역 Table 명

		// Slab(Mesh)
		public static readonly string SlabMemberTableName = "SlabMemberTable"; // 스래브 MAT”
		/// <summary>
		/// Each name is a distinct string, so no two data classes that use different fields share
		/// one table.
		/// </summary>
		public static readonly string SlabOpeningTableName = "SlabOpeningTable"; // 스래브 MOPEN”

		public static readonly string DesignCodeTableName = "DesignCodeTable";

		public static readonly string RcDesignBeamTableName = "RcDesignBeamTable";
		public static readonly string RcDesignColumnTableName = "RcDesignColumnTable";
		public static readonly string RcDesignBraceTableName = "RcDesignBraceTable";
		public static readonly string RcDesignWallTableName = "RcDesignWallTable";
		public static readonly string RcDesignIsoFootingTableName = "RcDesignIsoFootingTable";

		public static readonly string RcDesignBeamSectTableName = "RcDesignBeamSectTable";
		public static readonly string RcDesignColumnSectTableName = "RcDesignColumnSectTable";
		public static readonly string RcDesignBraceSectTableName = "RcDesignBraceSectTable";
		public static readonly string RcDesignWallThikTableName = "RcDesignWallThikTable"; // 벽철근제원 Table 명

		public static readonly string MeshedSlabTableName = "MeshedSlabTable"; 	// 스래브
		public static readonly string SlabRebarTableName = "SlabRebarTable"; 	// 스래브철근배치 Table 명

	}
}
