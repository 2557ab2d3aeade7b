
using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Model
{
	/// <summary>
	/// BemSpan Class Information Class
	/// </summary>
	internal class ClassBemSpanInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBemSpan();
		}

		/// <summary>
		/// Return the number of hash table buckets. 
		/// </summary>
		/// <returns>Number of hash table buckets.</returns>
		public override int GetDataPoolSize()
		{
			// This must match the size that DataPoolBemSpan uses for its key list.
			return DEF_BEMSPAN.D_HASH_SIZE_BEMSPAN;
		}

        /// <summary>
        /// Create Bemspan
        /// </summary>
        /// <returns>Create Bemspan</returns>
        public override CBaseClass  CreateClassInst()
		{
			return new ClassBemSpan();
		}
	}
}
