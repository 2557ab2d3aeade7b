/*
 * Abstract store for the records of one data class, offering key lookup, iteration by position and
 * command replay through DoCmd.
 */
namespace DBMS
{
	public abstract class DB_CDataPool
	{
		protected DB_CDataBase m_pDB;

		public DB_CDataPool()
		{
		}

		~DB_CDataPool()
		{
		}

		public abstract int GetCount();
		public abstract void GetNextKey(ref int pos, ref int Key);
		public abstract int GetStart();
		public abstract bool Get(DB_CData pDBData);
		protected internal void SetDB(DB_CDataBase pDB)
		{
			m_pDB = pDB;
		}
		public abstract void Add(DB_CData pDBData);
		public abstract void Del(DB_CData pDBData);
		/// <summary>
		/// Reaches another class's pool through the owning database, so SetDB must have been called
		/// first.
		/// </summary>
		protected DB_CDataPool GetDataPool(int nClassID)
		{
			return m_pDB.GetDataPool(nClassID);
		}
		public abstract void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew);
		public abstract void GetNext(ref int pos, ref DB_CData pDBData);
		public abstract bool Exist(int Key);
		public abstract bool DoCmd(int nCmd, DB_CData pDBData);
	}

}
