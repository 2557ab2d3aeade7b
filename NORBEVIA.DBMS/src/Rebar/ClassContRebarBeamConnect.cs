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
        /// False for a missing key (rData is then null) or for a null value stored under the key.
        /// </summary>
        public bool Get(int Key, ref ContRebarBeamConnect rData)
        {
            return this.TryGetValue(Key, out rData) && rData != null;
        }

	}
}
