using System;
using System.Collections;
using System.Xml.Serialization;

namespace NORBEVIA.MathLib
{
	/// <summary> 
	/// 문자열의 Collection 
	/// </summary>
	public class StringList
	{
		#region 내부 변수

		/// <summary>
		/// Membership test set used by GetDigitString to decide whether a character is an ASCII
		/// digit.
		/// </summary>
		private static ArrayList digitList = new ArrayList(new Char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'});

		#endregion


		#region 속성
		ArrayList arrayList;
		[XmlArrayItem(ElementName="string", Type=typeof(string))]
		public ArrayList stringList
		{
			get
			{
				return arrayList;
			}
			set
			{
				arrayList = value;
			}
		}

		#region 읽기 전용 속성
		/// <summary>
		/// 현재 Collection에 들어있는 문자열의 갯수
		/// </summary>
		public int Count
		{
			get
			{
				return arrayList.Count;
			}
		}
		/// <summary>
		/// 현재 Collection에 들어있는 문자열의 마지막 Index
		/// </summary>
		public int LastIndex
		{
			get
			{
				return Count - 1;
			}
		}
		#endregion
		#endregion

		#region 생성자
		/// <summary>
		/// 문자열의 Collection 생성 
		/// </summary>
		public StringList()
		{
			arrayList = new ArrayList();
		}

		/// <summary> 
		/// 문자열의 Collection 생성 
		/// 입력된 arraylist 내의 문자열을 복사한다 
		/// </summary>
		public StringList(ArrayList list)
		{
			arrayList = new ArrayList();

			for(int i=0;i<list.Count;i++)
			{
				arrayList.Add(list[i]);
			}
		}
		public StringList(string[] list)
		{
			arrayList = new ArrayList();
			for(int i=0;i<list.Length;i++)
			{
				arrayList.Add(list[i]);
			}
		}

		#endregion
		
		#region 입출력
		/// <summary> 
		/// 문자열을 추가한다 
		/// </summary>
		public void Add(string strValue)
		{
			Add(strValue,true);
		}
		/// <summary>
		/// 강제로 문자열을 추가한다
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="bEnforce"></param>
		public void Add(string strValue,bool bEnforce)
		{
			bool bexist = false;
			//강제추가
			if(bEnforce)
			{
				arrayList.Add(strValue);
			}
			else
			{
				//검색해서 같은 이름이 없을때만 추가
				foreach(string stringElement in arrayList)
				{
					// Ordinal equality on strings; the loop keeps scanning after a match.
					if(stringElement == strValue)
					{
						bexist = true;
					}
				}

				if(!bexist)
				{
					arrayList.Add(strValue);
				}
			}
		}
		/// <summary>
		/// 기존 StringList 목록에 특정 StringList 를 추가한다.
		/// </summary>
		/// <param name="addList"></param>
		public void AddList(StringList addList)
		{
			AddList(addList,true);
		}
		/// <summary>
		/// 기존 StringList 목록에 특정 StringList 를 추가한다.
		/// </summary>
		/// <param name="addList"></param>
		public void AddList(ArrayList addList)
		{
			AddList(StringList.Convert(addList),true);
		}
		/// <summary>
		/// 기존 StringList 목록에 특정 StringList 를 추가한다.
		/// </summary>
		/// <param name="addList"></param>
		/// <param name="enforce"></param>
		public void AddList(StringList addList,bool enforce)
		{
			if(addList == null)
				return;

			for(int i=0,cnt=addList.Count;i<cnt;i++)
				Add(addList[i],enforce);
		}
		/// <summary>
		/// 기존 StringList 목록에 특정 StringList 를 추가한다.
		/// </summary>
		/// <param name="addList"></param>
		/// <param name="enforce"></param>
		public void AddList(ArrayList addList,bool enforce)
		{
			AddList(StringList.Convert(addList),enforce);
		}

		/// <summary>
		/// 기존 StringList 목록에 add 목록을 추가한다.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="enforce"></param>
		public void AddList(string[] array,bool enforce)
		{
			if(array == null)
				return;

			for(int i=0,cnt=array.Length;i<cnt;i++)
				Add(array[i],enforce);
		}
		public void AddList(string[] array)
		{
			AddList(array,true);
		}

		/// <summary> 
		/// 현재 Collection의 지정한 위치에 문자열을 삽입한다 
		/// </summary>
		public void Insert(int index, string strValue)
		{
			arrayList.Insert(index, strValue);
		}
		/// <summary> 문자열을 Collection에서 제거한다. </summary>
		public void Remove(string strValue)
		{
			arrayList.Remove(strValue);
		}
		/// <summary> Collection을 초기화 한다. </summary>
		public void Clear()
		{
			arrayList.Clear();
		}

		/// <summary> Collection 초기화 </summary>
		public void RemoveAll()
		{
			arrayList.Clear();
		}
		/// <summary>
		/// 해당 Index에 존재하는 string을 지운다.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public bool RemoveAt(int index)
		{
			// Out-of-range index returns false instead of throwing.
			if (index < 0 || index >= stringList.Count)
				return false;

			arrayList.RemoveAt(index);

			return true;
		}

		/// <summary> Collection의 크기만큼 List의 크기 변환 
		/// 작을경우 삭제, 클 경우 빈 문자열 추가 </summary>
		public void SetSize(int size)
		{
			// Positive difference grows the list with empty strings.
			int cutnum = size - arrayList.Count;
			//크면
			if(cutnum > 0)
			{
				for(int i=0;i<cutnum;i++)
				{
					arrayList.Add(string.Empty);
				}
			}
			//작으면
			else
			{
				// Negative difference trims from the end; zero does nothing.
				for(int i=0; i<Math.Abs(cutnum);i++)
				{
					arrayList.RemoveAt(Count-1);
				}
			}
		}
		/// <summary>
		/// arraylist의 count를 반환.
		/// </summary>
		/// <returns></returns>
		public int GetSize()
		{
			return arrayList.Count;
		}

		#endregion
		#region 기능
		/// <summary>
		/// 선택한 Value 값으로 리스트에 끼워 넣는다.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="val"></param>
		public void InsertAt(int index, string val)
		{
			arrayList.Insert( index, (object) val);
		}
		/// <summary>
		/// 중복된 값을 제거한다.
		/// </summary>
		public void RemoveDuplicateValue()
		{
			StringList strList = new StringList();
			for(int i=0,cnt=Count;i<cnt;i++)
			{
				// Rebuilds in first-seen order so the earliest of each repeated value is kept.
				if(!strList.stringList.Contains(this.stringList[i]))
					strList.Add((string)this.stringList[i]);
			}

			RemoveAll();

			for(int j=0;j<strList.Count;j++)
				this.Add(strList[j]);
		}
		/// <summary>
		/// 현재의 stringlist 에서 val 값을 repeat 만큼 중첩하여 stringlist를 생성한다.
		/// </summary>
		/// <param name="repeat"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public static StringList Repeat(int repeat, string val)
		{
			StringList tmpList = new StringList();
			for (int i=0;i<repeat;i++)
				tmpList.Add(val,true);
			return tmpList;
		}
		#endregion
		#region Static 함수
		/// <summary>
		/// Arraylist를 StringList로 Convert 한다.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public static StringList Convert(ArrayList list)
		{
			StringList tmpList = new StringList();

			for(int i=0;i<list.Count;i++)
				tmpList.Add((string)list[i],true);

			return tmpList;
		}

		public ArrayList ConvertToArrayList()
		{
			// Returns the internal list itself, so changes through it change this StringList.
			return arrayList;
		}
		public string[] ConvertToStringArray()
		{
			return (string[])arrayList.ToArray(typeof(string));
		}
		/// <summary>
		/// StringList 를 Sorting. StringList안의 Digit를 계산에 포함.
		/// </summary>
		public void Sort()
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			ArrayList numList = new ArrayList();

			for(int i=0;i<arrayList.Count;i++)
			{
				string s1 = (string)arrayList[i];
				// Padded key: "node1" becomes "node001", so "node5" sorts before "node100" under
				// ordinal string order.
				string s2 = GetDigitString(s1);
				numList.Add(s2);
				// Names that pad to the same key are queued under that key in their original order.
				if(hashtable[s2] == null)
					hashtable[s2] = new Queue();
				((Queue)hashtable[s2]).Enqueue(s1);
			}

			// Plain culture string sort of padded keys; runs of four or more digits are not padded
			// and can sort out of numeric order.
			numList.Sort();

			this.RemoveAll();
			for(int i=0;i<numList.Count;i++)
			{
				string sortedStr = (string)((Queue)hashtable[numList[i]]).Dequeue();
				// Add forces duplicates in, so equal original strings come back once per key
				// occurrence.
				this.Add(sortedStr);
			}
		}
		/// <summary>
		/// StringList를 역순으로 Sorting.
		/// </summary>
		public void SortReverse()
		{
			 // Reverse of the natural order.
			 Sort();
			 arrayList.Reverse();
		}

