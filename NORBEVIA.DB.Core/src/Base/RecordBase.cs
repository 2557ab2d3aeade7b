namespace NORBEVIA.DB.Core.Base
{
	/// <summary>
	/// Summary description for RecordBase.
	/// </summary>
	public class RecordBase
	{
		/// <summary>
		/// Has no members; a subclass supplies any record fields.
		/// </summary>
		public RecordBase()
		{
		}
	}
}
