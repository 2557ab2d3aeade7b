using System.Collections;

namespace NORBEVIA.DB.Core.Base
{
	/// <summary>
	/// Summary description for StructKeyBase.
	/// </summary>
	public interface StructKeyBase : IComparer
	{
		/// <summary>
		/// Keys also serve as the comparer for the sorted listing in ClassBase.
		/// </summary>
		uint GetKey();
	}
}