		/// <summary>
		/// 문자열 안의 숫자로만 이루어진 텍스트에 0을 덧붙여 문자열을 반환한다. 즉, 1을 001로 바꾸고 100은 그대로 100으로 놔둔다.
		/// 예를들어 node1 node100 node5 가 등록되어있는 StringList는 node1 node5 node100 이 되어야 하는데
		/// RAW Sorting만 하면 node1 node100 node5가 되므로 숫자부분을 세자리로 맞추면, 숫자비교에 유리해짐
		/// Digit의 자릿수가 3보다 높을 경우 제대로 작동하지 않음
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private static string GetDigitString(string str)
		{
			string s2 = string.Empty;

			for(int i=0;i<str.Length;i++)
			{
				if(digitList.Contains(str[i]))
				{
					// A digit that ends its run and starts it alone (a one-digit run) gets two
					// zeros: "7" becomes "007".
					if(
						((i == 0) || (!digitList.Contains(str[i - 1]))) &&
						((i + 1 == str.Length) || (!digitList.Contains(str[i + 1])))
						)
					{
						s2 = s2 + "00" + str[i];
					}
					else if(
						(
						((i + 1  < str.Length) && (digitList.Contains(str[i + 1])))
						)
						&& (
						((i == 0) || (!digitList.Contains(str[i - 1] ))))
						&&
						((i + 2 >= str.Length)	|| (!digitList.Contains(str[i + 2]) ))
						)
					{
						// First digit of a two-digit run gets one zero: "42" becomes "042".
						s2 = s2 + "0" + str[i];
					}
					else
					{
						// Digits in longer runs are copied as is, so "1234" stays "1234" and only
						// three-digit widths line up.
						s2 += str[i];
					}
				}

				else
				{
					s2 += str[i];
				}
			}

			return s2;
		}
		/// <summary>
		/// Compares by padded keys, so Compare("a9","a10") is negative.
		/// </summary>
		public static int Compare(string str1,string str2)
		{
			string tStr1 = GetDigitString(str1);
			string tStr2 = GetDigitString(str2);

			return string.Compare(tStr1,tStr2);
		}
			
