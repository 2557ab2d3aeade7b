/*
 * Process-wide holder of the open database pool, the type list the XML serializer needs, and a
 * dirty flag. New, Open and Close replace or drop the pool. Open and Save hand the file work to
 * FileManager, which reads and writes the pool through this object, and they clear the flag only
 * when it reports success. Edits made through ClassBase set the flag.
 */
using System;
using NORBEVIA.DB.Core.Base;

namespace NORBEVIA.DB.Core
{
	public sealed class DBMS
	{
		Type[] types = null;
		DBPool dbPool=null;
		bool isDirty=true;
		static DBMS dbms;

		public DBPool DBPool { get {return dbPool;} set {dbPool=value;} }
		public Type[] Types { get {return types;} set {types=value;} }
		public bool IsDirty { get {return isDirty;} set {isDirty=value;} }
		public bool IsOpened { get { if(dbPool==null) { return false; } return true; } }

		public static DBMS Instance {
			get {
				if (dbms == null)	{
					dbms = new DBMS();
				}
				return dbms;
			}
		}
		private	DBMS()
		{
			isDirty = true;
		}
		public bool RegisterDB( string name, DBCore db )
		{
			// Registering, getting, setting and deleting all expect a pool from New or Open; after
			// Close, dbPool is null.
			if(dbPool.Table.ContainsKey(name)) { return false; }
			dbPool.Table.Add( name, db );
			return true;
		}
		public DBCore GetDB( string name )
		{
			return (DBCore)dbPool.Table[name];
		}
		public bool SetDB( string name, DBCore db )
		{
			if(!dbPool.Table.ContainsKey(name)) { return false; }
			dbPool.Table[name] = db;
			return true;
		}
		public bool DeleteDB( string name )
		{
			if(!dbPool.Table.ContainsKey(name)) { return false; }
			((DBCore)dbPool.Table[name]).Clear();
			dbPool.Table.Remove(name);
			return true;
		}
		public bool New()
		{
			if(dbPool!=null) { dbPool.Clear(); }
			dbPool = new DBPool();
			IsDirty=true;
			return true;
		}
		public bool Open( string path )
		{
			if(!FileManager.Instance.Open(path)) { return false; }
			// FileManager.Open has already called New, which set the flag; a successful load
			// resets it, while an early failure leaves it true.
			IsDirty=false;
			return true;
		}
		public bool Open( string path, System.Text.Encoding encoding )
		{
			if(!FileManager.Instance.Open(path,encoding)) { return false; }
			IsDirty=false;
			return true;
		}
		public bool Save( string path )
		{
			// Cleared only after a successful write, so a save that fails or throws leaves the flag set.
			if(!FileManager.Instance.Save(path)) { return false; }
			IsDirty=false;
			return true;
		}
		public bool SaveAs( string path )
		{
			return Save(path);
		}
		public bool Close()
		{
			if(dbPool!=null) { dbPool.Clear(); dbPool=null; }
			return true;
		}
	}
}
