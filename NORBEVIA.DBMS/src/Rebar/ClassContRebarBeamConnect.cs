namespace DBMS.AppDB.DataClass.Rebar
{
    using DBMS.AppDB.DataClass.Settings;
    using System.Collections.Generic;

    public class ClassContRebarBeamConnect: Dictionary<int, ContRebarBeamConnect>
	{
        public int GetCount()
        {
            return this.Count;
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a missing key rather than returning false;
        /// false comes only from a null value stored under the key.
        /// </summary>
        public bool Get(int Key, ref ContRebarBeamConnect rData)
        {
            rData = this[Key];
            return rData != null;
        }

	}
}
