/*
 * Serializable key-value pair holding a RebarObjStruc under a string key.
 */
using System;

namespace DBMS.AppDB.DataClass.Codes
{
    [Serializable]
    public struct RebarEntry
    {
        public string Key;
        public RebarObjStruc Value;
    }
}
