/*
 * Groups girders as a map from integer keys to key lists, with binary persistence and lookup by
 * name. Read loads the map, normalizes it through Const.ConvertMapList, and copies it into a new
 * instance. Write writes only the map back, matching what Read expects. FindGroup matches a name
 * against the span each key refers to.
 */
using System;
using System.Collections.Generic;

using System.IO;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	public class GirderGroupingInfo : IGroupingInfo
	{
		protected T_KeyList_Map m_mapGroups;
		#region Constructor&Destructor

		public GirderGroupingInfo()
		{
			Initialize();
		}

		public GirderGroupingInfo( T_KeyList_Map mapGroups )
		{
			Initialize();
			if( m_mapGroups == null )
			{
				return;
			}
			m_mapGroups.DeepCopy( mapGroups );
		}

		public GirderGroupingInfo( GirderGroupingInfo groupingInfo )
		{
			Initialize();
			if( m_mapGroups == null )
			{
				return;
			}
			m_mapGroups.DeepCopy( groupingInfo.m_mapGroups );
		}


		/// <summary>
		/// Only fills a missing map, so a repeat call leaves existing groups untouched.
		/// </summary>
		public void Initialize()
		{
			if( m_mapGroups == null )
			{
				m_mapGroups = new T_KeyList_Map();
			}
		}
		#endregion // end of Constructor&Destructor


		#region Getter&Setter

		public T_KeyList_Map Groups
		{
			get
			{
				return m_mapGroups;
			}
			set
			{
				// Assigns the given reference directly; unlike the constructors, nothing is
				// deep-copied here.
				m_mapGroups = value;
			}
		}

		#endregion // end of Getter&Setter

		public override string ToString()
		{
			return string.Format("Groups = {0}", m_mapGroups.ToString());
		}

		public static GirderGroupingInfo Read( System.IO.BinaryReader myBinaryReader )
		{
			T_KeyList_Map mapGroups = T_KeyList_Map.Read( myBinaryReader );

			DBMS.AppDB.DataClass.Const.ConvertMapList(ref mapGroups);

			return new GirderGroupingInfo( mapGroups );
		}

		public void Write( System.IO.BinaryWriter myBinaryWriter )
		{
			m_mapGroups.Write( myBinaryWriter );
		}

		/// <summary>
		/// Walks the keys and asks DBManager for each one's span, stopping at the first whose name
		/// equals groupName exactly; 0 is returned when no span matches.
		/// </summary>
		public int FindGroup(string groupName)
		{
			int nGold = 0;

			BemSpan tmpSpan = null;
			foreach( KeyValuePair<int, T_Key_List> key in Groups )
			{
				if( DBManager.Instance.GetBemSpan( key.Key, ref tmpSpan ) && tmpSpan.Name.Equals(groupName) )
				{
					nGold = key.Key;
					break;
				}
			}

			return nGold;
		}
	}
}
