using System;
using System.IO;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// Hooked-bar development lengths, nested by steel yield strength, then concrete strength, then
    /// bar diameter.
    /// </summary>
    public class DevTensionHook
    {
        private T_FyRebarLength_Map _rebars;
        public T_FyRebarLength_Map Rebars
        {
            get { return _rebars; }
            set { _rebars = value; }
        }

        public DevTensionHook()
        {
            _rebars = new T_FyRebarLength_Map();
        }

        /// <summary>
        /// 철근길이 획득(보/기둥)
        /// </summary>
        /// <param name="fy">철근 항복강도</param>
        /// <param name="fc">콘크리트 강도</param>
        /// <param name="rebarDia">철근 지름</param>
        /// <param name="length">철근 길이[OUT]</param>
        public bool GetRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            length = 0.0;
            bool bFound = false;

            T_FcRebarLength_Map mapFcRebarLength;
            //get rebar's embedded map by 'fy'
            if (_rebars.TryGetValue(fy, out mapFcRebarLength))
            {
                T_RebarLength_Map mapRebarLength;
                //get rebar's embedded map by 'fc'
                if (mapFcRebarLength.TryGetValue(fc, out mapRebarLength))
                {
                    //get rebar length by rebar-diameter
                    bFound = mapRebarLength.TryGetValue(rebarDia, out length);
                }
            }

            return bFound;
        }

        /// <summary>
        /// 객체 비교
        /// </summary>
        /// <param name="obj">비교대상의 객체</param>
        public bool Equals(DevTensionHook obj)
        {
            if(obj == null)
                return false;

            if (obj == null)
                return false;

            // Equality depends on the map type's own Equals. If that is reference equality, two
            // maps with the same contents compare unequal.
            DevTensionHook it = (DevTensionHook)obj;

            if(!Rebars.Equals(it.Rebars))
                return false;
      
            return true;
        }

        /// <summary>
        /// BinaryReader로 DB를 읽어들임.
        /// </summary>
        /// <param name="myBinaryReader">BinaryReader 객체</param>
        public static DevTensionHook Read(BinaryReader myBinaryReader)
        {
            DevTensionHook it = new DevTensionHook();
                      
            // The read order must match what Write produces, since the whole object is just the
            // serialized map.
            it._rebars = T_FyRebarLength_Map.Read(myBinaryReader);
            
            return it;
        }

        /// <summary>
        /// BinaryReader로 DB를 기록.
        /// </summary>
        /// <param name="myBinaryWriter">BinaryWriter 객체</param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            _rebars.Write(myBinaryWriter);
        }
    }
}
