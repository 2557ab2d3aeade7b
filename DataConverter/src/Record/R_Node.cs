/*
 * Holds one node record as a key and data pair; SetData stores the id in the key and, as text, in
 * the data along with the coordinates.
 */
using System.Windows.Forms;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB.DataClass;

namespace DataConverter.Record
{
	///<summary>節點 Record</summary>
	public class R_Node : RecordBase
	{	
		public DataConverter.Struct.S_Node_K Key;
		public DataConverter.Struct.S_Node_D Data;

		public void SetData(uint id, double x, double y, double z)
		{
			Key.Value = id;
			Data.SetData(id.ToString(), x, y, z);
		}
	}
}
