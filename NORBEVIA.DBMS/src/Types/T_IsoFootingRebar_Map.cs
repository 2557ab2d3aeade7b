/*
 * Adds position-based iteration to a dictionary of IsoFootingRebar keyed by int. GetStartPosition
 * stores one shared enumerator and returns 1, or 0 when the map is empty. Each GetNext call
 * advances that enumerator, so only one walk can run at a time, and it must begin with
 * GetStartPosition.
 */
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    //##ModelId=49B8824701DE
    public class T_IsoFootingRebar_Map : Dictionary<int, IsoFootingRebar>
    {
        //##ModelId=49B8824702CA
        private IDictionaryEnumerator iEn;

        //##ModelId=49B8824702E9
        public bool Contains(int key)
        {
            return ContainsKey(key);
        }
        //##ModelId=49B8824702FA
        public int GetStartPosition()
        {
            if(Count == 0) return 0;

            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }
        //##ModelId=49B882470313
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if(iEn.MoveNext())
            {
                // The position runs one ahead of the returned entries and is reset to 0 after the last one.
                rPos++;
                Key = (int)iEn.Key;

				// With two entries the position goes from 1 to 2 on the first entry, then to 3,
				// which exceeds Count and becomes 0 on the second.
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

        //##ModelId=49B882470336
        public void GetNextAssoc(ref int rPos, ref int Key, ref IsoFootingRebar Data)
        {
            if(iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (IsoFootingRebar)iEn.Value;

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
    }
}
