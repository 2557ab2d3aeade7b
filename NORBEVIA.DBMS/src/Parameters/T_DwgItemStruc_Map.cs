/*
 * Stores DwgItemStruc records by string key in DictionaryBase's hashtable, with a cursor walk and
 * binary persistence. GetStartPosition places a fresh enumerator in iEn, and each GetNextKey or
 * GetNextAssoc call moves that one enumerator forward. They therefore need a prior
 * GetStartPosition on a non-empty map and no edits to the map mid-walk, or MoveNext throws
 * InvalidOperationException. The stream form is an Int32 count followed by key and record pairs,
 * used the same way by Read and Write.
 */
using System;
using System.IO;
using System.Collections;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Parameters
{    
    public class T_DwgItemStruc_Map : DictionaryBase
    {
        /// <summary>
        /// Null until GetStartPosition runs on a map with entries; both stepping methods read it.
        /// </summary>
        private IDictionaryEnumerator iEn = null;
        
        /// <summary>
        /// Reading a missing key yields null, not an exception.
        /// </summary>
        public DwgItemStruc this[string key]
        {
            get 
            {
              return (DwgItemStruc)Dictionary[key];
            }

            set
            {
              Dictionary[key] = value;
            }
        }

        public ICollection Keys
        {
            get 
            {
              return (Dictionary.Keys);
            }
        }
        
        public ICollection Values
        {
            get 
            {
                return (Dictionary.Values);
            }
        }

        /// <summary>
        /// Removing before adding makes Add act as an overwrite, so a duplicate key never throws.
        /// </summary>
        public void Add( string key, DwgItemStruc value )
        {
            if (Dictionary.Contains( key ))
            {
               Dictionary.Remove( key );
            }
            Dictionary.Add( key, value );
        }

        public bool Contains( string key )
        {
            return  Dictionary.Contains( key );
        }

        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        /// <summary>
        /// A result of 0 means there is nothing to walk; 1 is the first position for a caller's
        /// loop.
        /// </summary>
        public Int32 GetStartPosition()
        {         
            if( Count == 0 )
            {
                return 0;
            }
            iEn = Dictionary.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        /// <summary>
        /// The last key arrives together with rPos 0. For Count 3 starting at 1, rPos goes 2, 3,
        /// then 4, which exceeds 3 and becomes 0 on the third key.
        /// </summary>
        public void GetNextKey(ref Int32 rPos, ref string Key)
        {
            if( iEn.MoveNext() )
            {
                rPos = rPos + 1;               
                Key = (string)iEn.Key;
                if ( rPos > Count )
                {
                    rPos = 0;
                }
                return;
            }
            rPos = 0;
        }
        
        /// <summary>
        /// When MoveNext fails only rPos is reset, leaving Key and Data as they were.
        /// </summary>
        public void GetNextAssoc( ref Int32 rPos, 
                                  ref string Key, ref DwgItemStruc Data )
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (string)iEn.Key;
                Data = (DwgItemStruc)iEn.Value;
                if ( rPos > Count )
                {
                    rPos = 0;
                    return;
                }
            }
            else
            {
                rPos = 0;
            }
        }

        /// <summary>
        /// Each pair is added through Add, so a repeated key in the stream overwrites the earlier
        /// record.
        /// </summary>
        public static T_DwgItemStruc_Map Read(BinaryReader myBinaryReader )
        {
            Int32 count = myBinaryReader.ReadInt32();
            string pos;
            DwgItemStruc item;
            T_DwgItemStruc_Map res = new T_DwgItemStruc_Map();
            for (int i = 0; i < count; i++)
            {
                pos = myBinaryReader.ReadString();
                item = DwgItemStruc.Read( myBinaryReader );
                res.Add(pos, item);
            }
            return res;
        }

        /// <summary>
        /// Write relies on each stored item being non-null, since it calls Write on it.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter )
        {
            DwgItemStruc    item;
            myBinaryWriter.Write( Count );
            foreach ( string key in Keys )
            {
                myBinaryWriter.Write( key );
                item = this[key];
                item.Write( myBinaryWriter );
            }            
        }            
    }
}
