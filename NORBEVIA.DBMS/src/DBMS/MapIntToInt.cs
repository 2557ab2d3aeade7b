/*
 * Wraps a DictionaryBase as an int-to-int map and adds a cursor-style walk over its entries.
 * GetStartPosition creates the shared enumerator and returns a position. GetNextKey or
 * GetNextAssoc is then called repeatedly with that position until it comes back as 0. Only one
 * walk can run at a time, because every call shares the iEn field.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DBMS
{
    public class MapIntToInt : DictionaryBase
    {
        public int this[int key]
        {
            // A missing key yields null from the underlying dictionary, and unboxing null to int
            // throws.
            get { return (int)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }

        public ICollection Keys
        {
            get { return Dictionary.Keys; }
        }

        public ICollection Values
        {
            get { return Dictionary.Values; }
        }

        public void Add(int key, int value)
        {
            Dictionary.Add(key, value);
        }

        public bool Contains(int key)
        {
            return Dictionary.Contains(key);
        }

        public void Remove(int key)
        {
            Dictionary.Remove(key);
        }

        /// <summary>
        /// Only GetStartPosition assigns this, so the Get-next methods must follow a nonzero start.
        /// </summary>
        private IDictionaryEnumerator iEn;

        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }

            // If the collection is not empty then create the enumerator, reset it and return the enumerator value of 1.
            iEn = Dictionary.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            // With two entries and a start of 1, the first call gives 2 and the second gives 3.
            // That exceeds Count, so it becomes 0 while still returning the last key, and a loop
            // that runs while the position is nonzero visits each entry once.
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;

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

        public void GetNextAssoc(ref int rPos, ref int Key, ref int Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (int)iEn.Value;

                // Check to see if the last element has been reached and if so 
                // reset the return value to 0.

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
    }
}
