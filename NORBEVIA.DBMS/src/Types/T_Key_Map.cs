/*
 * Provides integer-keyed dictionaries and lists used as typed containers. Each map adds Contains
 * and a cursor walk. GetStartPosition returns 0 for an empty map, or stores a fresh enumerator in
 * iEn and returns 1. GetNextKey and GetNextAssoc then advance that shared enumerator, raising the
 * position each time and dropping it to 0 after the last entry. T_Key_Map also copies entries from
 * another map and reads and writes itself as a count followed by key and value pairs, while the
 * list classes add no members.
 */
using System.IO;
using System.Collections;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_Key_Map : System.Collections.Generic.Dictionary<int,int>
	{
        public bool Contains(int key)
        {
            return (ContainsKey(key));
        }
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            // The dictionary's struct enumerator is boxed into iEn, so each MoveNext advances this
            // one stored copy and the walk keeps its place between calls.
            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }
        /// <summary>
        /// Example with Count 2: the position goes from 1 to 2 on the first call and to 3 on the
        /// second. That exceeds Count and becomes 0 while Key and Data hold the second entry, so
        /// the last pair must be used before the loop checks rPos. Changing the map during a walk
        /// makes MoveNext throw InvalidOperationException.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref int Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (int)iEn.Value;
                if(rPos > Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                rPos = 0;
            }

        }
        // 拷贝函数
        public bool DeepCopy(T_Key_Map map)
        {
            foreach (int key in map.Keys)
            {
                Add(key, map[key]);
            }
            return true;
        }


        /// <summary>
        /// Reads a count followed by that many key and value pairs, each a four-byte Int32; a
        /// repeated key in the stream makes Add throw.
        /// </summary>
        public static T_Key_Map Read(BinaryReader myBinaryReader)
        {
            int nCount = myBinaryReader.ReadInt32();
            int key;
            T_Key_Map pcmMap = new T_Key_Map();
            for (int i = 0; i < nCount; i++)
            {
                key = myBinaryReader.ReadInt32();
                pcmMap.Add(key, myBinaryReader.ReadInt32());
            }
            return pcmMap;
        }

        /// <summary>
        /// Writes the layout Read expects, with the pairs in dictionary enumeration order.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);
            foreach (int key in this.Keys)
            {
                myBinaryWriter.Write(key);
                myBinaryWriter.Write(this[key]);
            }
        }

		private IDictionaryEnumerator iEn;
    }

    /// <summary>
    /// Uses the same walk as T_Key_Map over IsoFootingGroupingInfo values, and GetNextKey ends the
    /// walk at the same point as GetNextAssoc.
    /// </summary>
    public class T_IsoFootingGroupingInfo_Map :
        System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.IsoFootingGroupingInfo>
    {
        public bool Contains(int key)
        {
            return (ContainsKey(key));
        }
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }
        /// <summary>
        /// Returns keys only and sets rPos to 0 when the walk is finished; like GetNextAssoc, it
        /// sets rPos to 0 once it passes Count.
        /// </summary>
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
        public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.IsoFootingGroupingInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (DBMS.AppDB.DataClass.Model.IsoFootingGroupingInfo)iEn.Value;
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

        private IDictionaryEnumerator iEn;
    }

    /// <summary>
    /// Uses the same cursor walk over ConBemGroupingInfo values. GetNextKey and GetNextAssoc share
    /// iEn, so a call to either advances the same walk.
    /// </summary>
    public class T_ConBemGroupingInfo_Map : 
        System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.ConBemGroupingInfo>
    {
        public bool Contains(int key)
        {
            return (ContainsKey(key));
        }
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            iEn = GetEnumerator();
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
        public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.ConBemGroupingInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (DBMS.AppDB.DataClass.Model.ConBemGroupingInfo)iEn.Value;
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

        private IDictionaryEnumerator iEn;
    }

    /// <summary>
    /// Adds nothing to List of Column and behaves exactly as the base list.
    /// </summary>
    public class T_Column_List :System.Collections.Generic.List<DBMS.AppDB.DataClass.Model.Column>
    {

    }

    public class T_ColumnLine_List : System.Collections.Generic.List<DBMS.AppDB.DataClass.Model.ColumnLine>
    {

    }

    /// <summary>
    /// Uses the same cursor walk over BraceGroupingInfo values. An empty map returns 0 from
    /// GetStartPosition and leaves iEn as it was, so the next functions must not be called.
    /// </summary>
    public class T_BraceGroupingInfo_Map :
          System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.BraceGroupingInfo>
    {
        public bool Contains(int key)
        {
            return (ContainsKey(key));
        }
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            iEn = GetEnumerator();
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
        public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.BraceGroupingInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (DBMS.AppDB.DataClass.Model.BraceGroupingInfo)iEn.Value;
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

        private IDictionaryEnumerator iEn;
    }


    /// <summary>
    /// Uses the same cursor walk over BraceBreakInfo values. Starting a new walk replaces iEn, so
    /// two walks over one map cannot run at once.
    /// </summary>
    public class T_BraceBreakInfo_Map :
          System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.BraceBreakInfo>
    {
        public bool Contains(int key)
        {
            return (ContainsKey(key));
        }
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            iEn = GetEnumerator();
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
        public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.BraceBreakInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (DBMS.AppDB.DataClass.Model.BraceBreakInfo)iEn.Value;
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

        private IDictionaryEnumerator iEn;
    }

    /// <summary>
    /// Adds nothing to List of BraceAs.
    /// </summary>
    public class T_BraceAs_List : System.Collections.Generic.List<DBMS.AppDB.DataClass.Rebar.BraceAs>
    {

    }

}
