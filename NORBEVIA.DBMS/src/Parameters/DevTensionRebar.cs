/*
 * Stores rebar lengths in two three-level lookups, one for top bars and one for normal bars, each
 * keyed by fy, then fc, then bar diameter, and serializes them top first. A companion dictionary
 * keeps one such object per integer key and exposes the one for ParaManager's current design
 * material key, creating an empty one when the getter finds none. Both lookup methods return false
 * with a length of 0 when any level lacks its key.
 */
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class DevTensionRebar
    {
        /// <summary>
        /// The outer map is keyed by fy; each value is a map keyed by fc whose values map bar
        /// diameter to length.
        /// </summary>
        private T_FyRebarLength_Map _topRebars;
        private T_FyRebarLength_Map _normalRebars;
        public T_FyRebarLength_Map TopRebars
        {
            get { return _topRebars; }
            set { _topRebars = value; }
        }
        public T_FyRebarLength_Map NormalRebars
        {
            get { return _normalRebars; }
            set { _normalRebars = value; }
        }


        /// <summary>
        /// Both maps start empty and Initialize adds nothing, so lookups on a new object return
        /// false until maps are read or assigned.
        /// </summary>
        public DevTensionRebar()
        {
            _topRebars = new T_FyRebarLength_Map();
            _normalRebars = new T_FyRebarLength_Map();
            Initialize();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// E.g. with fy 420 present but fc 28 missing, this returns false with length 0 and never
        /// checks the diameter.
        /// </summary>
        public bool GetTopRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            length = 0;
            bool result = false;
            T_FcRebarLength_Map fcMap = null;
            T_RebarLength_Map rebarMap = null;
            if (_topRebars.TryGetValue(fy, out fcMap))
            {
                if (fcMap.TryGetValue(fc, out rebarMap))
                {
                    result = rebarMap.TryGetValue(rebarDia, out length);

                }
            }
            return result;
        }

        public bool GetNormalRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            length = 0;
            bool result = false;
            T_FcRebarLength_Map fcMap = null;
            T_RebarLength_Map rebarMap = null;
            if (_normalRebars.TryGetValue(fy, out fcMap))
            {
                if (fcMap.TryGetValue(fc, out rebarMap))
                {
                    result = rebarMap.TryGetValue(rebarDia, out length);

                }
            }
            return result;
        }
        /// <summary>
        /// Delegates to each map type's Equals, which decides whether contents or references are
        /// compared.
        /// </summary>
        public bool Equals(DevTensionRebar obj)
        {
            if (obj == null)
                return false;

            if (obj == null)
                return false;

            if (!this.TopRebars.Equals(obj.TopRebars)
                || !this.NormalRebars.Equals(obj.NormalRebars))
            {
                return false;
            }

            return true;
        }
        public static DevTensionRebar Read(System.IO.BinaryReader myBinaryReader)
        {
            DevTensionRebar data = new DevTensionRebar();
            // Replaces the empty maps the constructor made; top is read before normal, matching
            // Write.
            data._topRebars = T_FyRebarLength_Map.Read(myBinaryReader);
            data._normalRebars = T_FyRebarLength_Map.Read(myBinaryReader);
            return data;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            _topRebars.Write(myBinaryWriter);
            _normalRebars.Write(myBinaryWriter);
        }
    }

    public class T_DevTensionRebar_Map : Dictionary<int, DevTensionRebar>
    {
        /// <summary>
        /// Expects an int count followed by that many int keys, each with a DevTensionRebar; a
        /// repeated key makes Add throw ArgumentException.
        /// </summary>
        public static T_DevTensionRebar_Map Read(System.IO.BinaryReader myBinaryReader)
        {
            T_DevTensionRebar_Map map = new T_DevTensionRebar_Map();
            int count = myBinaryReader.ReadInt32();

            for (int i = 0; i < count; i++)
            {
                int key = myBinaryReader.ReadInt32();
                DevTensionRebar data = DevTensionRebar.Read(myBinaryReader);
                map.Add(key, data);
            }
            return map;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);
            foreach (int key in this.Keys)
            {
                myBinaryWriter.Write(key);
                this[key].Write(myBinaryWriter);
            }
        }

        /// <summary>
        /// The getter can grow the map by adding an empty DevTensionRebar under the current key;
        /// the setter replaces or adds.
        /// </summary>
        public DevTensionRebar CurrentData
        {
            get
            {
                int iCurKey = ParaManager.Instance.CurrentDesignMaterialKey;
                if (!this.ContainsKey(iCurKey))
                {
                    this.Add(iCurKey, new DevTensionRebar());
                }

                return this[iCurKey];
            }
            set
            {
                int iCurKey = ParaManager.Instance.CurrentDesignMaterialKey;
                if (this.ContainsKey(iCurKey))
                {
                    this[iCurKey] = value;
                }
                else
                {
                    this.Add(iCurKey, value);
                }
            }
        }
    }
}
