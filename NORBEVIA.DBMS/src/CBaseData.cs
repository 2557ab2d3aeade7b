/*
 * Empty application-level base for data records, deriving from DB_CData.
 */
namespace DBMS.AppDB.DataClass
{  // CBaseData.cs

	class CBaseData : DB_CData 
	{ 
	}
}
