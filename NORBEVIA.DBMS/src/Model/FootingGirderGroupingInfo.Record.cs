using DBMS.AppDB.DataClass.Types;
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Model {
  /// <summary>
  /// 보와 확대기초 사이를 연결하는 기둥 그룹
  /// </summary>
  public class FootingGirderGroupingInfo : IGroupingInfo {
    /// <summary>
    /// FootingName : List of Girder
    /// </summary>
    protected T_KeyList_Map m_mapGroups;

    /// <summary>
    /// 생성자
    /// </summary>
    public FootingGirderGroupingInfo () {
      Initialize ();
    }

    /// <summary>
    /// 그룹 맵으로부터 생성
    /// </summary>
    /// <param name="mapGroups">복사할 그룹 맵</param>
    public FootingGirderGroupingInfo (T_KeyList_Map mapGroups) {
      Initialize ();
      if (m_mapGroups == null)
        return;
      m_mapGroups.DeepCopy (mapGroups);
    }

    /// <summary>
    /// 복사 생성자
    /// </summary>
    /// <param name="groupingInfo">FootingGirderGroupingInfo</param>
    public FootingGirderGroupingInfo (FootingGirderGroupingInfo groupingInfo) {
      Initialize ();
      if (m_mapGroups == null)
        return;
      m_mapGroups.DeepCopy (groupingInfo.m_mapGroups);
    }


    /// <summary>
    /// 구조물 생성시 초기화를 담당 한다.
    /// </summary>
    public void Initialize () {
      // A map already present is kept, so calling this again does not clear the groups.
      if (m_mapGroups == null) m_mapGroups = new T_KeyList_Map ();
    }

    /// <summary>
    /// Open
    /// </summary>
    /// <param name="myBinaryReader">BinaryReader</param>
    public static FootingGirderGroupingInfo Read (BinaryReader myBinaryReader) {
      T_KeyList_Map mapGroups = T_KeyList_Map.Read (myBinaryReader);
      // The map read from the stream is converted before the constructor copies it, so the
      // returned object holds only the converted groups.
      Const.ConvertMapList (ref mapGroups);
      return new FootingGirderGroupingInfo (mapGroups);
    }
    /// <summary>
    /// 속성값 그룹
    /// </summary>
    public T_KeyList_Map Groups {
      get { return m_mapGroups; }
      // The setter keeps the given map itself, so later edits to it show here. The constructors
      // copy their input instead.
      set { m_mapGroups = value; }
    }

    /// <summary>
    /// 생용자 정의 Structural ToString
    /// </summary>
    /// <returns>구조체 내용 string 형태 정보</returns>
    public override string ToString () {
      return string.Format ("Groups = {0}", m_mapGroups.ToString ());
    }
    /// <summary>
    /// 그룹명으로 부터 그룹 키를 찾아준다.
    /// </summary>
    /// <param name="groupName">그룹명</param>
    /// <returns>그룹 키, 없을 경우 0 </returns>
    public int FindGroup (string groupName) {
      int nRet = 0;
      BemSpan bemSpan = null;
      foreach (KeyValuePair<int, T_Key_List> pair in Groups) {
        // Keys with no matching BemSpan are skipped. The first key whose span name equals
        // groupName wins, and an empty map or no match leaves 0.
        if (DBManager.Instance.GetBemSpan (pair.Key, ref bemSpan)) {
          if (bemSpan.Name.Equals (groupName)) {
            nRet = pair.Key;
            break;
          }
        }
      }
      return nRet;
    }

    /// <summary>
    /// Save Descriptor 생성및 Save
    /// </summary>
    /// <param name="myBinaryWriter">BInaryWriter Object</param>
    public void Write (BinaryWriter myBinaryWriter) {
      // Only the group map is written, and Read expects exactly this layout back.
      m_mapGroups.Write (myBinaryWriter);
    }
  }
}
