using System;
using System.Xml.Serialization;
using NORBEVIA.DB.Core.Base;

namespace NORBEVIA.DB.Core
{
	/// <summary>
	/// DBCore has a special meaning in this API public library. DBCore allows
	/// to have any number of DBCore inside. It's a recursive type of container.
	/// You can make your own hierarchy of DBCore to simply administrate dynamic
	/// data at run-time.
	/// 
	/// At the end of hierarchy, TableBase is used to administrate data tables.
	/// </summary>
	public class DBCore : SerializableHashtableWrapper
	{
		/// <summary>
		/// Same versioning rule as TableBase, applied to a whole group of tables.
		/// </summary>
		protected uint latestVersion=0;
		protected uint version=0;

#region	XML serializing property
		[XmlIgnore] public uint LatestVersion { get {return latestVersion;} }
		[XmlAttribute] public uint Version { get {return version;} set {version=value;} }
#endregion

		public DBCore()
		{
		}
		/// <summary>
		/// Get TableBase
		/// </summary>
		/// <param name="key">key to table</param>
		/// <returns>table</returns>
		public TableBase GetTable( string key ) { return ((TableBase)Table[key]); }
		public void SetVersionToLatest() { version = latestVersion; }
		/// <summary>
		/// Called at most once per Open, before the table's version is changed; override it to
		/// migrate the contents.
		/// </summary>
		public virtual void ConvertToLatestVersion() {}
	}
}
