using System;
using System.Collections;
using System.Reflection;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// One kind of model record (e.g. "WallRebar", "GirderGroupingInfo") read and rewritten
    /// through the DBManager methods named after it: Get{Kind}AllDatas, Del{Kind}, Add{Kind}.
    /// </summary>
    public class DBTable
    {
        public readonly string Kind;

        public DBTable(string kind) { Kind = kind; }

        private static MethodInfo Find(string name, int argCount, Predicate<ParameterInfo[]> fits)
        {
            foreach (MethodInfo m in typeof(DBManager).GetMethods())
                if (m.Name == name && m.GetParameters().Length == argCount && fits(m.GetParameters())) return m;
            return null;
        }

        private static string ValueTypeName(Type map)
        {
            while (map != null && !map.IsGenericType) map = map.BaseType;
            return map == null ? null : map.GetGenericArguments()[map.GetGenericArguments().Length - 1].Name;
        }

        /// <summary>All records of the kind by key (empty when there is no model).</summary>
        public IDictionary Load()
        {
            MethodInfo get = Find("Get" + Kind + "AllDatas", 1, ps => ps[0].ParameterType.IsByRef
                && ValueTypeName(ps[0].ParameterType.GetElementType()) == Kind)
                ?? Find("Get" + Kind + "AllDatas", 1, ps => ps[0].ParameterType.IsByRef);
            if (get == null) return new Hashtable();
            object[] args = { Activator.CreateInstance(get.GetParameters()[0].ParameterType.GetElementType()) };
            get.Invoke(DBManager.Instance, args);
            return (IDictionary)args[0];
        }

        /// <summary>Removes one record (inside the caller's transaction).</summary>
        public void Delete(int key)
        {
            Find("Del" + Kind, 1, ps => ps[0].ParameterType == typeof(int)).Invoke(DBManager.Instance, new object[] { key });
        }

        /// <summary>Adds or replaces one record (inside the caller's transaction).</summary>
        public void Add(int key, object record)
        {
            Find("Add" + Kind, 2, ps => ps[0].ParameterType == typeof(int)).Invoke(DBManager.Instance, new object[] { key, record });
        }

        /// <summary>Writes records back (delete and add under the same key) as one undoable step.</summary>
        public void Save(IDictionary records)
        {
            MethodInfo del = Find("Del" + Kind, 1, ps => ps[0].ParameterType == typeof(int));
            MethodInfo add = Find("Add" + Kind, 2, ps => ps[0].ParameterType == typeof(int));
            DBManager.Instance.BeginTransaction("Modify " + Kind);
            foreach (DictionaryEntry e in records)
            {
                del.Invoke(DBManager.Instance, new object[] { e.Key });
                add.Invoke(DBManager.Instance, new object[] { e.Key, e.Value });
            }
            DBManager.Instance.CommitTransaction();
        }
    }
}
