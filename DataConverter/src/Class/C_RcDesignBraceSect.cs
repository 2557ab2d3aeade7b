/*
 * Wraps the RC brace section design table of the design database. Typed keys and data are cast to
 * object and passed to the base class's add, get, delete, modify, contain and exist calls.
 */
using NORBEVIA.DB.Core;

using DataConverter.DBPool;
using DataConverter.Table;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Class
{
    public class C_RcDesignBraceSect : NORBEVIA.DB.Core.Base.ClassBase
    {
        public C_RcDesignBraceSect()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DesignDB.Name);
            tableName = TableNameDic.RcDesignBraceSectTableName;
        }

        public bool Add(S_RcDesignBraceSect_K key, S_RcDesignBraceSect_D data)
        {
            return Add((object)key, data);
        }

        public bool Add(R_RcDesignBraceSect rec)
        {
            return Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Data is overwritten only when the lookup succeeds. On failure, data keeps the caller's
        /// value and false is returned.
        /// </summary>
        public bool Get(S_RcDesignBraceSect_K key, ref S_RcDesignBraceSect_D data)
        {
            object _data = new object();

            if (Get(key, ref _data))
            {
                data = (S_RcDesignBraceSect_D)_data;
                return (true);
            }

            return (false);
        }

        public bool Delete(S_RcDesignBraceSect_K key)
        {
            return Delete((object)key);
        }
        public bool Delete(S_RcDesignBraceSect_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_RcDesignBraceSect_K key, S_RcDesignBraceSect_D data)
        {
            return Modify((object)key, (object)data);
        }
        public bool Contain(S_RcDesignBraceSect_K key, S_RcDesignBraceSect_D data)
        {
            return Contain((object)key, (object)data);
        }
        public bool Exist(S_RcDesignBraceSect_K key)
        {
            return Exist((object)key);
        }

        /// <summary>
        /// Builds a key from a raw id without reading the table.
        /// </summary>
        public S_RcDesignBraceSect_K GetKey(uint id)
        {
            return new S_RcDesignBraceSect_K(id);
        }
    }
}
