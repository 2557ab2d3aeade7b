/*
 * Maps integer keys to TextStyle objects and remembers the order in which keys were added. Add and
 * Remove update both the dictionary and the _sortKeys list, and OnClear empties the list along
 * with the dictionary. ToArray uses that order when the two agree in size. A cursor walk runs
 * through one shared enumerator, started by GetStartPosition and advanced by GetNextKey or
 * GetNextAssoc.
 */
using System;
using System.Collections;
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Settings 
{

    [Serializable]
    public class T_TextStyle_Map : DictionaryBase
    {

        public TextStyle this[int key]
        {
            get
            {
                return (TextStyle)Dictionary[key];
            }
            // Writes only to the dictionary and leaves _sortKeys alone, so a key first added here
            // is missing from the input order.
            set
            {
                Dictionary[key] = value;
            }
        }
        public ICollection Keys
        {
            get
            {
                return Dictionary.Keys;
            }
        }
        public ICollection Values
        {
            get
            {
                return Dictionary.Values;
            }
        }

        /// <summary>
        /// Re-adding an existing key removes it from both first, so the key moves to the end of the
        /// input order. Example: adding 5, 8, then 5 again gives the order 8, 5.
        /// </summary>
        public void Add(int key, TextStyle value)
        {
            if (_sortKeys == null)
            {
                _sortKeys = new T_Int_List();
            }
            if (Dictionary.Contains(key))
            {
                Dictionary.Remove(key);
                _sortKeys.Remove(key);
            }
            Dictionary.Add(key, value);
            _sortKeys.Add(key);
        }

        protected override void OnClear()
        {
            if (_sortKeys != null)
            {
                _sortKeys.Clear();
            }
            base.OnClear ();
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, or null if nothing has been added yet.
        /// </summary>
        public T_Int_List GetKeysAsInputOrder()
        {
            return _sortKeys;
        }

        public bool Contains(int key)
        {
            return ( Dictionary.Contains(key) );
        }
        public void Remove(int key)
        {
            Dictionary.Remove(key);
            if (_sortKeys != null)
            {
                _sortKeys.Remove(key);
            }
        }
        #region 序列化
        public static T_TextStyle_Map Read(BinaryReader myBinaryReader)
        {
            int nCount = myBinaryReader.ReadInt32();
            int key;
            T_TextStyle_Map pcmMap = new T_TextStyle_Map();
            for (int i = 0; i < nCount; i++)
            {
                key = myBinaryReader.ReadInt32();
                pcmMap.Add(key, TextStyle.Read(myBinaryReader));
            }
            return pcmMap;
        }

        /// <summary>
        /// Keys come out in dictionary enumeration order, not input order; Read rebuilds the input
        /// order from the order in the file.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);
            TextStyle data;
            foreach (int key in this.Keys)
            {
                myBinaryWriter.Write(key);
                data = this[key];
                data.Write(myBinaryWriter);
            }
        }

        #endregion

        #region Foreach support functions
        /// <summary>
        /// An empty map returns 0 and creates no enumerator, so the next functions must not be
        /// called. Otherwise a new enumerator replaces any walk already running.
        /// </summary>
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            iEn = Dictionary.GetEnumerator();
            iEn.Reset();
            return 1;
        }
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                if (rPos > Count)
                {
                    rPos = 0;
                }
                return;
            }
            rPos = 0;
        }
        /// <summary>
        /// Requires GetStartPosition first; GetNextKey advances the same way. Example with Count 3:
        /// rPos goes from 1 to 2, 3, then 4, which exceeds Count and becomes 0. Key and Data still
        /// hold the third entry, so callers must use the values from the call that ended the walk.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref TextStyle Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (TextStyle)iEn.Value;
                if (rPos > Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                rPos = 0;
            }

        }
        #endregion

        #region TO Array
        public TextStyleEntry[] ToArray()
        {
            TextStyleEntry[] entries = new TextStyleEntry[Count];
            TextStyleEntry entry;
            // Input order is used only when _sortKeys holds as many keys as the dictionary;
            // otherwise entries come in dictionary order.
            if (_sortKeys != null && _sortKeys.Count == Count)
            {
                int i = 0;
                foreach (int key in _sortKeys)
                {
                    entry = new TextStyleEntry();
                    entry.Key = key;
                    entry.Value = this[key];
                    entries[i++] = entry;
                }
            }
            else
            {
                DictionaryEntry[] dicts = new DictionaryEntry[this.Count];
                this.CopyTo(dicts, 0);
                for (int i = 0; i < dicts.Length; i++)
                {
                    entry = new TextStyleEntry();
                    entry.Key = (int)dicts[i].Key;
                    entry.Value = (TextStyle)dicts[i].Value;
                    entries[i] = entry;
                }
            }
            return entries;
        }
        #endregion

        private IDictionaryEnumerator iEn;
        private T_Int_List _sortKeys;
    }

}
