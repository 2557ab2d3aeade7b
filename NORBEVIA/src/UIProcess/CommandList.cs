/*
 * Keeps a history of entered command strings, with a cursor for stepping back and forth through
 * it. Add appends an entry and moves both the cursor and the newest index, max, onto it. Previus
 * and Next move the cursor down and up. Remove pulls max and the cursor back inside the shortened
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;

using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Render;

namespace NORBEVIA.UIProcess
{
	public class CommandList:CollectionBase
	{
		private int cursor;
		private int max;
		private string[] ar;
		public CommandList()
		{
			this.cursor= -1;
			this.max= -1;
			this.ar=new string[100000];
		}
		public string this[int index] 
		{
			get
			{
				return((string)List[index]);
			}
			set
			{
				List[index]=value;
			}
		}
		public int Add(string value) 
		{
			// Any browsing position is dropped, so after adding "a", "b" and "c" both cursor and
			// max are 2.
			if(this.max!=this.cursor)
				this.cursor=this.max;
			this.cursor++;
			max=cursor;
			this.ar[this.max]=value;
			return(List.Add(value));
		}
		public long IndexOf(string value) 
		{
			return(List.IndexOf(value));
		}
		public void Insert(int index, string value) 
		{
			List.Insert(index,value);
		}
		public void Remove(string value) 
		{
			List.Remove(value);
			if(this.max>=List.Count)this.max=List.Count-1;
			if(this.cursor>this.max+1)this.cursor=this.max+1;
		}
		public bool Contains(string value) 
		{
			return(List.Contains(value));
		}
		public string  Previus()
		{
			// Returns the entry at the cursor, then steps down: from cursor 2 it returns "c" and
			// leaves the cursor at 1; once the cursor is below 0 it returns an empty string.
			int c =this.cursor;
			if(c<0)return("");
			if(c>this.max)c=this.max;
			this.cursor--;
			if(this.List.Count>0)
				return((string)List[c]);
			return("");
		}
		public string  Next()
		{
			// Previus leaves the cursor one below the entry it returned, so the newer entry is two
			// above it. Past the newest the line is empty and Previus starts again from the newest.
			int c =this.cursor+2;
			if(c>this.max){this.cursor=this.max;return("");}
			this.cursor++;
			if(this.List.Count>0)
				return((string)this.List[c]);
			return("");
		}
	}
}
