/*
 * Typed access to floor records in the model database. The constructor looks up the database
 * registered under DBPool.ModelDB.Name and selects the floor table. Every other method passes
 * S_Floor_K and S_Floor_D values to ClassBase and returns its success flag.
 */
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    public class C_Floor : ClassBase
    {
        #region ctor
        public C_Floor()
        {
            // The database is looked up by name when the object is constructed, so the model
            // database must already be registered with the DBMS instance.
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
            tableName =  TableNameDic.FloorTableName;
        }
        #endregion // ctor

        #region public method
        public bool Add(Struct.S_Floor_K key, Struct.S_Floor_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(Record.R_Floor rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Returns false and leaves data untouched when the key is absent. Otherwise it unboxes the
        /// stored value, which throws if that value is not an S_Floor_D.
        /// </summary>
        public bool Get(Struct.S_Floor_K key, ref Struct.S_Floor_D data)
        {
            object bdata = new object();

            if (base.Get(key, ref bdata) == false)
            {
                return false;
            }

            data = (Struct.S_Floor_D)bdata;

            return true;
        }

        public bool Delete(Struct.S_Floor_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(Struct.S_Floor_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(Struct.S_Floor_K key, Struct.S_Floor_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(Struct.S_Floor_K key, Struct.S_Floor_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(Struct.S_Floor_K key)
        {
            return base.Exist(key);
        }

        /// <summary>
        /// Floor keys take an int id, unlike the uint ids of the other key factories here.
        /// </summary>
        public Struct.S_Floor_K GetKey(int id)
        {
            return new Struct.S_Floor_K(id);
        }
        #endregion // public method
    } // C_Floor
}
