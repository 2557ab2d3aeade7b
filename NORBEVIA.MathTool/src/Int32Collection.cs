using System;
using System.Collections;
using System.Collections.Generic;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// Int32 형 데이터를 갖는 콜렉션
    /// 파일에 대해 Serializable 해야하는 객체에는 이용불가. 일반 Collection 으로 해결하자.
    /// Serializable 은 Collection 형 속성을 사용할 수 없을물 뿐만 아니라 Serializable 특성 선언도 할 수 없다.
    /// 해결책으로는 Int32Collection 을 사용하지 않고 List<int> 를 이용하여 파일저장을 위한 속성은 모두 Int32List 형으로 하고
    /// 실제 값은 반환되는 Int32Collection 으로 하는 것이다.
    /// </summary> 
    public class Int32Collection : CollectionBase
    {
        /// <summary> 인덱서 </summary>
        public int this[int index]
        {
            get
            {
                return (int)this.List[index];
            }
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary> 데이터 추가 </summary>
        public int Add(int value)
        {
            // Returns the index at which the value was placed.
            return this.List.Add(value);
        }

        /// <summary> 데이터가 있는 위치 검색 </summary>
        public int IndexOf(int value)
        {
            return this.List.IndexOf(value);
        }

        /// <summary> 데이터 삽입 </summary>
        public void Insert(int index, int value)
        {
            this.List.Insert(index, value);
        }

        /// <summary> 데이터 삭제 </summary>
        public void Remove(int value)
        {
            // Removes only the first equal value; an absent value leaves the list unchanged.
            this.List.Remove(value);
        }

        /// <summary> 데이터 포함 여부 판단 </summary>
        public bool Contains(int value)
        {
            return this.List.Contains(value);
        }
    }
}
