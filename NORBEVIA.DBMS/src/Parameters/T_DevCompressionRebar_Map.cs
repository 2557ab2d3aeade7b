/*
 * Maps integer keys, used as design material keys by CurrentData, to DevCompressionRebar sets. The
 * stream holds a count and then that many key and value pairs, written in dictionary order.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Parameters
{
	public class T_DevCompressionRebar_Map : System.Collections.Generic.Dictionary<int, DevCompressionRebar>
	{
		public static T_DevCompressionRebar_Map Read(System.IO.BinaryReader myBinaryReader)
		{
			T_DevCompressionRebar_Map tDevCompressionRebar_Map = new T_DevCompressionRebar_Map();
			int num = myBinaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int key = myBinaryReader.ReadInt32();
				DevCompressionRebar value = DevCompressionRebar.Read(myBinaryReader);
				// A key that appears twice in the stream makes Dictionary.Add throw
				// ArgumentException.
				tDevCompressionRebar_Map.Add(key, value);
			}

			return tDevCompressionRebar_Map;
		}

		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.Count);
			foreach (int i in this.Keys)
			{
				myBinaryWriter.Write(i);
				this[i].Write(myBinaryWriter);
			}
		}

		/// <summary>
		/// The getter adds an empty DevCompressionRebar for the current design material key when
		/// none exists. Reading this property can therefore grow the map, and a later Write saves
		/// that entry.
		/// </summary>
		public DevCompressionRebar CurrentData
		{
			get
			{
				int matKey = ParaManager.Instance.CurrentDesignMaterialKey;

				if (!this.ContainsKey( matKey ) )
				{

					this.Add( matKey, new DevCompressionRebar() );
				}
				return this[ matKey ];
			}
			set
			{
				int matKey = ParaManager.Instance.CurrentDesignMaterialKey;

				if (ContainsKey(matKey))
				{

					this[ matKey ] = value;
				}
				else
				{
					this.Add( matKey, value );
				}

			}
		}
	}

}