		/// <summary>
		/// StringList가 Null이 아닌 상태에서 리스트에 데이터가 하나라도 있는지 확인.
		/// 하나라도 있으면 true, 아니면 false
		/// </summary>
		/// <returns></returns>
		public bool IsValid()
		{
			if(arrayList.Count>0)
				return true;
			return false;
		}


		#endregion


		#region Indexer 및 검색함수
		/// <summary>
		/// string list를 배열로 사용할 때 사용하는 Indexer
		/// </summary>
		public string this[int index] 
		{
			get
			{
				// Only the upper bound is checked here; a negative index falls through to
				// ArrayList, which throws its own exception.
				if (index >= stringList.Count)
				{
					throw (new Exception("Out of range"));
				}

				return (string)arrayList[index];
			}

			set
			{
				if(index >= stringList.Count)
				{
					throw( new Exception("Out of range"));
				}

				arrayList[index]  = value;
			}
		}

		/// <summary>
		/// StringList에 특정 Value가 있는지 확인.
		/// </summary>
		/// <param name="strIndex"></param>
		/// <returns></returns>
		public bool Contains(string strIndex)
		{
			return arrayList.Contains(strIndex);
		}
		/// <summary>
		/// StringList안에 특정 Value가 몇번 Index에 위치하고 있는지 검색
		/// 찾지 못하면 -1 반환.
		/// </summary>
		/// <param name="strIndex"></param>
		/// <returns></returns>
		public int IndexOf(string strIndex)
		{
			return arrayList.IndexOf((object)strIndex);
		}
		#endregion


		/// <summary>
		/// 0번째 데이터. (string형).
		/// </summary>
		public string FirstValue
		{
			// Throws when the list is empty.
			get{ return (string)arrayList[0];}
		}
		/// <summary>
		/// 마지막 데이터 (string형)
		/// </summary>
		public string EndValue
		{
			get{ return (string)arrayList[arrayList.Count-1];}
		}

		#region 객체지향적 기능

		public StringList Clone()
		{
			StringList clone = new StringList();
			for(int i=0;i<Count;i++)
				clone.Add(this[i]);
			return clone;
		}

		/// <summary>
		/// Reverses in place and returns the same instance, not a copy.
		/// </summary>
		public StringList Reverse()
		{
			arrayList.Reverse();
			return this;
		}
		#endregion


		#region override operators

		public override bool Equals(object o)
		{
			if(o==null)
				return false;

			StringList a;
			if(o.GetType() == typeof(StringList))
			{
				a = (StringList)o;
			}
			else
			{
				return false;
			}

			//항목비교
			if(Count != a.Count)
				return false;
			for(int i=0;i<Count;i++)
			{
				if(!object.Equals(arrayList[i], a.arrayList[i]))
					return false;
			}

			return true;
		}
		/// <summary>
		/// Returns true when at least one argument is null and sets equal; false means both are
		/// non-null and the caller must compare.
		/// </summary>
		private static bool nullEquals(object o1,object o2,out bool equal)
		{
			equal= false;
			if(o1 != null && o2 != null)
				return false;
			
			if(o1 == null && o2 == null)
				equal = true;
			if(o1 == null && o2 != null || o1 != null && o2 == null)
				equal = false;

			return true;
		}

		public static bool operator==(StringList list1,StringList list2)
		{
			bool equal;
			if(nullEquals(list1,list2,out equal))
				return equal;
			return list1.Equals(list2);

		}

		public static bool operator!=(StringList list1,StringList list2)
		{
			bool equal;
			if(nullEquals(list1,list2,out equal))
				return !equal;

			return !(list1.Equals(list2));
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			string s = "";
			for(int i=0;i<stringList.Count;i++)
			{
				// Items are joined with no separator, so different splits give the same text.
				s += stringList[i].ToString();
			}

			return "StringList:" + s;
		}
		#endregion
	}
}
