/*
 * Loads and saves the whole database pool as XML, with DBMS.Types passed to XmlSerializer as extra
 * types. Opening starts a fresh pool through DBMS.New and deserializes the file into DBMS.DBPool.
 * It then walks nested DBCore tables to collect subclass nodes whose LatestVersion exceeds their
 * Version, and calls ConvertToLatestVersion on each. Saving first stamps each node's Version with
 * its LatestVersion, then writes UTF-8.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using NORBEVIA.DB.Core.Base;

namespace NORBEVIA.DB.Core
{
	/// <summary>
	/// Summary description for FileManager.
	/// </summary>
	public sealed class FileManager
	{
		static FileManager fileManager;
		public static FileManager Instance {
			get
			{
				if(fileManager == null)	{
					fileManager = new FileManager();
				}
				return fileManager;
			}
		}
		/// <summary>
		/// Filled during Open and read by ConvertTablesToLatestVersion; cleared before each scan so
		/// nodes from an earlier file do not carry over.
		/// </summary>
		ArrayList needConvertTableList = new ArrayList();
		private FileManager()
		{}
		/// <summary>
		/// For internal use only.
		/// Open xml file.
		/// </summary>
		/// <param name="path">file path</param>
		/// <returns>return 'true' if success</returns>
		public bool Open( string path )
		{
			// New clears and replaces the current pool, so a failure below leaves an empty pool
			// rather than the previous data.
			if(!DBMS.Instance.New()) { return false; }
			if(DBMS.Instance.Types == null) { MessageBox.Show("DB Types are null, cannot open."); return false; }

			XmlSerializer serializer = new XmlSerializer(typeof(DBPool),DBMS.Instance.Types);

			TextReader reader = new StreamReader(path);
			DBMS.Instance.DBPool = (DBPool)serializer.Deserialize(reader);
			reader.Close();

			// Need convert to latest version ?
			needConvertTableList.Clear();
			MakeConvertNeedingTableList( DBMS.Instance.DBPool.Table );
			// Conversion runs only after the whole tree is loaded, with parents listed before
			// their children.
			if( needConvertTableList.Count > 0 ) { ConvertTablesToLatestVersion(); }

			return true;
		}
		/// <summary>
		/// For internal use only.
		/// Open xml file.
		/// </summary>
		/// <param name="path">file path</param>
		/// <param name="encoding">encoding</param>
		/// <returns>return 'true' if success</returns>
		public bool Open( string path, Encoding encoding )
		{
			if(!DBMS.Instance.New()) { return false; }
			if(DBMS.Instance.Types == null) { MessageBox.Show("DB Types are null, cannot open."); return false; }

			XmlSerializer serializer = new XmlSerializer(typeof(DBPool),DBMS.Instance.Types);

			TextReader reader = new StreamReader(path,encoding);
			DBMS.Instance.DBPool = (DBPool)serializer.Deserialize(reader);
			reader.Close();

			// Need convert to latest version ?
			needConvertTableList.Clear();
			MakeConvertNeedingTableList( DBMS.Instance.DBPool.Table );
			if( needConvertTableList.Count > 0 ) { ConvertTablesToLatestVersion(); }

			return true;
		}
		/// <summary>
		/// For internal use only.
		/// Save xml file.
		/// </summary>
		/// <param name="path">file path</param>
		/// <returns>return 'true' if success</returns>
		public bool Save( string path )
		{
			// Checked before stamping, so a refused save leaves versions untouched.
			if(DBMS.Instance.Types == null) { MessageBox.Show("DB Types are null, cannot save."); return false; }
		
			// Always use latest version
			SetTablesVersionToLatestVersion( DBMS.Instance.DBPool.Table );

			XmlSerializer serializer = new XmlSerializer(typeof(DBPool),DBMS.Instance.Types);
			// Passing false overwrites any existing file; output is UTF-8 whatever encoding Open
			// used.
			TextWriter writer = new StreamWriter(path,false,Encoding.UTF8);
			serializer.Serialize(writer,DBMS.Instance.DBPool);
			writer.Close();

			return true;
		}

		public bool SaveAs( string path )
		{
			return Save(path);
		}

		// Recursive way to handle nested hashtables.
		void SetTablesVersionToLatestVersion(Hashtable table)
		{
			IDictionaryEnumerator dicEnum = table.GetEnumerator();
			while(dicEnum.MoveNext()) {
				Type type = dicEnum.Value.GetType();
				// IsSubclassOf excludes the exact DBCore and TableBase types, so only subclass
				// instances are stamped or descended into.
				if( type.IsSubclassOf(typeof(DBCore)) ) {
					((DBCore)dicEnum.Value).SetVersionToLatest();
					SetTablesVersionToLatestVersion( ((DBCore)dicEnum.Value).Table );
				}
				else if( type.IsSubclassOf(typeof(TableBase)) ) {
					((TableBase)dicEnum.Value).SetVersionToLatest();
				}
			}
		}

		void ConvertTablesToLatestVersion()
		{
			if( needConvertTableList == null ) { return; }
			IEnumerator enumerator = needConvertTableList.GetEnumerator();
			while(enumerator.MoveNext()) {	
				Type type = enumerator.Current.GetType();
				if( type.IsSubclassOf(typeof(DBCore)) ) {
					((DBCore)enumerator.Current).ConvertToLatestVersion();
				}
				else if( type.IsSubclassOf(typeof(TableBase)) ) {
					((TableBase)enumerator.Current).ConvertToLatestVersion();
				}
			}
		}
		void MakeConvertNeedingTableList(Hashtable table)
		{
			IDictionaryEnumerator dicEnum = table.GetEnumerator();
			while(dicEnum.MoveNext()) {
				Type type = dicEnum.Value.GetType();
				if( type.IsSubclassOf(typeof(DBCore)) ) {
					// Example: a node loaded with Version 1 whose class reports LatestVersion 2 is
					// listed; Version 2 or higher is skipped.
					if( ((DBCore)dicEnum.Value).LatestVersion>((DBCore)dicEnum.Value).Version ) { needConvertTableList.Add(dicEnum.Value); }
					// Recursion happens even when the parent is current, so outdated children are
					// still found.
					MakeConvertNeedingTableList( ((DBCore)dicEnum.Value).Table );
				}
				else if( type.IsSubclassOf(typeof(TableBase)) ) {
					if( ((TableBase)dicEnum.Value).LatestVersion>((TableBase)dicEnum.Value).Version ) { needConvertTableList.Add(dicEnum.Value); }
				}
			}
		}
	}
}
