/*
 * Keeps RebarObjStruc records under string keys and serializes them both as a counted binary list
 * and as XML. The keys are expected to be letters around an integer, because RebarCompare orders
 * them by that integer rather than by string order for the sorted views. Entries can also be
 * walked with a cursor that lives in the shared iEn field: GetStartPosition creates it, and
 * GetNextKey or GetNextAssoc advance it, so only one walk per map can be in progress at a time.
 */
using System;

namespace DBMS.AppDB.DataClass.Codes
{
	using System.IO;
	using System.Collections;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	/// <summary>
	/// RebarObjStruc의 map구조 정의.
	/// </summary>
	public class T_RebarObjStruc_Map : DictionaryBase, IXmlSerializable
	{
		// Indexer (read-write)
		public RebarObjStruc  this[string key] 
		{
			get { return (RebarObjStruc)this.Dictionary[key]; }
			set { this.Dictionary[key] = value; }
		}
		public ICollection Keys { get { return( this.Dictionary.Keys ); } }
		public ICollection Values { get { return( this.Dictionary.Values ); } }
		/// <summary>
		/// A duplicate key replaces the earlier record instead of throwing, so when Read meets a
		/// repeated key it keeps the last one.
		/// </summary>
		public void Add(string key, RebarObjStruc value ) 
		{
			if( this.Dictionary.Contains(key) ) { this.Dictionary.Remove(key); }
			this.Dictionary.Add(key, value); 
		}
		public bool Contains(string key ) { return( this.Dictionary.Contains(key)  ); }
		public void Remove(string key ) 
		{ 
			this.Dictionary.Remove(key ); 
		}

		/// <summary>
		/// Layout is an Int32 count, then for each entry a length-prefixed string key followed by
		/// one RebarObjStruc record; a count of zero or less reads nothing and returns an empty
		/// map.
		/// </summary>
		public static T_RebarObjStruc_Map Read(System.IO.BinaryReader myBinaryReader)
		{
			int itemCount = myBinaryReader.ReadInt32();
			string strKey;
			RebarObjStruc rRebarObjStruc;
			
			T_RebarObjStruc_Map rRebarStructMap = new T_RebarObjStruc_Map();
			for(int i = 0; i < itemCount; i++)
			{
				strKey = myBinaryReader.ReadString();
				rRebarObjStruc = RebarObjStruc.Read(myBinaryReader);
				rRebarStructMap.Add(strKey, rRebarObjStruc);
			}
			return rRebarStructMap;
		}

		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			// Entries are written in Hashtable enumeration order, which is unsorted; Read does not
			// depend on that order.
			myBinaryWriter.Write(this.Count);
			RebarObjStruc rRebarObjStruc;
			
			foreach(string rStringKey in this.Keys)
			{
				myBinaryWriter.Write(rStringKey);
				rRebarObjStruc = this[rStringKey];
				rRebarObjStruc.Write(myBinaryWriter);
			}
		}

		System.Collections.IDictionaryEnumerator iEn;
		public int GetStartPosition() 
		{
			if ( Count == 0 ) return 0;

			// Reset puts the new enumerator before the first entry, so the first GetNext call
			// returns the first key.
			iEn = this.Dictionary.GetEnumerator();
			iEn.Reset(); //최초 인덱스 이전임
			return 1;
		}
		/// <summary>
		/// Advances the shared enumerator. rPos becomes 0 with the last key, which
		/// ends a caller's loop.
		/// </summary>
		public void GetNextKey(ref int rPos, ref string Key)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (string)iEn.Key;
				// Worked example with Count 2: GetStartPosition gives 1, the first call raises
				// rPos to 2 and keeps it, and the second raises it to 3, which exceeds Count and
				// is reset.
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

