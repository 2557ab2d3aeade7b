/*
 * Leaf table of the database tree: a hashtable with a Version saved as an XML attribute and a
 * LatestVersion that is not saved.
 */
using System;
using System.Xml.Serialization;

namespace NORBEVIA.DB.Core.Base
{
	/// <summary>
	/// Summary description for TableBase.
	/// </summary>
	public class TableBase : SerializableHashtableWrapper
	{
		protected uint latestVersion=0;
		protected uint version=0;

#region	XML serializing property
		[XmlIgnore] public uint LatestVersion { get {return latestVersion;} }
		[XmlAttribute] public uint Version { get {return version;} set {version=value;} }
#endregion

		public TableBase()
		{
		}

		public void SetVersionToLatest() { version = latestVersion; }
		/// <summary>
		/// Empty here; FileManager calls it after loading when LatestVersion exceeds Version.
		/// </summary>
		public virtual void ConvertToLatestVersion() {}
	}
}
