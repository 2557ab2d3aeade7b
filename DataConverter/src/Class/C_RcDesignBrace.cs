/*
 * Wraps the RC brace design table of the design database with typed add, get, delete, modify,
 * contain and exist calls. Records are keyed by S_BraceMember_K, so a design record uses the same
 * key type as its brace member.
 */
using NORBEVIA.DB.Core;

using DataConverter.DBPool;
using DataConverter.Table;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Class
{
    public class C_RcDesignBrace : NORBEVIA.DB.Core.Base.ClassBase
    {
        public C_RcDesignBrace()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DesignDB.Name);
            tableName = TableNameDic.RcDesignBraceTableName;
        }

        private static C_RcDesignBrace _instance;
        /// <summary>
        /// Each read of this property constructs a new object and stores it in _instance, so two
        /// reads return different objects.
        /// </summary>
        public static C_RcDesignBrace INSTANCE
        {
            get
            {
                _instance = new C_RcDesignBrace();
                return (_instance);
            }
        }


        public bool Add(S_BraceMember_K key, S_RcDesignBrace_D data)
        {
            return Add((object)key, data);
        }

        public bool Add(R_RcDesignBrace rec)
        {
            return Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Data is overwritten only when the lookup succeeds. Otherwise it keeps the caller's value
        /// and false is returned.
        /// </summary>
        public bool Get(S_BraceMember_K key, ref S_RcDesignBrace_D data)
        {
            object _data = new object();

            if (Get(key, ref _data))
            {
                data = (S_RcDesignBrace_D)_data;
                return (true);
            }

            return (false);
        }

        public bool Delete(S_BraceMember_K key)
        {
            return Delete((object)key);
        }
        public bool Delete(S_BraceMember_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_BraceMember_K key, S_RcDesignBrace_D data)
        {
            return Modify((object)key, (object)data);
        }
        public bool Contain(S_BraceMember_K key, S_RcDesignBrace_D data)
        {
            return Contain((object)key, (object)data);
        }
        public bool Exist(S_BraceMember_K key)
        {
            return Exist((object)key);
        }

        public S_BraceMember_K GetKey(uint id)
        {
            return new S_BraceMember_K(id);
        }
    }
}
