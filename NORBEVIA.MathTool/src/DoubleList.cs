/*
 * Keeps an ordered list of doubles in an untyped ArrayList and adds duplicate-aware appends,
 * sorting, statistics, scaling, parsing and a compact text form on top of it. Every member reads
 * and writes the same list, reached either through the private field or through the doubleList
 * property used for XML serialization; that property's setter replaces the whole list. Equality
 * and hashing both go through ToString, which renders each value to six decimals. Elements are
 * expected to be boxed doubles, because the casts used throughout fail on anything else.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Summary description for DoubleList.
	/// </summary>
	public class DoubleList
	{
		private ArrayList arrayList;

		#region construciton
		public DoubleList()
		{
			this.arrayList = new ArrayList();
		}

		public DoubleList(ArrayList list)
		{
			this.arrayList = new ArrayList();
			this.ReadArrayList( list );
		}

		public DoubleList(double[] list)
		{
			this.arrayList = new ArrayList();
			for(int i = 0; i < list.Length; i++)
			{
				this.arrayList.Add(list[i]);
			}
		}


		#endregion


		#region interface
		public const double tolerance = 1e-06;
		public void Add(double doubleValue)
		{
			this.Add(doubleValue,true);	
		}
		/// <summary>
		/// The one-argument Add passes true, so by default a value is appended even when it is
		/// already present.
		/// </summary>
		public void Add(double doubleValue,bool bEnforce)
		{
			this.Add(doubleValue,bEnforce,tolerance);
		}

		public void Add(double doubleValue,bool bEnforce, double tol)
		{
			bool bExist = false;
			if(bEnforce) // by default
			{
				this.arrayList.Add(doubleValue);
				return;
			}
			// With enforcement off, a value is skipped when any existing value lies within tol:
			// with {1.0}, adding 1.0000005 at the default 1e-06 leaves the list unchanged.
			foreach(double val in this.arrayList)
			{
				if(Math.Abs(val - doubleValue) < tol) 
				{
					bExist = true;					
				}
			}
			if(!bExist)
			{
				this.arrayList.Add(doubleValue);
				return;
			}	
			return;
		}

		
		public void AddList(DoubleList addList)
		{
			this.AddList(addList,true);
		}
		
		public void AddList(ArrayList addList)
		{//double类型临时替代
			// Each element is unboxed with a (double) cast, so an ArrayList holding ints or
			// strings throws InvalidCastException here.
			this.AddList(DoubleList.Convert(addList),true);
		}
		
		public void AddList(DoubleList addList,bool enforce)
		{
			if(addList == null)
			{
				return;
			}
			int count = addList.Count;
			for(int i=0;i<count;++i)
			{
				this.Add(addList[i],enforce);
			}
		}

		public void AddList(ArrayList addList,bool enforce)
		{
			this.AddList(DoubleList.Convert(addList),enforce);
		}

		public void AddList(double[] array,bool enforce)
		{
			if(array == null)
			{
				return;
			}
			int count = array.Length;
			for(int i=0;i<count;++i)
			{
				this.Add(array[i],enforce);
			}
		}
		public void AddList(double[] array)//double []
		{
			this.AddList(array, true);
		}


		public void Insert(int index,double doubleValue)
		{
			this.arrayList.Insert(index,doubleValue);
		}

		public void Remove(double doubleValue)
		{
			this.arrayList.Remove(doubleValue);			
		}
		
		public void RemoveAll()
		{
			this.arrayList.Clear();
		}

		//returns whether removal succeeded
		public bool RemoveAt(int index)
		{
			// Out-of-range indices return false instead of letting ArrayList throw.
			if(index<0 || index >= this.doubleList.Count)
			{
				return false;
			}
			this.arrayList.RemoveAt(index);
			return true;
		}

		public void SetSize(int size)
		{
			// Growing pads with zeros at the end and shrinking drops items from the end: count 3
			// with size 5 adds two zeros, and count 3 with size 1 removes the last two.
			int delta = size - this.arrayList.Count;
			if(delta > 0)
			{
				for(int i=0;i<delta;i++)
				{
					// Padding items are zero-valued doubles.
					this.arrayList.Add(0.0);
				}
			}
			else
			{
				for(int i=0;i<Math.Abs(delta);i++)
				{
					this.arrayList.RemoveAt(this.Count-1);
				}
			}
		}

		public int GetSize()
		{
			return this.arrayList.Count;
		}
		
		public void InsertAt(int index,double val)
		{
			this.arrayList.Insert(index,val);
		}

		

		public void RemoveDuplicateValue()
		{
			DoubleList tempDoubleList = new DoubleList();
			int count = this.Count;
			for(int i=0;i<count;i++)
			{
				// Uses exact equality of boxed doubles, not the tolerance used in Add, and keeps
				// the first occurrence in its original order.
				if(!tempDoubleList.doubleList.Contains((double)this.doubleList[i]))
				{
					tempDoubleList.Add((double)this.doubleList[i]);
				}
			}
			//重置
			this.RemoveAll();
			for(int i = 0; i<tempDoubleList.Count;i++)
			{
				this.Add(tempDoubleList[i]);
			}
		}
		#endregion

		#region static

		public static DoubleList Repeat(int repeat,double val)
		{
			DoubleList result = new DoubleList();
			for(int i=0;i<repeat;i++)
			{
				result.Add(val,true);
			}

			return result;
		}
		#endregion

		#region  convert to 
		public static DoubleList Convert(ArrayList list)
		{
			DoubleList doublelist = new DoubleList();
			for(int i=0; i<list.Count; ++i)
			{
				doublelist.Add((double )list[i],true);
			}
			return doublelist.Clone();
		}

		public ArrayList ConvertToArrayList()
		{
			// Returns the live inner list, so changes made through it change this DoubleList.
			return this.arrayList;
		}
		
		public double[] ConvertToDoubleArray()
		{
			// Copies the values into a new typed array.
			return (double[])this.arrayList.ToArray(typeof(double));
		}
		#endregion

		#region implementation
		public void Sort()
		{
			//变量之间带有关联，为防止函数重入，重写函数实现
			//　缺省情况下，Sort采用不稳定的快速排序方法，顺序里的相同的元素的相对位置可能会改变。　                                  
			for(int i=0; i<this.arrayList.Count; ++i)
			{ 
				// Each pass carries the smallest remaining value down to position i. Values swap
				// only when strictly smaller, so equal values keep their relative order.
				for(int j=this.arrayList.Count-1; j>=i+1; --j)
				{
					double valj = (double)this.arrayList[j] ; 
					double valjm1 = (double)this.arrayList[j-1] ;
					if(valj<valjm1)
					{//valj<valjm1
						this.arrayList[j] = valjm1 ;
						this.arrayList[j-1]=valj;
					}
				}
			}
			
		}

		public void SortReverse()
		{
			this.Sort();
			// Reverses the ascending result in place, giving descending order.
			this.doubleList.Reverse();
		}
		public bool IsValid()
		{
			if(this.arrayList.Count>0)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region properties
		[XmlArrayItem(ElementName = "double", Type = typeof(double))]
		public ArrayList doubleList
		{//序列化 使用的属性
			get
			{
				return this.arrayList;
			}
			set
			{
				this.arrayList = value;
			}
		}

		public int Count
		{
			get
			{
				return this.doubleList.Count;
			}
		}

		public int LastIndex
		{
			get
			{
				return this.Count-1;
			}
		}

		public double this[int index]
		{
			get
			{
				// Only the upper bound is checked here; a negative index reaches ArrayList, which
				// throws ArgumentOutOfRangeException.
				if(index >= this.doubleList.Count)
				{
					throw new Exception("Out of range");
				}
				return (double)this.arrayList[index];
			}
			set
			{
				if(index >= this.doubleList.Count)
				{
					throw new Exception("Out of range");
				}
				this.arrayList[index] = value;
			}

		}

		public double FirstValue
		{
			get
			{
				return (double)this.arrayList[0];		
			}
		}

		public double EndValue
		{
			get
			{
				return (double)this.arrayList[this.arrayList.Count-1];		
			}
		}

		public double Max
		{
			get
			{
				// Max, Min, AbsMax and AbsMin start from the first value, so an empty list throws
				// instead of returning a default.
				double max = this.FirstValue ;
				foreach(double val in this.arrayList)
				{
					if(val > max)
					{
						max = val;
					}
				}
				return max ;
			}
		}
		public double Min
		{
			get
			{
				double min = this.FirstValue ;
				foreach(double val in this.arrayList)
				{
					if(val < min)
					{
						min = val;
					}
				}
				return min ;
			}
		}

		public double AbsMax
		{
			get
			{
				double max = this.FirstValue ;
				foreach(double val in this.arrayList)
				{
					// The result keeps its sign: for {2, −3} AbsMax is −3, and on equal magnitudes
					// the earlier value wins.
					if(Math.Abs(val) > Math.Abs(max))
					{
						max = val;
					}
				}
				return max ;
			}
		}
		public double AbsMin
		{
			get
			{
				double min = this.FirstValue ;
				foreach(double val in this.arrayList)
				{
					if(Math.Abs(val) < Math.Abs(min))
					{
						min = val;
					}
				}
				return min ;
			}
		}

		public double Sum
		{
			get
			{
				double sum = 0.0 ;
				foreach(double val in this.arrayList)
				{
					sum += val;
				}
				return sum;
			}
		}
		#endregion

		public string ToSimpleString()
		{
			return ToSimpleString(1.0);
		}

		public string ToSimpleString(double DivideScale)
		{
			string str = "";

			string s;
			string pre = "";
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			int n=1;
			for (int i=0;i<Count;i++)
			{
				// Values are compared as text after dividing by DivideScale, and a run of equal
				// neighbours collapses to count@value: {100, 100, 100, 250} with scale 10 becomes
				// "3@10,25".
				s = (this[i]/DivideScale).ToString();
				if (s == pre)
				{
					n++;
				}
				else
				{
					n = 1;
					list.Add(s);
				}

				if (n>1)
				{
					list[list.Count-1] = String.Format("{0}@{1}",n,s);
				}
				pre = s;
			}

			for (int j=0;j<list.Count-1;j++)
			{
				str += (string)list[j] + ",";
			}
			// An empty list leaves the result empty.
			if (list.Count > 0)
			{
				str += (string)list[list.Count-1];
			}
			return str;
		}

		public void ScaleTransform(double scale)
		{
			for(int i = 0 ; i < this.arrayList.Count; i++)
			{
				this.arrayList[i] = (double)this.arrayList[i] * scale;
			}
		}


		/// <summary>
		/// 所有值偏移一定量
		/// </summary>
		/// <param name="dist">偏移量</param>
		public void Offset(double dist)
		{
			for(int i = 0 ; i < this.arrayList.Count; i++)
			{
				this.arrayList[i] = (double)this.arrayList[i] + dist;
			}
		}

		public void ReadArrayList(ArrayList arrList)
		{
			this.arrayList.Clear();
			for(int i = 0;i < arrList.Count; ++i)
			{
				try
				{
					string str = arrList[i].ToString();
					// Each element is parsed from its text form; one that fails to parse is stored
					// as −1e10, so positions stay aligned with the input.
					double dValue = double.Parse(str);
					this.arrayList.Add(dValue);
				}
				catch(System.FormatException)
				{
					this.arrayList.Add(-1e10);
				}
				catch(System.ArgumentNullException)
				{
					this.arrayList.Add(-1e10);
				}
			}	
		}

		public void ReadString(string listText)
		{
			// The parsed result replaces the inner list rather than adding to it.
			this.arrayList = StringParserBase.Parse(listText);
		}

		public void ReadString(string listText,double scale)
		{
			this.arrayList = StringParserBase.Parse(listText,scale);
		}
		public DoubleList Clone()
		{
			DoubleList result = new DoubleList();
			for(int i=0;i<this.arrayList.Count;i++)
			{
				// The boxed values are copied into a new list, so the clone can be changed
				// independently of this one.
				result.arrayList.Add(this.arrayList[i]);
			}
			return result;
		}
		
		public DoubleList Reverse()
		{
			// Reverses in place and returns this same instance, not a copy.
			this.arrayList.Reverse();
			return this;
		}

		#region override
		public override bool Equals(object o)
		{
			if(o == null)
			{
				return false;
			}
			DoubleList list2;
			// Only an object whose type is exactly DoubleList is compared; a derived type returns
			// false.
			if(o.GetType() == typeof(DoubleList))
			{
				list2 = (DoubleList)o;
			}
			else
			{
				return false;
			}	
			
			// Two lists count as equal when the hash codes of their six-decimal text forms match,
			// so values that differ only beyond the sixth decimal compare equal.
			if(this.GetHashCode() == list2.GetHashCode())
			{
				return true;
			}

			return false;
		}

		static private bool nullEquals(object o1, object o2, out bool equal)
		{
			equal = false;
			// Returns true when at least one side is null and sets equal to whether both are null;
			// returns false when both are set, so the caller goes on to Equals.
			if(o1 != null && o2 != null)
			{
				return false;
			}

			if(o1 == null && o2 == null)
			{
				equal = true;
			}
		    if(o1 == null && o2 != null || o1 != null && o2 == null)
			{
				equal = false;
			}

			return true;
		}
		public static bool operator == (DoubleList list1,DoubleList list2)
		{
			bool equal = false;
			if(DoubleList.nullEquals(list1,list2,out equal))
			{
				return equal;
			}
			return list1.Equals(list2);
		}

		public static bool operator != (DoubleList list1,DoubleList list2)
		{
			bool equal = false;
			if(DoubleList.nullEquals(list1,list2,out equal))
			{
				return !equal;
			}
			return !list1.Equals(list2);
		}

		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}

		public override string ToString()
		{
			string str = "";
			for(int i=0;i<this.doubleList.Count;i++)
			{
				double nValue = (double)this.doubleList[i];
				// Values are concatenated without separators: with '.' as the decimal mark, {1, 2}
				// gives "DoubleList:1.0000002.000000".
				string s = nValue.ToString("F6");//保留六位小数
				str += s;
			}
			return "DoubleList:"+ str;
		}
		#endregion
	}
}
