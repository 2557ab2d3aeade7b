
using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Model
{
	/// <summary>
	/// Bem Class Information Class
	/// </summary>
	internal class ClassBemEleInfo : CBaseClassInfo
	{

		/// <summary>
		/// Data Pool 클래스를 생성 하여 Return 한다
		/// </summary>
		/// <returns>Data Pool 클래스</returns>
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBemEle();
		}

		/// <summary>
		/// Return the number of hash table buckets. 
		/// </summary>
		/// <returns>Number of hash table buckets.</returns>
		public override int GetDataPoolSize()
		{
            // This must match the size that DataPoolBemEle passes to its key list.
            return DEF_BEMELE.D_HASH_SIZE_BEMELE;
		}

        /// <summary>
        /// BemEle class 생성 함수
        /// </summary>
        /// <returns>BemEle class</returns>
        public override CBaseClass  CreateClassInst()
		{
			return new ClassBemEle();			
		}
	}
}
