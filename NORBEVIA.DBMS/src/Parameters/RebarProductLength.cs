/*
 * Keeps four rebar length maps, for beams, columns, braces and walls, keyed by unsigned rebar name
 * numbers. Initialize fills each with key 0 plus every number from ParaManager's preference rebar
 * name list, all set to 12.0. Read builds a fresh object and then replaces all four maps with
 * stream contents in beam, column, brace, wall order, the same order Write uses.
 */
using System;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class RebarProductLength
    {
        private T_RebarLength_Map _beam;
        private T_RebarLength_Map _column;
        private T_RebarLength_Map _brace;
        private T_RebarLength_Map _wall;
        public T_RebarLength_Map Beam
        {
            get { return this._beam; }
            set { this._beam = value; }
        }

        public T_RebarLength_Map Column
        {
            get { return this._column; }
            set { this._column = value; }
        }

        public T_RebarLength_Map Brace
        {
            get { return this._brace; }
            set { this._brace = value; }
        }

        public T_RebarLength_Map Wall
        {
            get { return this._wall; }
            set { this._wall = value; }
        }

        public RebarProductLength()
        {
            this._beam = new T_RebarLength_Map();
            this._column = new T_RebarLength_Map();
            this._brace = new T_RebarLength_Map();
            this._wall = new T_RebarLength_Map();
            Initialize();
        }
        public void Initialize()
        {
            InitialzieValue(_beam);
            InitialzieValue(_column);
            InitialzieValue(_brace);
            InitialzieValue(_wall);

        }
        /// <summary>
        /// Clears first so that calling Initialize again does not collide with existing keys; a 0
        /// or a repeated number in the preference list would still make Add throw
        /// ArgumentException.
        /// </summary>
        private void InitialzieValue(T_RebarLength_Map map)
        {
            Types.T_Uint_List pRebarNames = null;
            ParaManager.Instance.GetPreferenceRebarNameList(out pRebarNames);

            map.Clear();
            // Key 0 is present after Initialize even when the preference list is empty.
            map.Add(0, 12.0);
            foreach (uint value in pRebarNames)
            {
                map.Add(value, 12.0);
            }

        }
        /// <summary>
        /// Checks the four maps in order and returns false at the first one whose Equals fails;
        /// what Equals compares is up to the map type.
        /// </summary>
        public bool Equals(RebarProductLength obj)
        {
            if (obj == null)
                return false;

            RebarProductLength data = obj as RebarProductLength;

            if (data == null)
                return false;

            if (!this.Beam.Equals(data.Beam)
                || !this.Column.Equals(data.Column)
                || !this.Brace.Equals(data.Brace)
                || !this.Wall.Equals(data.Wall))
            {
                return false;
            }

            return true;
        }
        public static RebarProductLength Read(System.IO.BinaryReader myBinaryReader)
        {
            // The constructor still queries ParaManager and fills default maps before they are
            // replaced.
            RebarProductLength data = new RebarProductLength();
            data._beam = T_RebarLength_Map.Read(myBinaryReader);
            data._column = T_RebarLength_Map.Read(myBinaryReader);
            data._brace = T_RebarLength_Map.Read(myBinaryReader);
            data._wall = T_RebarLength_Map.Read(myBinaryReader);
            return data;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            _beam.Write(myBinaryWriter);
            _column.Write(myBinaryWriter);
            _brace.Write(myBinaryWriter);
            _wall.Write(myBinaryWriter);
        }
    }
}
