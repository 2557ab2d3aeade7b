using System;
using System.Collections;

namespace NORBEVIA.DB.Core.Base
{
	/// <summary>
	/// Summary description for ClassBase.
	/// </summary>
	public class ClassBase
	{
		/// <summary>
		/// Both must be set by a subclass before any member is used, since every call goes through
		/// myDB.GetTable(tableName).
		/// </summary>
		protected DBCore myDB=null;
		protected string tableName=null;

		/// <summary>
		/// Table Information
		/// </summary>
		public Hashtable Table
		{
			get {return myDB.GetTable(tableName).Table;}
			set {myDB.GetTable(tableName).Table=value;}
		}
		/// <summary>
		/// constructor
		/// </summary>
		public ClassBase()
		{
		}
		/// <summary>
		/// Add key data
		/// </summary>
		/// <param name="key">key</param>
		/// <param name="data">data</param>
		/// <returns>return 'true' if success</returns>
		public virtual bool Add( object key, object data )
		{
			// An existing key turns the add into a change, so Add never throws on a duplicate key.
			if(Exist(key)) {
				return  Modify(key,data);
			}
			myDB.GetTable(tableName).Table.Add( key, data );

			// Mark the DBMS is dirty
			DBMS.Instance.IsDirty = true;

			return true;
		}

		/// <summary>
		/// Get ref data with key
		/// </summary>
		/// <param name="key">key</param>
		/// <param name="data">data</param>
		/// <returns>return 'true' if success</returns>
		public virtual bool Get( object key, ref object data )
		{
			if(!Exist(key)) { return false; }
			data = myDB.GetTable(tableName).Table[key];
			return true;
		}

		/// <summary>
		/// Delete data with key
		/// </summary>
		/// <param name="key">key</param>
		/// <returns>return 'true' if success</returns>
		public virtual bool Delete( object key )
		{
			// A missing key still counts as success; like Add and Modify, a removal sets the
			// dirty flag.
			if(!Exist(key)) { return true; }
			myDB.GetTable(tableName).Table.Remove(key);

			// Mark the DBMS is dirty
			DBMS.Instance.IsDirty = true;
			return true;
		}

		/// <summary>
		/// Modify data
		/// </summary>
		/// <param name="key">key</param>
		/// <param name="data">data</param>
		/// <returns>return 'true' if success</returns>
		public virtual bool Modify( object key, object data )
		{
			if(!Exist(key)) { return false; }
			// Stored values are compared with Equals, so an equal value leaves the dirty flag
			// untouched and skips Validate.
			if(myDB.GetTable(tableName).Table[key].Equals(data)) { return true; }
			myDB.GetTable(tableName).Table[key]=data;
			
			// Mark the DBMS is dirty
			DBMS.Instance.IsDirty = true;
			
			// Runs after the store, so an override sees the new value.
			Validate(key);
			return true;
		}

		/// <summary>
		/// Check for data match with key
		/// </summary>
		/// <param name="key">key</param>
		/// <param name="data">data</param>
		/// <returns>return 'true' if success</returns>
		public virtual bool Contain( object key, object data )
		{
			if(!Exist(key)) { return false; }
			return myDB.GetTable(tableName).Table[key].Equals(data);
		}

		/// <summary>
		/// Check for key existing
		/// </summary>
		/// <param name="key">key</param>
		/// <returns>return 'true' if success</returns>
		public virtual bool Exist( object key )
		{
			return myDB.GetTable(tableName).Table.ContainsKey(key);
		}
		/// <summary>
		/// Override point for per-record checks; the base only confirms the key exists.
		/// </summary>
		protected virtual bool Validate( object key )
		{
			if(!Exist(key)) { return false; }
			return true;
		}

		/// <summary>
		/// Count the number of entry 
		/// </summary>
		/// <returns>return the number</returns>
		public virtual int Count()
		{
			return myDB.GetTable(tableName).Table.Count;
		}

		/// <summary>
		/// Count the number of entry with enumerator designated
		/// </summary>
		/// <param name="enumerator">enumerator</param>
		/// <returns>return the number</returns>
		public virtual int Count(IEnumerator enumerator)
		{
			// Consumes the enumerator, which cannot be reused afterwards without Reset.
			int i = 0;
			while(enumerator.MoveNext()) { i++; }
			return i;
		}

		/// <summary>
		/// Clear all data in this object
		/// </summary>
		public virtual void Clear()
		{
			myDB.GetTable(tableName).Table.Clear();

			// Mark the DBMS is dirty
			DBMS.Instance.IsDirty = true;
		}

		/// <summary>
		/// Get DictionaryEnumerator to iterator all data in this object
		/// </summary>
		/// <returns>return a DictionaryEnumerator</returns>
		public virtual IDictionaryEnumerator GetDicEnumerator()
		{
			// A missing table yields an empty enumeration here, while the other members
			// dereference it directly.
			if(myDB.GetTable(tableName)==null) { return new Hashtable().GetEnumerator(); }
			return myDB.GetTable(tableName).Table.GetEnumerator();
		}
		
		/// <summary>
		/// Get Enumerator to iterator all data in this object
		/// </summary>
		/// <returns>return an enumerator over the keys, sorted with the first key as comparer.</returns>
		public virtual IEnumerator GetEnumerator()
		{
			ArrayList keys = new ArrayList();
			IDictionaryEnumerator enumerator = GetDicEnumerator();
			while(enumerator.MoveNext()) {	keys.Add( enumerator.Key ); }
			// The first key is used as the comparer, so keys must implement IComparer, for example
			// StructKeyBase; otherwise the cast throws.
			if(keys.Count > 0) { keys.Sort((IComparer)keys[0]); }
			return keys.GetEnumerator();
		}

		/// <summary>
		/// Get data set with enumerator
		/// </summary>
		/// <param name="enumerator">enumerator</param>
		/// <returns>return a data set</returns>
		public virtual ArrayList GetData(IEnumerator enumerator)
		{
			ArrayList dataList = new ArrayList();
			object data = null;
			// Keys that are no longer present are skipped, so the list can be shorter than the
			// enumeration.
			while(enumerator.MoveNext()) { if(Get(enumerator.Current,ref data)) { dataList.Add( data ); } }
			return dataList;
		}
	}
}
