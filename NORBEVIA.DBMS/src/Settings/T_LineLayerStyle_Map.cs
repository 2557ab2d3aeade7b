/*
 * Maps integer keys to LineLayerStyle values on the Hashtable behind DictionaryBase. It has an
 * upsert Add, a Clone that clones each style, and a binary layout of an Int32 count followed by
 * key and style pairs. Besides normal enumeration it offers a position cursor: GetStartPosition
 * stores an enumerator in iEn and returns 1. GetNextKey or GetNextAssoc then advance that same
 * enumerator until the position falls to 0. Because iEn is shared, only one cursor traversal can
 * be active at a time.
 */
namespace DBMS.AppDB.DataClass.Settings
{
    using System;
    using System.Collections;
    using System.IO;

    public class T_LineLayerStyle_Map : DictionaryBase
    {
        // Fields
        private IDictionaryEnumerator iEn;

        // Methods
        public void Add(int key, LineLayerStyle value)
        {
            // Removing first makes Add replace an existing value instead of failing on a duplicate
            // key.
            if (base.Dictionary.Contains(key))
            {
                base.Dictionary.Remove(key);
            }
            base.Dictionary.Add(key, value);
        }

        public T_LineLayerStyle_Map Clone()
        {
            T_LineLayerStyle_Map map = new T_LineLayerStyle_Map();
            IDictionaryEnumerator enumerator = this.GetEnumerator();
            while (enumerator.MoveNext())
            {
                int theKey = (int)enumerator.Key;
                // Each style goes through LineLayerStyle.Clone rather than being shared by
                // reference with the new map.
                LineLayerStyle value = ((LineLayerStyle)enumerator.Value).Clone();
                map.Add(theKey, value);
            }
            return map;
        }

        public bool Contains(int key)
        {
            return base.Dictionary.Contains(key);
        }

        public int GetStartPosition()
        {
            if (this.Count == 0)
            {
                return 0;
            }
            this.iEn = base.Dictionary.GetEnumerator();
            this.iEn.Reset();
            return 1;
        }

        /// <summary>
        /// Must follow a GetStartPosition call that returned 1, because iEn is set only there. rPos
        /// counts from 1. With two entries, the first call sets rPos to 2 and continues; the second
        /// sets it to 3, which exceeds Count and becomes 0. A while (rPos &gt; 0) loop therefore
        /// gets each key once.
        /// </summary>
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (this.iEn.MoveNext())
            {
                rPos++;
                Key = (int)this.iEn.Key;
                if (rPos > this.Count)
                {
                    rPos = 0;
                }
                return;
            }
            rPos = 0;
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref LineLayerStyle Data)
        {
            if (this.iEn.MoveNext())
            {
                rPos++;
                Key = (int)this.iEn.Key;
                Data = (LineLayerStyle)this.iEn.Value;
                if (rPos > this.Count)
                {
                    rPos = 0;
                }
                return;
            }
            rPos = 0;
        }



        public void Remove(int key)
        {
            base.Dictionary.Remove(key);
        }

        public static T_LineLayerStyle_Map Read(BinaryReader myBinaryReader)
        {
            int num = myBinaryReader.ReadInt32();
            T_LineLayerStyle_Map map = new T_LineLayerStyle_Map();
            for (int i = 0; i < num; i++)
            {
                int key = myBinaryReader.ReadInt32();
                // Add replaces, so a key repeated in the stream keeps its last style.
                map.Add(key, LineLayerStyle.Read(myBinaryReader));
            }
            return map;
        }

        /// <summary>
        /// An empty map gives empty arrays.
        /// </summary>
        public LineLayerStyleEntry[] ToArray()
        {
            DictionaryEntry[] entries = new DictionaryEntry[this.Count];
            base.CopyTo(entries, 0);
            LineLayerStyleEntry[] styleEntries = new LineLayerStyleEntry[this.Count];
            int index = 0;
            int entryCount = entries.Length;
            while (index < entryCount)
            {
                styleEntries[index].Key = (int)entries[index].Key;
                styleEntries[index].Value = (LineLayerStyle)entries[index].Value;
                index++;
            }
            return styleEntries;
        }



        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Count);
            // Pairs come out in the hashtable's enumeration order, not sorted, and Read accepts
            // any order.
            foreach (int num in this.Keys)
            {
                myBinaryWriter.Write(num);
                LineLayerStyle style = this[num];
                style.Write(myBinaryWriter);
            }
        }

        // Properties
        public LineLayerStyle this[int key]
        {
            // A missing key gives null rather than an exception, because the underlying Hashtable
            // returns null.
            get
            {
                return (LineLayerStyle)base.Dictionary[key];
            }
            set
            {
                base.Dictionary[key] = value;
            }
        }

        public ICollection Keys
        {
            get
            {
                return base.Dictionary.Keys;
            }
        }

        public ICollection Values
        {
            get
            {
                return base.Dictionary.Values;
            }
        }
    }
}
