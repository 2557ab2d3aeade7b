/*
 * An ArrayList of Vector2D items with a typed Add and a casting indexer. It can resize by padding
 * with zero vectors or trimming from the end, and Clone fills a new list with the same items.
 */
#region Using directives

using System;
using System.Collections;

#endregion

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Vector2DList의 요약 설명입니다.
	/// </summary>
	public class Vector2DList : ArrayList
	{
		public Vector2DList()
		{
		}
		public void Add(Vector2D vec)
		{
			base.Add((object)vec);
		}
		public void SetSize(int size)
		{
			// A positive offset appends (0,0) vectors; a negative one removes items from the end
			// until Count equals size.
			int offset = size - this.Count;
			if (offset > 0)
			{
				for (int i = 0; i < offset; i++)
				{
					this.Add(new Vector2D(0, 0));
				}
			}
			else
			{
				for (int i = 0; i < System.Math.Abs(offset); i++)
				{
					this.RemoveAt(this.Count - 1);
				}
			}
		}
		public new Vector2D this[int index]
		{
			// The cast throws InvalidCastException for an item of another type added through the
			// base ArrayList.
			get { return (Vector2D)base[index]; }
			set { base[index] = value; }
		}
		public Vector2DList Clone()
		{
			Vector2DList copy = new Vector2DList();
			copy.AddRange(this);
			return copy;
		}
	}
}
