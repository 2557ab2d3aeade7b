/*
 * Keeps RebarGradeStruc records under string keys in the hashtable behind DictionaryBase, and adds
 * cursor-style walking plus binary load and save. GetStartPosition creates the enumerator kept in
 * iEn, and GetNextKey and GetNextAssoc advance that same enumerator. So a walk must begin with
 * GetStartPosition on a non-empty map, and the map must not change until the walk ends, or
 * MoveNext throws InvalidOperationException. Read and Write share one layout: an Int32 count, then
 * for each entry a key string followed by its record.
 */
using System;
using System.Collections;
using System.IO;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Codes
{
    public class T_RebarGradeStruc_Map : DictionaryBase
    {
        /// <summary>
        /// Cursor state shared by the walking methods; it stays null until GetStartPosition has run
        /// on a non-empty map.
        /// </summary>
        private IDictionaryEnumerator iEn = null;
        
        /// <summary>
        /// The getter returns null for an absent key rather than throwing, so callers test Contains
        /// or handle null.
        /// </summary>
        public RebarGradeStruc this[string key]
        {
            get 
            {
              return (RebarGradeStruc)Dictionary[key];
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
        /// A key already present is removed first, so a repeated key keeps the last value instead
        /// of throwing as a plain hashtable Add would.
        /// </summary>
        public void Add( string key, RebarGradeStruc value )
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
        /// Returns 0 for an empty map, which ends a caller's loop at once, and otherwise 1 as the
        /// first position.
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
        /// rPos becomes 0 on the step that delivers the last key, not after it. With Count 2 and
        /// start 1, the first call gives rPos 2 and the second gives 3, which exceeds 2 and resets
        /// to 0, so a loop running while rPos is not 0 still handles the second key.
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
        /// Steps like GetNextKey; when the enumerator is already exhausted only rPos changes, and
        /// Key and Data keep their earlier values.
        /// </summary>
        public void GetNextAssoc( ref Int32 rPos, ref string Key, ref RebarGradeStruc Data )
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (string)iEn.Key;
                Data = (RebarGradeStruc)iEn.Value;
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
       /// Entries pass through Add, so a key that appears twice in the stream keeps the later
       /// record.
       /// </summary>
       public static T_RebarGradeStruc_Map Read(BinaryReader myBinaryReader)
        {
            Int32 count = myBinaryReader.ReadInt32();
            string  pos;
            RebarGradeStruc item;
            T_RebarGradeStruc_Map res = new T_RebarGradeStruc_Map();
            for (int i = 0; i < count; i++)
            {
                pos =myBinaryReader.ReadString();
                item = RebarGradeStruc.Read( myBinaryReader );
                res.Add(pos, item);
            }
            return res;            
        }

        /// <summary>
        /// Entries are written in hashtable order; Read does not depend on that order.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter )
        {
            RebarGradeStruc item;
            myBinaryWriter.Write( Count );
            foreach ( string key in Keys )
            {
                myBinaryWriter.Write( key );
                item = this[ key ];
                item.Write( myBinaryWriter );
            }            
       }
    }
}
