/*
 * Holds UndoItem entries with a cursor marking the latest reachable one: Add appends and advances
 * it, Previus steps back and returns the item it left, Remove drops trailing items into RedoTemp.
 */
using System;
using NORBEVIA.UIProcess;
using System.Collections;
using System.Collections.Generic;

namespace NORBEVIA.UIProcess
{
    public class UndoList : CollectionBase
    {
        /// <summary>
        /// Starts at -1, meaning nothing is reachable; Previus never leaves it below -1.
        /// </summary>
        int cursor;
		List<UndoItem> redoTemp = null;
		public List<UndoItem> RedoTemp
		{
            get { return redoTemp; }
			set { redoTemp = value; }
		}

        public UndoList()
        {
            cursor = -1;
        }

        public UndoItem this[int index]
        {
            get { return (UndoItem)(List[index]); }
            set { List[index] = value; }
        }

        public int Add(UndoItem value)
        {
            cursor++;
            return (List.Add(value));
        }

		public long IndexOf(UndoItem value)
		{
			return (List.IndexOf(value));
		}

        public void Insert(int index, UndoItem value)
        {
           List.Insert(index, value);
        }

		public void Remove(List<UndoItem> value)
		{
			redoTemp = value;
			for(int i=0;i<value.Count;i++)
			{
				// Always drops from the tail, value.Count times, without matching items.
				List.RemoveAt(List.Count-1);
			}
		}

		public bool Contains(UndoItem value)
		{
			return List.Contains(value);
		}

        public UndoItem Previus()
        {
            UndoItem emptyItem = new UndoItem();
            if (List.Count > 0)
            {
				emptyItem.UndoName = "";
				emptyItem.LoopNum = 0;
                cursor--;
                if (cursor < -1) { cursor = -1; return null; }
                // Returns the item at the pre-step cursor: cursor 2 becomes 1 and List[2] is
                // returned.
                return (UndoItem)(List[cursor + 1]);
            }
            else
            {
				// An empty list yields an item with a null UndoName, not null itself.
				emptyItem.UndoName = null;
				emptyItem.LoopNum = 0;
            }
            return emptyItem;
        }

        public void Next()
        {
            cursor++;
        }

		public void Undo()
		{
		}
    }
}
