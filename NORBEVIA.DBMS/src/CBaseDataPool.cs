/*
 * Base for application data pools; GetStartNum returns zero unless overridden.
 */
namespace DBMS.AppDB.DataClass
{ //CBaseDataPool.cs
	abstract class CBaseDataPool : DB_CDataPool
	{
		public CBaseDataPool()
		{ }
		~CBaseDataPool()
		{ }
		public virtual int GetStartNum()
		{
			return 0;
		}
	}
}
