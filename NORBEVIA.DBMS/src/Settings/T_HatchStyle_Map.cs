/*
 * Maps Int32 keys to HatchStyle entries in the hashtable behind DictionaryBase and saves or loads
 * the whole set. The stream holds an Int32 count, then for each entry an Int32 key followed by the
 * style's own record, so the file-version rule inside HatchStyle.Read applies to every entry.
 * Unlike the string-keyed maps, there is no cursor walk.
 */
using System;
using System.IO;
using System.Collections;

namespace DBMS.AppDB.DataClass.Settings
{

    public class T_HatchStyle_Map : DictionaryBase
    {
        /// <summary>
        /// An absent key reads as null, so check Contains first or handle null.
        /// </summary>
        public HatchStyle this[Int32 key]
        {
            get 
            {
              return (HatchStyle)Dictionary[key];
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
        /// A repeated key replaces the stored style rather than throwing.
        /// </summary>
        public void Add( Int32 key, HatchStyle value )
        {
            if (Dictionary.Contains( key ))
            {
               Dictionary.Remove( key );
            }
            Dictionary.Add( key, value );
        }

        public bool Contains( Int32 key )
        {
            return  Dictionary.Contains( key );
        }

        public void Remove( Int32 key )
        {
            Dictionary.Remove( key );
        }


        public static T_HatchStyle_Map Read(BinaryReader myBinaryReader )
        {
            Int32   count = myBinaryReader.ReadInt32();
            Int32   pos;
            T_HatchStyle_Map res = new T_HatchStyle_Map();

            for (int i = 0; i < count; i++)
            {
                pos = myBinaryReader.ReadInt32();
                res.Add( pos, HatchStyle.Read( myBinaryReader ) );
            }
            return res;
        }

        public void Write(BinaryWriter myBinaryWriter )
        {
            HatchStyle  item;
            myBinaryWriter.Write( Count );
            // Keys come back as objects and the foreach casts each to int; entries are written in
            // hashtable order.
            foreach ( int key in Keys )
            {
                myBinaryWriter.Write( key );
                item = this[key];
                item.Write( myBinaryWriter );
            }
        }
    }
}
