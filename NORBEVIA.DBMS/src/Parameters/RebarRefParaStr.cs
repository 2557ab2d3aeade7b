/*
 * Stores anchor bar development lengths for beams and columns, each as a three-level map from fy
 * to fc to bar diameter to length, and keeps one such set per design material key. Each lookup
 * walks the three levels and reports whether all three keys were found. T_SplCompressionRebar_Map
 * reads and writes the sets as a count followed by key and value pairs, and CurrentData selects
 * the set for ParaManager's current design material key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DBMS.AppDB.File;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 압축배력근 선정 파라메타
    /// </summary>
    public class SplCompressionRebar
    {
        private T_FyRebarLength_Map _beamRebars;// fy -> fc -> diameter -> length
		private T_FyRebarLength_Map _columnRebars;// -> 5.16.5+에 추가 됨 
        /// <summary>
        /// 보 archor bar dev length
        /// </summary>
		public T_FyRebarLength_Map BeamRebars
        {
            get { return _beamRebars; }
            set { _beamRebars = value; }
        }

        /// <summary>
        /// 기둥 archor bar dev length
        /// </summary>
		public T_FyRebarLength_Map ColumnRebars
		{
			get { return _columnRebars; }
			set { _columnRebars = value; }
		}

        /// <summary>
        /// Both maps start empty, so a set read from an older file still has a usable, empty column
        /// map.
        /// </summary>
        public SplCompressionRebar()
        {
            _beamRebars = new T_FyRebarLength_Map();
			_columnRebars = new T_FyRebarLength_Map();
        }

        /// <summary>
        /// 보 Anchor Bar 길이 얻어오기
        /// </summary>
        public bool GetBeamRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            // Set first so that length is 0 whenever a level misses; for example, with fy present
            // but fc absent the method returns false and length is 0.
            length = 0;
            bool found = false;
            T_FcRebarLength_Map fcMap;
            if (_beamRebars.TryGetValue(fy, out fcMap))
            {
                T_RebarLength_Map lenMap;
                if (fcMap.TryGetValue(fc, out lenMap)) //TryGetValue() 尝试通过fc寻找第二级映射的lenMap
                {
                    found = lenMap.TryGetValue(rebarDia, out length); //尝试通第三级映射通过 rebarDia 寻找 length
                }
            }

            return found;
        }

        /// <summary>
        /// 기둥 Anchor Bar 길이 얻어오기
        /// </summary>
		public bool GetColumnRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            // Same three-level walk as the beam lookup, over the column map instead.
            length = 0;
            bool found = false;
            T_FcRebarLength_Map fcMap;
			if (_columnRebars.TryGetValue(fy, out fcMap))
            {
                T_RebarLength_Map lenMap;
                if (fcMap.TryGetValue(fc, out lenMap)) //TryGetValue() 尝试通过fc寻找第二级映射的lenMap
                {
                    found = lenMap.TryGetValue(rebarDia, out length); //尝试通第三级映射通过 rebarDia 寻找 length
                }
            }

            return found;
        }

        /// <summary>
        /// Equal only when both the beam map and the column map report Equals; a null argument
        /// gives false.
        /// </summary>
        public bool Equals (SplCompressionRebar obj)
        {
            if (obj == null)
                return false;

            var comValue = obj;

            if (!BeamRebars.Equals(comValue.BeamRebars)||!ColumnRebars.Equals(comValue.ColumnRebars))
                return false;

            return true;
        }

        public static SplCompressionRebar Read(uint nVersion, BinaryReader myBinaryReader)
        {
            var comRebar = new SplCompressionRebar();
            comRebar._beamRebars = T_FyRebarLength_Map.Read(myBinaryReader);
			// Column lengths are present only from version 160501 on; for older versions the empty
			// map from the constructor remains.
			if (nVersion >= 160501)
			{
				comRebar._columnRebars = T_FyRebarLength_Map.Read(myBinaryReader);
			}
            return comRebar;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            _beamRebars.Write(myBinaryWriter);
			// Both maps are always written, so this layout matches Read only for a version of
			// 160501 or later.
			_columnRebars.Write(myBinaryWriter);
        }
    }

    public class T_SplCompressionRebar_Map : Dictionary<int, SplCompressionRebar>
    {
        public static T_SplCompressionRebar_Map Read(uint nVersion, BinaryReader myBinaryReader)
        {
            var T_SplCArr_Map = new T_SplCompressionRebar_Map();

            // Layout: an Int32 count, then for each entry an Int32 key followed by one
            // SplCompressionRebar.
            int T_SplCArr_MapCount = myBinaryReader.ReadInt32();

            for (int j = 0; j < T_SplCArr_MapCount; j++)
            {
                int key = myBinaryReader.ReadInt32();
                var varOut = SplCompressionRebar.Read(nVersion, myBinaryReader);

                // Dictionary.Add throws ArgumentException if the stream repeats a key.
                T_SplCArr_Map.Add(key, varOut);
            }

            return T_SplCArr_Map;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);

            foreach (var key in Keys)
            {
                myBinaryWriter.Write(key);
                this[key].Write(myBinaryWriter);
            }
        }

        /// <summary>
        /// 현재 사용되고있는 설계기준강도에 따른 값을 반환한다
        /// </summary>
        /// <returns>SplCompressionRebar</returns>
        public SplCompressionRebar CurrentData
        {
            // Getting has a side effect: when the current key is missing, an empty
            // SplCompressionRebar is added and returned. Callers therefore always receive a
            // non-null set, and later edits go into the map.
            get
            {
                var currentFck = ParaManager.Instance.CurrentDesignMaterialKey;
                if (!ContainsKey(currentFck))
                {
                    var replaceValue = new SplCompressionRebar();
                    Add(currentFck, replaceValue);
                }
                return this[currentFck];
            }
            // Adds a new set or replaces the existing one for the current key.
            set
            {
                var currentFck = ParaManager.Instance.CurrentDesignMaterialKey;
                if (ContainsKey(currentFck))
                {
                    this[currentFck] = value;
                }
                else
                {
                    Add(currentFck, value);
                }
            }
        }
    }
}
