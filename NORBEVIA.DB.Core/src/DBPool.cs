/*
 * Root node of the database tree, mapping names to DBCore instances.
 */
using System.Xml.Serialization;

namespace NORBEVIA.DB.Core
{
	public class DBPool : SerializableHashtableWrapper
	{
		public DBPool()
		{
		}
	}
}
