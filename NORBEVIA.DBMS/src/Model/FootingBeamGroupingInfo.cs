/*
 * Groups footing beams as a map from integer keys to key lists, and saves it to or loads it from a
 * binary stream. Read parses the map, passes it through Const.ConvertMapList, then hands it to a
 * constructor that deep-copies it into the map Initialize creates. Write emits only the map, so
 * Read consumes exactly what Write produces.
 */
using System;
using System.Collections.Generic;

using System.IO;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	public class FootingBeamGroupingInfo : IGroupingInfo
	{
		protected T_KeyList_Map m_mapGroups;
		#region Constructor&Destructor

		public FootingBeamGroupingInfo()
		{
			Initialize();
		}

		public FootingBeamGroupingInfo( T_KeyList_Map mapGroups )
		{
			Initialize();
			if( m_mapGroups == null )
			{
				return;
			}
			m_mapGroups.DeepCopy( mapGroups );
		}

		public FootingBeamGroupingInfo( FootingBeamGroupingInfo groupingInfo )
		{
			Initialize();
			if( m_mapGroups == null )
			{
				return;
			}
			m_mapGroups.DeepCopy( groupingInfo.m_mapGroups );
		}


		/// <summary>
		/// Builds a map only when none exists, so calling it again keeps current groups.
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
				// Keeps the caller's map itself, not a copy as the constructors make, so later
				// edits on either side are shared.
				m_mapGroups = value;
			}
		}

		#endregion // end of Getter&Setter

		public override string ToString()
		{
			return string.Format("Groups = {0}", m_mapGroups.ToString());
		}

		/// <summary>
		/// Returns the first key, in enumeration order, whose span from DBManager has a name
		/// ordinally equal to groupName; keys without a span are skipped, and 0 means no match.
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

		public static FootingBeamGroupingInfo Read( System.IO.BinaryReader myBinaryReader )
		{
			T_KeyList_Map mapGroups = T_KeyList_Map.Read( myBinaryReader );

			DBMS.AppDB.DataClass.Const.ConvertMapList(ref mapGroups);

			return new FootingBeamGroupingInfo( mapGroups );
		}

		public void Write( System.IO.BinaryWriter myBinaryWriter )
		{
			m_mapGroups.Write( myBinaryWriter );
		}
	}
}
