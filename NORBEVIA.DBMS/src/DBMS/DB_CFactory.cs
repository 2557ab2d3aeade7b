namespace DBMS
{
	/// <summary>
	/// DB_CFactory의 요약 설명입니다.
	/// </summary>
	public abstract class DB_CFactory
	{
		public DB_CFactory()
		{
		}
		~DB_CFactory()
		{
		}

		/// <summary>
		/// Each concrete factory decides how a named database is built.
		/// </summary>
		public abstract DB_CDataBase CreateDB(string lpszDBName);
	}
}
