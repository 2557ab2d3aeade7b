/*
 * Maps integer keys, used as design material keys by CurrentData, to DevTensionHook sets. The
 * stream holds a count followed by that many key and value pairs.
 */
using System.Collections.Generic;

using System;
using System.IO;


namespace DBMS.AppDB.DataClass.Parameters
{
	public class T_DevTensionHook_Map : System.Collections.Generic.Dictionary<int, DevTensionHook>
	{
		public static T_DevTensionHook_Map Read(System.IO.BinaryReader myBinaryReader)
		{
			T_DevTensionHook_Map tDevTensionHook_Map = new T_DevTensionHook_Map();
			int num = myBinaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int key = myBinaryReader.ReadInt32();
				DevTensionHook value = DevTensionHook.Read(myBinaryReader);
				// A repeated key in the stream makes Dictionary.Add throw ArgumentException.
				tDevTensionHook_Map.Add(key, value);
			}

			return tDevTensionHook_Map;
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
		/// Reading creates an empty DevTensionHook entry for the current design material key if
		/// none exists. Setting either replaces the entry or adds it.
		/// </summary>
		public DevTensionHook CurrentData
		{
			get
			{
				int matKey = ParaManager.Instance.CurrentDesignMaterialKey;

				if (!this.ContainsKey( matKey ) )
				{

					this.Add( matKey, new DevTensionHook() );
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
