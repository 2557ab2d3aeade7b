/*
 * Base for application data classes, adding abstract binary Read and Write methods.
 */
using DBMS;
using System.IO;

namespace DBMS.AppDB.DataClass
{ //CBaseClass.cs
	abstract class CBaseClass : DB_CDataClass
	{
		public abstract bool Read(BinaryReader myBinaryReader);
		public abstract bool Write(BinaryWriter myBinaryWriter);
	}
}
