/*
 * Keeps ConcreteStruc values under string keys, lets callers walk them with a position counter,
 * and saves or loads the whole set in binary form. GetStartPosition creates the one shared
 * enumerator that GetNextAssoc and GetNextKey then advance, so it must be called first, and the
 * map must not change until the walk ends. Read rebuilds a map from the layout that Write
 * produces.
 */
namespace DBMS.AppDB.DataClass.Codes
{
    using System;
    using System.Collections;
    using System.IO;
    using DBMS.AppDB;
    using DBMS.AppDB.DataClass.Codes;

    public class T_ConcreteStruc_Map : DictionaryBase
    {
        /// <summary>
        /// Shared cursor of the walk; it stays null until GetStartPosition runs on a non-empty map.
        /// </summary>
        private IDictionaryEnumerator iEn;

        /// <summary>
        /// Adding a key that already exists replaces its value instead of throwing.
        /// </summary>
        public void Add(string key, ConcreteStruc value)
        {
            if (Dictionary.Contains(key))
            {
                Dictionary.Remove(key);
            }

            Dictionary.Add(key, value);
        }

        public bool Contains(string key)
        {
            return (Dictionary.Contains(key));
        }

        public void GetNextAssoc(ref int rPos, ref string Key, ref ConcreteStruc Data)
        {
            if (iEn.MoveNext())
            {
                // rPos counts on from the 1 that GetStartPosition returns. With Count 3 the calls
                // give 2, 3 and then 4, which exceeds Count, so the call that returns the last
                // entry also sets rPos to 0 and ends a while (pos > 0) loop.
                rPos += 1;
                Key = (string) iEn.Key;
                Data = (ConcreteStruc) iEn.Value;
                if (rPos > Count)
                {
                    rPos = 0;
                    return;
                }
            }
            else
            {
                // Once the enumerator is exhausted, Key and Data keep their old values and only
                // rPos becomes 0.
                rPos = 0;
            }
            return;
        }

        /// <summary>
        /// As in GetNextAssoc, rPos is reset to 0 with the last key.
        /// </summary>
        public void GetNextKey(ref int rPos, ref string Key)
        {
            if (iEn.MoveNext())
            {
                rPos += 1;
                Key = (string) iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            else
            {
                rPos = 0;
            }
            return;
        }

        public int GetStartPosition()
        {
            // An empty map returns 0, so a caller's loop never starts and iEn is left as it was.
            if (Count == 0)
            {
                return 0;
            }
            iEn = Dictionary.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        public static T_ConcreteStruc_Map Read(BinaryReader myBinaryReader)
        {
            // Layout is an Int32 entry count, then for each entry a length-prefixed key string
            // followed by the ConcreteStruc's own data.
            int num = myBinaryReader.ReadInt32();

            T_ConcreteStruc_Map map = new T_ConcreteStruc_Map();
            for (int i = 0; i < num; i++)
            {
                string key = myBinaryReader.ReadString();
                ConcreteStruc data;

                data = ConcreteStruc.Read(myBinaryReader);
                map.Add(key, data);
            }
            return map;
        }

        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            int iSize = Count;

            myBinaryWriter.Write(iSize);
            // Entries are written in the dictionary's hash order, not in insertion order.
            foreach (string key in this.Keys)
            {
                myBinaryWriter.Write(key);
                ConcreteStruc data = this[key];
                data.Write(myBinaryWriter);
            }
            return;
        }

        public ConcreteStruc this[string key]
        {
            get { return (ConcreteStruc) Dictionary[key]; }
            set { Dictionary[key] = value; }
        }

        public ICollection Keys
        {
            get { return (Dictionary.Keys); }
        }

        public ICollection Values
        {
            get { return (Dictionary.Values); }
        }
    }
}