		/// <summary>
		/// Same walk as GetNextKey, but it also hands back the record; adding or removing entries
		/// after GetStartPosition makes MoveNext throw InvalidOperationException.
		/// </summary>
		public void GetNextAssoc(ref int rPos, ref string Key, ref RebarObjStruc Data)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (string)iEn.Key;
				Data = (RebarObjStruc)iEn.Value;
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}
		/// <summary>
		/// DBMS에서 칫수를 올림차 순으로 정렬함. (20180108 추가)
		/// </summary>
		/// <returns></returns>
		public ArrayList GetSortedArrayList()
		{
			// Collects only the keys; the records stay in the map.
			ArrayList rSortedList = new ArrayList();
			System.Collections.IDictionaryEnumerator iEn = this.GetEnumerator();
			while(iEn.MoveNext())
			{
				rSortedList.Add(iEn.Key);
			}

			if(rSortedList.Count > 0)
			{
				// Numeric ordering puts D9 before D10, the reverse of plain string order.
				IComparer iRebarCompare = new RebarCompare();
				rSortedList.Sort(0, rSortedList.Count, iRebarCompare);
			}

			return rSortedList;
		}
		/// <summary>
		/// Returns the same sorted key list as GetSortedArrayList().
		/// </summary>
		public ArrayList GetSortedCurrentArrayList()
		{
			ArrayList rSortedList = new ArrayList();
			System.Collections.IDictionaryEnumerator iEn = this.GetEnumerator();
			while (iEn.MoveNext())
			{
				rSortedList.Add(iEn.Key);
			}

			if (rSortedList.Count > 0)
			{
				IComparer iRebarCompare = new RebarCompare();
				rSortedList.Sort(0, rSortedList.Count, iRebarCompare);
			}

			return rSortedList;
		}
		/// <summary>
		/// Keeps the sorted keys whose number is at least that of fromDia; for example, fromDia D13
		/// over D10, D13 and D22 gives D13 and D22. fromDia itself must parse under RebarCompare.
		/// </summary>
		public ArrayList GetSortedArrayList(string fromDia)
		{
			ArrayList rSortedList = this.GetSortedArrayList();
			ArrayList rSortedTheList = new ArrayList();
			
			if(rSortedList.Count > 0)
			{
				IComparer iRebarCompare = new RebarCompare();
				
				foreach(string rSortedKey in rSortedList)
				{
					if(iRebarCompare.Compare(fromDia, rSortedKey) <= 0)
						rSortedTheList.Add(rSortedKey);
				}
			}

			return rSortedTheList;
		}		

		/// <summary>
		/// Converts the entries to RebarEntry pairs in Hashtable order, not sorted order; an empty
		/// map gives an empty array.
		/// </summary>
		public RebarEntry[] ToArray()
		{
			DictionaryEntry[] iDictArray = new DictionaryEntry[this.Count];
			this.CopyTo(iDictArray, 0);

			RebarEntry[] iRebarArray = new RebarEntry[this.Count];
			for(int i = 0; i < iDictArray.Length; i++)
			{
				RebarEntry rEntry = new RebarEntry();
				rEntry.Key = (string)iDictArray[i].Key;
				rEntry.Value = (RebarObjStruc)iDictArray[i].Value;
				
				iRebarArray[i] = rEntry;
			}

			return iRebarArray;
		}
        

		//---------- IXmlSeriailzable를 위함 ------------------------------------------
		#region XmlSerializable을 위한 루틴.
		private const string NS = "http://www.aspzone.com/xml/serialization";

		/// <summary>
		/// Writes one dictionary element containing an item element per entry, each holding a key
		/// element and a value element, all in the NS namespace.
		/// </summary>
		void IXmlSerializable.WriteXml(System.Xml.XmlWriter w)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(string));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(RebarObjStruc));

			w.WriteStartElement("dictionary", NS);

			foreach(object key in this.Dictionary.Keys)
			{
				w.WriteStartElement("item", NS);

				w.WriteStartElement("key", NS);
				keySerializer.Serialize(w, key);
				w.WriteEndElement();

				w.WriteStartElement("value", NS);
				object o = this.Dictionary[key];
				valueSerializer.Serialize(w, o);
				w.WriteEndElement();

				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		void IXmlSerializable.ReadXml(System.Xml.XmlReader r)
		{
			// Existing entries are dropped first, so afterwards the map holds only what the XML
			// contains.
			this.Dictionary.Clear();

			XmlSerializer keySerializer
				= new XmlSerializer(typeof(string));
			XmlSerializer valueSerializer
				= new XmlSerializer(typeof(RebarObjStruc));

			// Moves off the enclosing element's start tag to the dictionary element; the closing
			// ReadEndElement at the end consumes the enclosing element's end tag.
			r.Read();
			r.MoveToContent();
			// A self-closing dictionary element has no end tag of its own, so both the loop and
			// its ReadEndElement are skipped for it.
			bool isEmpty = r.IsEmptyElement;
			r.ReadStartElement("dictionary", NS);
			while(!isEmpty && r.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				r.ReadStartElement("item", NS);

				r.ReadStartElement("key", NS);
				object key = keySerializer.Deserialize(r);
				r.ReadEndElement();

				r.ReadStartElement("value", NS);
				object value = valueSerializer.Deserialize(r);
				r.ReadEndElement();

				// Dictionary.Add throws ArgumentException if the XML repeats a key, unlike this
				// class's Add method.
				this.Dictionary.Add(key, value);
				r.ReadEndElement();
				r.MoveToContent();
			}
			if(!isEmpty) r.ReadEndElement();
			r.ReadEndElement();
		}

		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}
		#endregion  XmlSerializable을 위한 루틴.
	}
	/// <summary>
	/// 철근 직경으로 정렬(shorting)하기위한 IComparer class
	/// </summary>
	public class RebarCompare : IComparer 
	{
		/// <summary>
		/// Deletes every run of ASCII letters and parses what remains as an int: D22 and HD22 both
		/// give 22 and so compare equal. A key made only of digits also works; any other leftover
		/// character makes int.Parse throw FormatException.
		/// </summary>
		int IComparer.Compare( Object x, Object y )  
		{
			string strX, strY;
			int diaX, diaY;

			strX = Convert.ToString(x);
			diaX = int.Parse(System.Text.RegularExpressions.Regex.Replace(strX, @"[a-zA-Z]+", ""));

			strY = Convert.ToString(y);
			diaY = int.Parse(System.Text.RegularExpressions.Regex.Replace(strY, @"[a-zA-Z]+", ""));
			
			if(diaX < diaY)
				return - 1;
			if(diaX > diaY)
				return 1;
			return 0;
		}
	}    

}
