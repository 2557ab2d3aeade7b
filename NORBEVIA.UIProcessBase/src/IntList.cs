/*
 * Wraps CollectionBase as a list of ints. Its add, insert, lookup and indexer members take and
 * return int instead of object, and it adds an in-place ascending sort.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Summary ‚Ì‐à–¾Ú×
	/// </summary>
	public class IntList:System.Collections.CollectionBase
	{

		public IntList()
		{
			;
		}

		public IntList(System.Collections.CollectionBase baseList)
		{
			// Copies every element of the other collection in order, and each element must unbox
			// to int or the cast throws.
			foreach(int i in baseList)
			{
				List.Add(i);
			}
		}

		public int this[int index]
		{
			get
			{
				return (int)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(int value)
		{
			return (List.Add(value));
		}

		public int IndexOf(int value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, int value)
		{
			List.Insert(index, value);
		}

		public void Remove(int value)
		{
			List.Remove(value);
		}

		public bool Contains(int value)
		{
			return (List.Contains(value));
		}

		public void Sort()
		{
			if(InnerList.Count > 0)
			{
                // Sorts InnerList with the default comparer, so the values end up in ascending
                // numeric order.
                InnerList.Sort(0, InnerList.Count, null);
			}
		}
	}
}
