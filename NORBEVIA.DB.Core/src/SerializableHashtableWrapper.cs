using System;
using System.Collections;
using System.Xml.Serialization;

namespace NORBEVIA.DB.Core
{
	/// <summary>
	/// XML Serializing(Desirializing) doesn't support Hashtable. This class will re-envelop
	/// the given Hashtable as an array of key/value pairs
	/// </summary>
	[
	XmlInclude(typeof(short)),
	XmlInclude(typeof(float)),
	XmlInclude(typeof(double)),
	XmlInclude(typeof(System.DateTime)),
	XmlInclude(typeof(System.Int64)),
	XmlInclude(typeof(System.Decimal)),
	XmlInclude(typeof(System.Int32)),
	XmlInclude(typeof(System.Char)),
	XmlInclude(typeof(System.Boolean)),
	XmlInclude(typeof(System.String))
	]
	public class SerializableHashtableWrapper
	{
		private Hashtable hashTable = null;
		
		public SerializableHashtableWrapper() : this( new Hashtable() ) { }
		public SerializableHashtableWrapper(Hashtable table)
		{
			hashTable = table;
		}

		/// <summary>
		/// Skipped by the serializer, which writes the contents through Pairs instead.
		/// </summary>
		[XmlIgnore]
		public Hashtable Table
		{ 
			get { return hashTable; }
			set { hashTable = value; }
		}

		/// <summary>
		/// For internal use only.
		/// Clear hashtable
		/// </summary>
		public void Clear()
		{
			// Nested wrappers are emptied first, so tables still referenced elsewhere are also
			// left empty.
			IDictionaryEnumerator i = Table.GetEnumerator();
			while(i.MoveNext())	{
				Type type = i.Value.GetType();
				if(typeof(SerializableHashtableWrapper).IsAssignableFrom(type)) {
					((SerializableHashtableWrapper)i.Value).Clear();
				}
			}
			Table.Clear();
		}

		/// <summary>
		/// To help hashtable for serializing in xml format
		/// </summary>
		public Pair[] Pairs
		{
			get 
			{
				// Snapshot sized to the current count; changes made later are not reflected.
				Pair[] pairs = new Pair[hashTable.Keys.Count];                  
				int i = 0;
				foreach(DictionaryEntry entry in hashTable)
				{
					pairs[i++] = new Pair(entry.Key, entry.Value);
				}

				return pairs;
			}
			set 
			{
				// Replaces the whole contents; duplicate keys in the input make Add throw.
				Pair[] pairs = value;
				int size = pairs.Length;

				hashTable.Clear();
				for(int i=0; i<size; i++)
				{
					hashTable.Add(pairs[i].Key, pairs[i].Value);
				}
			}
		}

		/// <summary>
		/// Helper class
		/// </summary>
		public class Pair
		{
			/// <summary>
			/// Public fields and the empty constructor let XmlSerializer build the pairs; value
			/// types need the XmlInclude list above.
			/// </summary>
			public object Key;
			public object Value;

			public Pair(object key, object val)
			{
				Key = key;
				Value = val;
			}
			public Pair() { }
		}
	}
}
