/*
 * Keeps an ordered, XML-serializable list of Plane3D objects with forgiving positional access:
 * out-of-range reads give null, and Count is -1 if the list is absent. The ArrayList constructor,
 * AddList and the indexer setter store clones, while Add and Insert store the given reference.
 * Move edits the contained planes in place, whereas the rotations gather Plane3D rotation results
 * into a new list.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace NORBEVIA.MathLib
{
	#region Plane3DList
	public class Plane3DList
	{
		#region field
		/// <summary>
		/// XmlSerializer writes each entry as a Plane3D element; it needs this field public and
		/// uses the parameterless constructor when reading.
		/// </summary>
		[XmlArrayItem(Type=typeof(Plane3D), ElementName="Plane3D")]
		public ArrayList			planeList;
		
		#endregion

		#region Properties
		/// <summary>
		/// -1 only when planeList is null; the accessors' Count&lt;=0 checks then treat it like an
		/// empty list.
		/// </summary>
		public Int32		Count		{get{if(planeList==null) return -1;else return planeList.Count;}}

		public Plane3D First		{get{if(Count<=0) return null;else return(Plane3D)planeList[0];}}
		/// <summary>
		/// Always the element at index 1, not a cursor; needs at least two planes.
		/// </summary>
		public Plane3D Next			{get{if(Count<=1) return null;else return(Plane3D)planeList[1];}}
		public Plane3D Last			{get{if(Count<=0) return null;else return(Plane3D)planeList[Count-1];}}
		public Plane3D BeforeLast	{get{if(Count<=1) return null;else return(Plane3D)planeList[Count-2];}}

		public Int32 LastIndex		{get{return Count-1;}}
		#endregion

		#region Constructor
		public Plane3DList()
		{
			planeList = new ArrayList();
		}

		public Plane3DList(Plane3D plane)
		{
			planeList = new ArrayList();
			planeList.Add(plane);
		}

		public Plane3DList(ArrayList list)
		{
			planeList = new ArrayList();
			for(int i=0;i<list.Count;++i)
				planeList.Add( ((Plane3D)list[i]).Clone() );
		}
		#endregion

		#region Member Function

		public Plane3DList Clone()
		{
			// The shallow ArrayList copy goes through the constructor, which stores Plane3D.Clone
			// results instead of the original references.
			return new Plane3DList((ArrayList)planeList.Clone());
		}

		public void Add(Plane3D plane)
		{
			if(plane==null) return;
			planeList.Add( plane );
		}

		public void AddList(Plane3DList list)
		{
			if(list==null || list.Count == 0) return;
			for(int i=0 ; i<list.Count ; i++)
				planeList.Add( list[i].Clone() );
		}
		public void Insert(Int32 index, Plane3D plane)
		{
			planeList.Insert(index, plane);
		}

		public void Remove(Plane3D plane)
		{
			planeList.Remove(plane);
		}
		
		public void RemoveAt(Int32 index)
		{
			planeList.RemoveAt(index);
		}

		public void RemoveAll()
		{
			planeList.Clear();
		}
		public Plane3DList Move(Double dist)
		{
			for(Int32 i=0 ; i<Count ; i++) 
				this[i].Move( dist );

			return this;
		}
		public Plane3DList Move(DoubleList dist)
		{
			// Distances pair with planes by index; a count mismatch returns null and moves
			// nothing.
			if(this.Count != dist.Count) return null;
			
			for(Int32 i=0 ; i<Count ; i++) 
				this[i].Move( dist[i] );

			return this;
		}		 
		public Plane3DList RotateTransformByXaxis(Point3D origin, double radian)
		{
			Plane3DList planeList2 = new Plane3DList();
			for (Int32 i=0 ; i<this.Count ; i++)
				planeList2.Add( this[i].RotateTransformByXaxis(origin, radian) );
			return planeList2; 
		}
		public Plane3DList RotateTransformByYaxis(Point3D origin, double radian)
		{
			Plane3DList planeList2 = new Plane3DList();
			for (Int32 i=0 ; i<this.Count ; i++)
				planeList2.Add( this[i].RotateTransformByYaxis(origin, radian) );
			return planeList2; 
		}
		public Plane3DList RotateTransformByZaxis(Point3D origin, double radian)
		{
			Plane3DList planeList2 = new Plane3DList();
			for (Int32 i=0 ; i<this.Count ; i++)
				planeList2.Add( this[i].RotateTransformByZaxis(origin, radian) );
			return planeList2; 
		}
		public Plane3DList RotateTransformByXaxis(double radian)
		{
			// Rotates about the global origin.
			return this.RotateTransformByXaxis(new Point3D(0.0, 0.0, 0.0), radian);
		}
		public Plane3DList RotateTransformByYaxis(double radian)
		{
			return this.RotateTransformByYaxis(new Point3D(0.0, 0.0, 0.0), radian);
		}
		public Plane3DList RotateTransformByZaxis(double radian)
		{
			return this.RotateTransformByZaxis(new Point3D(0.0, 0.0, 0.0), radian);
		}
		#endregion

		#region Property Function
		/// <summary>
		/// Out-of-range reads return null and writes are ignored; a write stores a clone, so a null
		/// value throws.
		/// </summary>
		public Plane3D this[Int32 index] 
		{ 
			get {if(index < 0 || index > Count-1) return null; return (Plane3D)planeList[index];}
			set {if(index < 0 || index > Count-1) return ; planeList[index] = value.Clone();}
		}

		public bool IsValid( )
		{
			// Count<=0 also covers the null-list case where Count is -1.
			if( Count <= 0 ) return false;

			return true;
		}
		#endregion
	}
	#endregion
}
