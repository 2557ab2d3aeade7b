/*
 * Keeps text layer styles under integer keys in the Hashtable behind DictionaryBase, and moves the
 * whole map to and from a binary stream. Write emits the entry count, then each key followed by
 * that style's own Write; Read consumes the same layout and rebuilds the map through Add.
 * GetStartPosition primes a shared enumerator that GetNextKey and GetNextAssoc then step, so only
 * one such walk runs at a time per instance.
 */
using System;
using System.Collections;
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    /// <summary>
    /// 存储文字图层样式定义的集合，key为图层名
    /// </summary>
    [Serializable]
    public class T_TextLayerStyle_Map : DictionaryBase
    {
        /// <summary>
        /// Set only by GetStartPosition; calling GetNextKey or GetNextAssoc on a new instance
        /// before that finds it null and throws NullReferenceException.
        /// </summary>
        private IDictionaryEnumerator iEn;
        public TextLayerStyle this[int key]
        {
            get { return (TextLayerStyle)this.Dictionary[key]; }
            set { this.Dictionary[key] = value; }
        }

        public ICollection Keys
        {
            get { return this.Dictionary.Keys; }
        }

        public ICollection Values
        {
            get { return this.Dictionary.Values; }
        }

        /// <summary>
        /// An existing key is removed before the add, so adding a duplicate replaces the old style
        /// instead of throwing, and a stream that repeats a key keeps its last style.
        /// </summary>
        public void Add(int key, TextLayerStyle value)
        {
            if (this.Dictionary.Contains(key) == true)
            {
                Dictionary.Remove(key);
            }
            this.Dictionary.Add(key, value);
        }

        public bool Contains(int key)
        {
            return this.Dictionary.Contains(key);
        }
        public void Remove(int key)
        {
            Dictionary.Remove(key);
        }

        /// <summary>
        /// 从二进制文件读入
        /// </summary>
        /// <param name="myBinaryReader"></param>
        public static T_TextLayerStyle_Map Read(BinaryReader myBinaryReader)
        {
            int n;
            int areaCode;
            T_TextLayerStyle_Map v_textLayerMap = new T_TextLayerStyle_Map();

            //读取数量
            n = myBinaryReader.ReadInt32();

            // A count of zero or below gives an empty map; each entry is read as a key and then a
            // style, the same order Write uses.
            for (int i = 0; i < n; i++)
            {
                //区域编号
                areaCode = myBinaryReader.ReadInt32();

                //从文件头读取
                v_textLayerMap.Add(areaCode, TextLayerStyle.Read(myBinaryReader));
            }
            return v_textLayerMap;
        }

        /// <summary>
        /// 写入二进制
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            //输出字典数量
            myBinaryWriter.Write(this.Count);

            foreach (int areaCode in this.Keys)
            {
                myBinaryWriter.Write(areaCode);

                TextLayerStyle pTextLayerStyle = this[areaCode];

                pTextLayerStyle.Write(myBinaryWriter);
            }
        }



        /// <summary>
        /// Returns 1 as the first position. Each GetNext call adds 1 and sets the position to 0
        /// once it passes Count, so callers loop while it is nonzero. With 2 entries: 1, then 2
        /// after the first, then 3, which is over 2, becomes 0 after the second, so both entries
        /// are read.
        /// </summary>
        public int GetStartPosition()
        {
            if (this.Count == 0)
            {
                return 0;
            }
            iEn = this.Dictionary.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        /// <summary>
        /// Adding or removing entries during a walk makes MoveNext throw InvalidOperationException,
        /// because the Hashtable enumerator rejects a changed table.
        /// </summary>
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                if (rPos > this.Count)
                {
                    rPos = 0;
                }
            }
            else
                rPos = 0;
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref TextLayerStyle Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (TextLayerStyle)iEn.Value;
                if (rPos > this.Count)
                {
                    rPos = 0;
                }
            }
            else
                rPos = 0;
        }

        public T_TextLayerStyle_Map Clone()
        {
            T_TextLayerStyle_Map pTextLayerMap = new T_TextLayerStyle_Map();
            // This local enumerator is separate from the iEn field, so cloning during a cursor
            // walk leaves that walk's position where it was.
            IDictionaryEnumerator iEn = this.GetEnumerator();
            while (iEn.MoveNext())
            {
                int key = (int)iEn.Key;
                TextLayerStyle pTextLayerStyle = ((TextLayerStyle)iEn.Value).Clone();
                pTextLayerMap.Add(key, pTextLayerStyle);
            }
            return pTextLayerMap;
        }


        /// <summary>
        /// TextLayerStyleEntry is a struct, since it is filled field by field without new. Each
        /// element holds a reference to the same style the map holds, whereas Clone copies every
        /// style.
        /// </summary>
        public TextLayerStyleEntry[] ToArray()
        {  //得到类型
            DictionaryEntry[] arr = new DictionaryEntry[Count];
            /* 得到数组 */
            this.CopyTo(arr, 0);
            TextLayerStyleEntry[] data = new TextLayerStyleEntry[Count];
            for (int i = 0; i < arr.Length; i++)
            {
                TextLayerStyleEntry tmp;
                tmp.Key = (int)arr[i].Key;
                tmp.Value = (TextLayerStyle)arr[i].Value;
                data[i] = tmp;
            }
            return data;
        }
    }
}
