/*
 * Holds the hook dimensions of one bar diameter, J and A values for 90 and 180 degree hooks, and a
 * table of such hooks keyed by an unsigned code, with field-by-field equality and binary
 * persistence. RebarHook.Read and Write move five doubles in a fixed order. The table writes a
 * count and then key and hook pairs, and reads each hook back through RebarHook.Read, so both
 * sides must keep the same layout. Table equality defers to RebarHook.Equals for each key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// Hook dimensions for one rebar diameter, for 90 and 180 degree hooks.
    /// </summary>
    public class RebarHook
    {
        #region Public Class Properties
        private double _dia;
        public double Dia
        {
            get { return _dia; }
            set { _dia = value; }
        }
        
        private double _j90;
        public double J90
        {
            get { return _j90; }
            set { _j90 = value; }
        }
        
        private double _a90;
        public double A90
        {
            get { return _a90; }
            set { _a90 = value; }
        }
        
        private double _j180;
        public double J180
        {
            get { return _j180; }
            set { _j180 = value; }
        }
        
        private double _a180;
        public double A180
        {
            get { return _a180; }
            set { _a180 = value; }
        }
        #endregion Public Class Properties

        #region Constructor/Destructor

        /// <summary>
        /// Values are stored as given, with no check of sign or range.
        /// </summary>
        public RebarHook(double dia, double j90, double a90, double j180, double a180)
        {
            _dia = dia;
            _j90 = j90;
            _a90 = a90;
            _j180 = j180;
            _a180 = a180;
        }

        /// <summary>
        /// Leaves every dimension at 0.0; Read creates a hook this way and then fills the fields.
        /// </summary>
        public RebarHook()
        {
            ;
        }

        #endregion Constructor/Destructor

        #region Public Methods
        /// <summary>
        /// The body is empty, so calling it changes nothing.
        /// </summary>
        public void Initialize()
        {
            
        }

        /// <summary>
        /// Each value is compared through NotEquals, not with ==; the two null checks are the same
        /// test.
        /// </summary>
        public bool Equals(RebarHook obj)
        {
            if (obj == null)
                return false;

            if (obj == null)
                return false;

            RebarHook rebarHook = obj as RebarHook;

            // The first differing field ends the comparison, and whatever rule NotEquals applies
            // decides what counts as equal.
            if (NORBEVIA.MathLib.Constants.NotEquals(this.Dia, rebarHook.Dia)) return false;
            if (NORBEVIA.MathLib.Constants.NotEquals(this.J90, rebarHook.J90)) return false;
            if (NORBEVIA.MathLib.Constants.NotEquals(this.A90, rebarHook.A90)) return false;
            if (NORBEVIA.MathLib.Constants.NotEquals(this.J180, rebarHook.J180)) return false;
            if (NORBEVIA.MathLib.Constants.NotEquals(this.A180, rebarHook.A180)) return false;
            return true;
        }

        /// <summary>
        /// Reads exactly five doubles (40 bytes) in this order: diameter, 90 J, 90 A, 180 J, 180 A;
        /// a stream that ends early makes ReadDouble throw.
        /// </summary>
        public static RebarHook Read(BinaryReader myBinaryReader)
        {
            RebarHook rebarHook = new RebarHook();

            //Reading
            rebarHook._dia = myBinaryReader.ReadDouble();
            rebarHook._j90 = myBinaryReader.ReadDouble();
            rebarHook._a90 = myBinaryReader.ReadDouble();
            rebarHook._j180 = myBinaryReader.ReadDouble();
            rebarHook._a180 = myBinaryReader.ReadDouble();

            return rebarHook;
        }

        /// <summary>
        /// The order here must stay in step with Read, since the stream holds no field names or
        /// tags.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this._dia);
            myBinaryWriter.Write(this._j90);
            myBinaryWriter.Write(this._a90);
            myBinaryWriter.Write(this._j180);
            myBinaryWriter.Write(this._a180);
        }
        #endregion Public Methods
    }

    /// <summary>
    /// Hook table keyed by an unsigned code.
    /// </summary>
    public class T_RebarHook_Map : Dictionary<uint, RebarHook>
    {
        /// <summary>
        /// Tables of different size are unequal; otherwise each key of this table must exist in
        /// the other with an equal hook.
        /// </summary>
        public bool Equals(T_RebarHook_Map obj)
        {
            if (obj == null)
                return false;

            if (obj == null)
                return false;

            T_RebarHook_Map rebarHook_map = obj as T_RebarHook_Map;
            // Checking the count first makes the key loop enough: with equal sizes and every key
            // of this found in the other, both tables hold the same key set.
            if (rebarHook_map.Count != this.Count)
                return false;
            foreach (uint k in this.Keys)
            {
                // Because of short-circuiting, the other table's indexer only runs for a key it
                // contains.
                if (!rebarHook_map.ContainsKey(k)
                || !this[k].Equals(rebarHook_map[k]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Layout: a 4-byte count, then for each entry a 4-byte key and a 40-byte hook. Example:
        /// two entries take 4 + 2*(4+40) = 92 bytes.
        /// </summary>
        public static T_RebarHook_Map Read(BinaryReader myBinaryReader)
        {
            T_RebarHook_Map rebarHook_map = new T_RebarHook_Map();

            //Reading
            {
                // The count is read as unsigned, while Write stores it as a signed int of the same
                // four bytes.
                uint size = myBinaryReader.ReadUInt32();
                for (int i = 0; i < size; i++)
                {
                    // A repeated key in the file makes Add throw.
                    rebarHook_map.Add(myBinaryReader.ReadUInt32(), RebarHook.Read(myBinaryReader));
                }
            }

            return rebarHook_map;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            //Writing
            myBinaryWriter.Write(this.Count);
            // Entries go out in the dictionary's enumeration order; Read rebuilds the table by
            // key, so that order does not change the result.
            foreach (uint k in this.Keys)
            {
                // k is uint, so this writes the 4 bytes that Read takes back with ReadUInt32.
                myBinaryWriter.Write(k);
                this[k].Write(myBinaryWriter);
            }
        }
    }
}
