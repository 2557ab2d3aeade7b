/*
 * Typed wrapper over ClassBase for axis records. Each method takes S_Axis_K and S_Axis_D values
 * and forwards them to the matching ClassBase call, returning its bool success flag unchanged. Get
 * is the only method that does more: it converts the stored object back to S_Axis_D.
 */
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    public class C_Axis : ClassBase
    {
        #region ctor
        public C_Axis()
        {
        }
        #endregion // ctor

        #region public method
        /// <summary>
        /// The object casts box the key and data structs, so the base store keeps copies and later
        /// edits to the caller's variables do not reach it.
        /// </summary>
        public bool Add(Struct.S_Axis_K key, Struct.S_Axis_D data)
        {
            return base.Add((object)key, (object)data);
        }

        public bool Add(Record.R_Axis rec)
        {
            return base.Add((object)rec.Key, (object)rec.Data);
        }

        /// <summary>
        /// The placeholder object exists only because a ref argument must be initialised. When the
        /// lookup fails, data keeps whatever value the caller passed in.
        /// </summary>
        public bool Get(Struct.S_Axis_K key, ref Struct.S_Axis_D data)
        {
            object bdata = new object();

            if (base.Get(key, ref bdata) == false)
            {
                return false;
            }

            // Unboxing throws InvalidCastException if the stored object is not an S_Axis_D.
            data = (Struct.S_Axis_D)bdata;

            return true;
        }

        public bool Delete(Struct.S_Axis_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(Struct.S_Axis_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(Struct.S_Axis_K key, Struct.S_Axis_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(Struct.S_Axis_K key, Struct.S_Axis_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(Struct.S_Axis_K key)
        {
            return base.Exist(key);
        }

        /// <summary>
        /// Only builds a key from the id and never queries the store, so the key may not exist;
        /// check it with Exist.
        /// </summary>
        public Struct.S_Axis_K GetKey(uint id)
        {
            return new Struct.S_Axis_K(id);
        }
        #endregion // public method
    } // C_Axis
}
