using System.Collections.Generic;
using DBMS.AppDB.DataClass.InternalForce;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// Element force table keyed by int, with the same cursor walk as MapIntToInt.
    /// </summary>
    public class T_BemEleForce_Map : Dictionary<int, BemEleForce>
    {
        private System.Collections.IDictionaryEnumerator iEn;

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        /// <summary>
        /// Returns 0 when empty so no enumerator is created; each call replaces the single shared
        /// enumerator, so two walks cannot overlap.
        /// </summary>
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }

            // If the collection is not empty then create the enumerator, reset it and return the enumerator value of 1.
            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }

        /// <summary>
        /// Throws if GetStartPosition has not run first. Adding or removing entries mid-walk makes
        /// MoveNext throw.
        /// </summary>
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
            }
            else
            {
                rPos = 0;
            }
        }

        /// <summary>
        /// Key and Data are only written while entries remain; on the call that returns position 0
        /// they keep their previous values.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref BemEleForce Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (BemEleForce)iEn.Value;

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
