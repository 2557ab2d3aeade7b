using System;



using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;


namespace DBMS.AppDB.DataClass.Model
{
	internal class ClassAxisInfo : CBaseClassInfo
	{
		/// <summary> ClassAxis를 위한 Object Pool 생성
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolAxis();
		}

        /// <summary> ClassAxis를 위한 Object Pool 크기
        public override Int32 GetDataPoolSize()
        {
            // Kept equal to the size the data pool uses for its key list.
            return DEF_AXIS.D_HASH_SIZE_AXIS;
        }

		/// <summary> ClassAxis Instance 생성
		public override CBaseClass CreateClassInst()
		{
			return new ClassAxis();
		}
	}
}
