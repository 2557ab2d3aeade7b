/*
 * Base for class-info types: its database Read and Write do nothing and report success, and
 * subclasses must supply CreateClassInst.
 */
using DBMS;
using System.IO;

namespace DBMS.AppDB.DataClass
{ //CBaseClassInfo.cs
	abstract class CBaseClassInfo : DB_CDataClassInfo
	{
		public override bool Read(DB_CDataBase pDB, BinaryReader myBinaryReader)
		{
			bool bRes = true;
			return bRes;
		}
		public override bool Write(DB_CDataBase pDB, BinaryWriter myBinaryWriter)
		{
			bool bRes = true;
			return bRes;
		}

		public abstract CBaseClass CreateClassInst();
	}
}
