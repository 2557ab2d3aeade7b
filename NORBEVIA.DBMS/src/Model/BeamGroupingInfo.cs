/*
 * Holds a map of group keys to lists, created empty or filled by deep copy from another map or
 * instance. Read loads a map from a binary stream, normalizes it with Const.ConvertMapList and
 * wraps it, while Write emits the current map. FindGroup resolves a group name to its key through
 * DBManager's BemSpan lookup.
 */
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    public class BeamGroupingInfo : IGroupingInfo
    {
        protected T_KeyList_Map m_mapGroups;   // 그룹 목록

        // 생성자
        public BeamGroupingInfo()
        {
            Initialize();
        }

        public BeamGroupingInfo(T_KeyList_Map mapGroups)
        {
            Initialize();

            if (m_mapGroups == null)
                return;

            m_mapGroups.DeepCopy(mapGroups);
        }

        public BeamGroupingInfo(BeamGroupingInfo groupingInfo)
        {
            Initialize();

            if (m_mapGroups == null)
                return;

            m_mapGroups.DeepCopy(groupingInfo.m_mapGroups);
        }

        public void Initialize()
        {
            if (m_mapGroups == null)
                m_mapGroups = new T_KeyList_Map();
        }

        // 속성
        public T_KeyList_Map Groups
        {
            // The setter stores the given reference itself, so caller and instance then share one
            // map.
            set { m_mapGroups = value; }
            get { return m_mapGroups; }
        }

        public override string ToString()
        {
            return String.Format( "Groups = {0}", m_mapGroups.ToString() );
        }

        public static BeamGroupingInfo Read(System.IO.BinaryReader myBinaryReader)
        {
            T_KeyList_Map mapGroups = T_KeyList_Map.Read( myBinaryReader );
            // Passed by ref, so the conversion may replace the map just read, not only edit it.
            Const.ConvertMapList(ref mapGroups);
            return new BeamGroupingInfo( mapGroups );
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            m_mapGroups.Write( myBinaryWriter );
        }

        public int FindGroup(string groupName)
        {
            // Stays 0 when no key's BemSpan matches, so 0 means not found.
            int nGroupNo = 0;

            BemSpan bemSpan = null;

            foreach (var p in Groups)
            {
                // Keys whose lookup returns false are skipped, and the first key in enumeration
                // order with a case-sensitive name match wins.
                if( DBManager.Instance.GetBemSpan( p.Key, ref bemSpan ) )
                {
                    if (bemSpan.Name.Equals(groupName))
                    {
                        nGroupNo = p.Key;
                        break;
                    }
                }
            }

            return nGroupNo;
        }
    }
}
