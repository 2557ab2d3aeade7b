using System;
using System.Collections;
using System.Windows.Forms;


namespace NORBEVIA.MathLib
{
    /// <summary>
    ///	ArrayList를 기반으로 하여 확장된 클래스
    ///</summary>
    public class ArrayListBase : BaseComparableData, ICloneable
    {

        private System.Collections.ArrayList arrList;
        private Type objectType;
        #region Constructor
        /// <summary>
        /// 생성자
        /// </summary>
        public ArrayListBase()
        {
            arrList = new System.Collections.ArrayList();
            
        }
        #endregion

        #region Properties
        public System.Collections.ArrayList objectList
        {
            get { return this.arrList; }
            set { this.arrList = value; }
        }
        /// <summary>
        /// ArrayList의 Count 속성
        /// </summary>
        public int Count
        {
            get { return arrList.Count; }
        }
        protected object this[int index]
        {
            get
            {
                try
                {
                    // Any failed read, such as an out-of-range index, returns null instead of
                    // throwing, so null cannot tell a stored null from a bad index.
                    return arrList[index];
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    arrList[index] = value;
                }
                catch
                {
                    throw new Exception("Out of range");
                }
            }
        }
        #endregion

        /// <summary>
        /// Data의 Type를 설정하는 함수
        /// </summary>
        /// <param name="type"></param>
        public void SetType(Type type)
        {
            objectType = type;
        }

        /// <summary>
        /// 지정된 크기로 배열 크기를 변경하는 함수, 모든 member 변수를 obj로 초기화한다.
        /// </summary>
        /// <param name="size">배열의 크기</param>
        /// <param name="obj">초기화하고자하는 값</param>
        public void SetSize(int size, object obj)
        {
            // A negative difference trims from the end; zero leaves the list unchanged. Growing
            // adds the same obj reference to every new slot, not copies.
            int changesize = size - arrList.Count;
            if (changesize > 0)
            {
                for (int i = 0; i < changesize; i++)
                {
                    arrList.Add(obj);
                }
            }
            else
            {
                for (int i = 0; i < Math.Abs(changesize); i++)
                {
                    arrList.RemoveAt(this.Count - 1);
                }
            }
        }

        public int GetSize()
        {
            return arrList.Count;
        }

        #region List 멤버
        /// <summary>
        /// 객체의 첫번째 인자를 반환하는 함수
        /// </summary>
        public Object FirstValue
        {
            // Throws on an empty list, as does EndValue.
            get { return arrList[0]; }
        }
        /// <summary>
        /// 객체의 마지막 인자를 반환하는 함수
        /// </summary>
        public Object EndValue
        {
            get { return arrList[arrList.Count - 1]; }
        }
        /// <summary>
        /// 새로운 객체를 추가하는 함수
        /// </summary>
        /// <param name="newObject">새로운 요소</param>
        public void Add(Object newObject)
        {
            // The first element added fixes the element type when SetType was never called.
            if (objectType == null)
                objectType = newObject.GetType();
            // Accepts only the exact stored type or a type whose direct base is that type; deeper
            // subclasses and interface implementations are rejected. A null argument throws here
            // before any check.
            if (newObject.GetType() == objectType || newObject.GetType().BaseType == objectType)
            {
                arrList.Add(newObject);
                return;
            }
            throw new Exception("InValid Type");
        }
        /// <summary>
        /// 객체에 새로운 요소들을 추가하는 함수
        /// </summary>
        /// <param name="addList">새로운 요소</param>
        public void AddRange(System.Collections.ArrayList addList)
        {
            // Unlike Add, this skips the type check and does not set objectType, so mixed types
            // can enter here.
            arrList.AddRange(addList);
        }
        /// <summary>
        /// index가 가리키고 있는 데이터를 치환하는 함수
        /// </summary>
        /// <param name="index">삽입할 Index</param>
        /// <param name="newObject">새로운 요소</param>
        public void InsertAt(int index, Object newObject)
        {
            if (objectType == null)
                objectType = arrList.Count > 0 ? arrList[0].GetType() : newObject.GetType();
            if (newObject.GetType() == objectType || newObject.GetType().BaseType == objectType)
            {
                arrList.Insert(index, newObject);
                return;
            }
            throw new Exception("InValid Type");
        }
        /// <summary>
        /// 객체에 해당하는 데이터를 삭제하는 함수
        /// </summary>
        /// <param name="newObject">요소</param>
        public void Remove(Object newObject)
        {
            if (objectType == null)
                objectType = arrList.Count > 0 ? arrList[0].GetType() : newObject.GetType();
            if (newObject.GetType() == objectType || newObject.GetType().BaseType == objectType)
            {
                arrList.Remove(newObject);
                return;
            }
            throw new Exception("InValid Type");
        }
        /// <summary>
        /// index가 가리키고 있는 데이터를 삭제하는 함수
        /// </summary>
        /// <param name="index">삭제할 데이터의 Index</param>
        /// <returns></returns>
        public bool RemoveAt(int index)
        {
            // Out-of-range indices return false rather than throwing, unlike the indexer setter.
            if (index < 0 || index >= arrList.Count)
                return false;
            arrList.RemoveAt(index);
            return true;
        }
        /// <summary>
        /// 리스트의 모든 데이터를 삭제하는 함수
        /// </summary>
        public void RemoveAll()
        {
            arrList.Clear();
        }
        /// <summary>
        /// 리스트의 모든 데이터를 삭제하는 함수
        /// </summary>
        public void Clear()
        {
            arrList.Clear();
        }
        #endregion

        #region Miscellaneous Functions
        /// <summary>
        /// Clone으로 복사
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()//깊은 복사
        {
            ArrayListBase newAryList = new ArrayListBase();
            for (int i = 0; i < arrList.Count; i++)
            {
                // Boxed value types are added as they are; every other element must implement
                // ICloneable or the cast throws. The copy's type is fixed by its first Add.
                if (arrList[i].GetType().IsValueType)
                    newAryList.Add(arrList[i]);
                else
                    newAryList.Add(((ICloneable)arrList[i]).Clone());
            }
            return newAryList;
        }
        #endregion

        /// <summary>
        /// 객체를 문자열로 변환
        /// </summary>
        /// <returns></returns>
        public string ToStringOfProperty()
        {
            return "";
        }

        public override string ToString()
        {
            string arrListBase = "";
            // A null element throws here.
            for (int i = 0; i < this.objectList.Count; i++)
                arrListBase = arrListBase + this.objectList[i].ToString();

            return "ArrayListBase:" + arrListBase;
        }

    }
}
