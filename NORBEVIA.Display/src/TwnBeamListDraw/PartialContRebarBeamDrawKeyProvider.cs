using System.Collections.Generic;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// 부분모델 그리기갯체의 키으로 부분모델을 그리기 위한 데이터를 제공하는 클래스
    /// </summary>
    public class PartialContRebarBeamDrawKeyProvider //부분모델그리기객체의 키로 부분모델을 그리기 위한 데이터를 제공하는 클래스
    {
        Dictionary<PartialContRebarBeamDrawKey, PartialContRebarBeamDrawData> _map;

        #region 객체 참조
        private static PartialContRebarBeamDrawKeyProvider _instance;

        /// <summary>
        /// 객체 반환
        /// </summary>
        public static PartialContRebarBeamDrawKeyProvider Instance
        {
            get
            {
                // Created on first access. Every caller shares this one map, so Clear or Delete
                // from any caller affects all lookups.
                if (_instance == null) { _instance = new PartialContRebarBeamDrawKeyProvider(); }
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        private PartialContRebarBeamDrawKeyProvider()
        {
            _map = new Dictionary<PartialContRebarBeamDrawKey, PartialContRebarBeamDrawData>();
        }

        /// <summary>
        /// 데이터 초기화
        /// </summary>
        public void Clear()
        {
            _map.Clear();
        }

        /// <summary>
        /// 객체 추가
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public void AddPartInfo(PartialContRebarBeamDrawKey key, PartialContRebarBeamDrawData data)
        {
            // Dictionary.Add throws ArgumentException if the key is already present. Delete the
            // old entry before re-adding a part.
            _map.Add(key, data);
        }

        /// <summary>
        /// 객체 삭제
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool DeletePartInfo(PartialContRebarBeamDrawKey key)
        {
            // Returns false without throwing when the key is absent.
            return _map.Remove(key);
        }

        /// <summary>
        /// 키로 검색 
        /// </summary>
        /// <param name="partialDrawKey">검색할 키</param>
        /// <param name="partialDrawData">키가 존재할 경우 데이터를 반환</param>
        /// <returns>키 존재 여부</returns>
        public bool TryGetPartInfo(PartialContRebarBeamDrawKey partialDrawKey, out PartialContRebarBeamDrawData partialDrawData)
        {
            // On a miss partialDrawData is left at its type's default value, unlike the int-key
            // overload, which fills in -1 values.
            return _map.TryGetValue(partialDrawKey, out partialDrawData);
        }

        /// <summary>
        /// 키로 검색
        /// </summary>
        /// <param name="partialDrawKey">검색할 키</param>
        /// <param name="startIndex">키가 존재하는 경우 시작 인덱스 반환 아닌경우 -1</param>
        /// <param name="count">키가 존재하는 경우 카운트 반환 아닌경우 -1</param>
        /// <returns>키 존재 여부</returns>
        public bool TryGetPartInfo(PartialContRebarBeamDrawKey partialDrawKey, out int startIndex,out int count)
        {
            PartialContRebarBeamDrawData drawData;
            bool ret;
            ret = _map.TryGetValue(partialDrawKey, out drawData);

            if (ret)
            {
                startIndex = drawData.StartIndex;
                count = drawData.Count;
            }
            else
            {
                // Both outputs are set to -1 so a caller can detect a miss from either value, not
                // only from the return flag.
                startIndex = -1;
                count = -1;
            }
            return ret;
        }

        /// <summary>
        /// 키로 검색
        /// </summary>
        /// <param name="contRebarBeamKey">검색할 연속보 키</param>
        /// <param name="partKey">검색할 부분 모델 키</param>
        /// <param name="partData">존재하는 경우 데이터를 반환 없는경우 NULL</param>
        /// <returns>키 존재 여부</returns>
        public bool TryGetPartInfo(int contRebarBeamKey, int partKey, out PartialContRebarBeamDrawData partData)
        {
            // A freshly built key finds an entry only if the key type compares its two values by
            // Equals and GetHashCode rather than by reference.
            PartialContRebarBeamDrawKey drawkey = new PartialContRebarBeamDrawKey(contRebarBeamKey, partKey);
            bool ret = _map.TryGetValue(drawkey, out partData);
            if(!ret)
            {
                // On a miss this returns a data object holding -1 for both values instead of
                // leaving partData at its default value, so callers can read it without a null
                // check.
                partData = new PartialContRebarBeamDrawData(-1, -1);
            }
            return ret;
        }

        /// <summary>
        /// 키로 검색
        /// </summary>
        /// <param name="contRebarBeamKey">검색할 연속보 키</param>
        /// <param name="partKey">검색할 부분 모델 키</param>
        /// <param name="startIndex">키가 존재하는 경우 시작 인덱스 반환 아닌경우 -1</param>
        /// <param name="count">>키가 존재하는 경우 카운트 반환 아닌경우 -1</param>
        /// <returns>키 존재 여부</returns>
        public bool TryGetPartInfo(int contRebarBeamKey, int partKey, out int startIndex, out int count)
        {
            PartialContRebarBeamDrawKey drawkey = new PartialContRebarBeamDrawKey(contRebarBeamKey, partKey);

            PartialContRebarBeamDrawData drawData;
            bool ret = _map.TryGetValue(drawkey, out drawData);

            if (ret)
            {
                startIndex = drawData.StartIndex;
                count = drawData.Count;
            }
            else
            {
                startIndex = -1;
                count = -1;
            }
            return ret;
        }
    }
}
