/*
 * Holds one continuous run of beam elements for rebar work: an ordered list of element keys, a
 * flat list of keys connected at their ends, and a node-to-element map, all resolved through
 * DBManager. GroupingContBeamList splits the run into groups of consecutive elements that share a
 * span key and have no support between them. Every group query, the IsExist kind checks and the
 * length and height lists read those groups, so grouping must run after the lists are filled or
 * replaced. Lengths are span lengths reduced by the widths of connected columns. Read and Write
 * move the kind, both lists and the map as binary.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.File;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
	public class ContRebarBeam
	{
		/// <summary>
		/// Entity kind of the whole run; the IsGirder and IsBeam family tests this value, while the
		/// IsExist properties test span kinds fetched from the database instead.
		/// </summary>
		protected EntityKindEnum m_Kind;
		/// <summary>
		/// Element keys in order along the run; the position of a key here is what indexes into
		/// m_connectColList.
		/// </summary>
		protected T_Key_List m_contBeamList;
		/// <summary>
		/// Flat list of connected keys addressed by position in m_contBeamList. Girder lookups read
		/// two slots per node, lower then upper, at (beamIndex + side) * 2 + level. Beam lookups
		/// read two slots per element, left then right, at beamIndex * 2 + side. A key of 0 is
		/// treated as no connection.
		/// </summary>
		protected T_Key_List m_connectColList;
		/// <summary>
		/// Maps a node key to an element key; GetConnBeamKey treats a missing entry or a value of 0
		/// as no match.
		/// </summary>
		protected T_Key_Map m_connectNodeBemEleMap;

		//연속보 그룹 리스트 (연속보.개별보)
		protected List<T_Key_List> m_grpContBeamList;


		public ContRebarBeam()
		{
			Initialize();
		}

		/// <summary>
		/// Replaces all four collections with empty ones but leaves m_Kind unchanged, so any groups
		/// built earlier are discarded.
		/// </summary>
		public void Initialize()
		{
			m_contBeamList = new T_Key_List();
			m_connectColList = new T_Key_List();
			m_grpContBeamList = new List<T_Key_List>();
			m_connectNodeBemEleMap = new T_Key_Map();
		}

		#region Properties

		public bool IsGirder
		{
			get
			{
				return EntityKindFinder.IsGirder(m_Kind);
			}
		}

		public bool IsNormalGirder
		{
			get
			{
				return EntityKindFinder.IsGirder(m_Kind) && !IsFootingGirder;
			}
		}

		public bool IsFootingGirder
		{
			get
			{
				return EntityKindFinder.IsFootingGirder(m_Kind);
			}
		}

		public bool IsBeam
		{
			get
			{
				return EntityKindFinder.IsBeam(m_Kind);
			}
		}

		public bool IsNormalBeam
		{
			get
			{
				return EntityKindFinder.IsBeam(m_Kind) && !IsFootingBeam;
			}
		}

		public bool IsFootingBeam
		{
			get
			{
				return EntityKindFinder.IsFootingBeam(m_Kind);
			}
		}

		/// <summary>
		/// Kind codes 0 to 3 passed to IsExistBeamKind select normal girder, normal beam, footing
		/// girder and footing beam, matching the branches in IsBeamKind.
		/// </summary>
		public bool IsExistNormalGirder
		{
			get
			{
				return IsExistBeamKind(0);
			}
		}

		public bool IsExistNormalBeam
		{
			get
			{
				return IsExistBeamKind(1);
			}
		}

		public bool IsExistFootingGirder
		{
			get
			{
				return IsExistBeamKind(2);
			}
		}

		public bool IsExistFootingBeam
		{
			get
			{
				return IsExistBeamKind(3);
			}
		}

		public int ContBeamCount
		{
			get
			{
				return m_contBeamList.Count;
			}
		}

		public int GrpContBeamCount
		{
			get
			{
				return m_grpContBeamList.Count;
			}
		}

		public EntityKindEnum Kind
		{
			get { return m_Kind; }
			set { m_Kind = value; }
		}

		public T_Key_List ContBeamList
		{
			get { return m_contBeamList; }
			set { m_contBeamList = value; }
		}

		public T_Key_List ConnectColList
		{
			get { return m_connectColList; }
			set { m_connectColList = value; }
		}

		public T_Key_Map ConnectNodeBemEleMap
		{
			get { return m_connectNodeBemEleMap; }
			set 
			{ 
				m_connectNodeBemEleMap = value; 
			}
		}

		public List<T_Key_List> GrpContBeamList
		{
			get { return m_grpContBeamList; }
		}
		#endregion

		/// <summary>
		/// 연속보를 구성하는 개별보로 그루핑된 연속보 리스트를 만든다.
		/// </summary>
		public void GroupingContBeamList()
		{
			// Rebuilds from scratch, so calling this again after the element list changes gives
			// fresh groups.
			m_grpContBeamList.Clear();

			int i = 0;
			// Each outer pass starts a new group with the element at i, then the inner loop
			// extends it. For elements A1 and A2 on span S1 and B1 on span S2, with no left
			// support at A2, the result is [A1, A2], [B1]; a left support at A2 would give [A1],
			// [A2], [B1].
			while (i < ContBeamCount)
			{
				int elemKey = this.m_contBeamList[i];
				int beamKey = ContRebarBeam.GetBeamKey(elemKey);

				T_Key_List newList = new T_Key_List();
				newList.Add(elemKey);
				i++;

				for (; i < ContBeamCount; i++)
				{
					int tempKey = this.m_contBeamList[i];

					// A following element opens a new group when its left end has a support or its
					// span key differs from the group's first element; i is not advanced on break,
					// so that element heads the next group.
					if (ExistSupport(tempKey, true) || beamKey != ContRebarBeam.GetBeamKey(tempKey))
						break;
					else
						newList.Add(tempKey);
				}

				m_grpContBeamList.Add(newList);
			}
		}

		/// <summary>
		/// 연속보의 개별보 요소를 찾는다.
		/// </summary>
		public int GrpContBeamFirstKey(int index)
		{
			// index is a group index; an out-of-range index makes the List indexer throw.
			return m_grpContBeamList[index][0];
		}

		/// <summary>
		/// 보 왼쪽 오른쪽 끝단에 부재가 있는지 검사
		/// </summary>
		public bool ExistSupport(int beamKey, bool isLeft)
		{
			// Girders count either the lower or the upper column at that end; other kinds look for
			// a supporting girder key in the beam layout.
			if (IsGirder)
			{
				return GetColumnKey(beamKey, isLeft, true) != 0 || GetColumnKey(beamKey, isLeft, false) != 0;
			}
			else
			{
				return (GetGirderKey(beamKey, isLeft) != 0);
			}
		}

        /// <summary>
        ///기둥의 요소값을 가져온다.
        /// </summary>
        /// <param name="beamKey">보의 요소 값</param>
        /// <param name="isLeft">왼쪽 기둥 찾기</param>
        /// <param name="isLower">아래쪽 기둥을 찾는다.</param>
        public int GetColumnKey(int beamKey, bool isLeft, bool isLower)
		{
			int columnKey = 0;
			int beamIndex = m_contBeamList.IndexOf(beamKey);

			// Uses the girder slot layout whatever m_Kind is. Example: beamIndex 2, right end,
			// upper column gives (2 + 1) * 2 + 1 = 7. Returns 0 when the key is not in the run or
			// the slot lies past the list end.
			int tempL = isLeft ? 0 : 1;
			int tempU = isLower ? 0 : 1;

			if (beamIndex > -1)
			{
				int index = ((beamIndex + tempL) * 2 + tempU);
				if (index < m_connectColList.Count)
				{
					columnKey = m_connectColList[index];
				}
			}

			return columnKey;
		}

		public int GetColumnKey(T_Key_List grpBeamKey, bool isLeft, bool isLower)
		{
			// Left looks at the group's first element and right at its last, so the result is at
			// the group's outer end.
			int beamKey = isLeft ? grpBeamKey[0] : grpBeamKey[grpBeamKey.Count - 1];
			return GetColumnKey(beamKey, isLeft, isLower);
		}

		public int GetGirderKey(int beamKey, bool isLeft)
		{
			int girderKey = 0;
			int beamIndex = m_contBeamList.IndexOf(beamKey);

			int tempL = isLeft ? 0 : 1;

			if (beamIndex > -1)
			{
				int index;
				if (IsGirder)
				{
					// Girder layout gives the lower slot of the node at that end; the beam layout
					// below gives, for beamIndex 2 and the right end, slot 5.
					index = (beamIndex + tempL) * 2;
				}
				else
				{
					index = beamIndex * 2 + tempL;
				}

				if (index < m_connectColList.Count)
				{
					girderKey = m_connectColList[index];
				}
			}

			return girderKey;
		}

		public bool GetConnBeamKey(int iNodeKey, out int iConnBeamKey)
		{
			// Returns false with 0 when the node is absent or maps to 0.
			iConnBeamKey = 0;

			if (m_connectNodeBemEleMap.ContainsKey(iNodeKey))
				iConnBeamKey = m_connectNodeBemEleMap[iNodeKey];

			return iConnBeamKey != 0;
		}

		public int GetGirderKey(T_Key_List grpBeamKey, bool isLeft)
		{
			int beamKey = isLeft ? grpBeamKey[0] : grpBeamKey[grpBeamKey.Count - 1];
			return GetGirderKey(beamKey, isLeft);
		}

		public int GetBeamKey(int beamKey, bool isLeft)
		{
			int beamReturn = 0;
			int beamIndex = m_contBeamList.IndexOf(beamKey);
			// Neighbour in run order; 0 at either end of the run or when beamKey is not in it.
			int reqIndex = isLeft ? beamIndex - 1 : beamIndex + 1;
			if (beamIndex > -1 && reqIndex >= 0 && reqIndex < m_contBeamList.Count)
			{
				beamReturn = m_contBeamList[reqIndex];
			}

			return beamReturn;
		}

		public int GetGroupContBeamIndex(int beamKey)
		{
			// Linear search over the groups; -1 when no group holds the key.
			for (int i = 0; i < m_grpContBeamList.Count; i++)
			{
				if (m_grpContBeamList[i].Contains(beamKey))
					return i;
			}

			return -1;
		}

		public int GetGroupFirstBeamKey(int index, bool isLeft)
		{
			int beamKey = 0;
			// index is a group index; returns the first element key of the adjacent group, or 0
			// past either end.
			int reqIndex = isLeft ? index - 1 : index + 1;
			if (reqIndex >= 0 && reqIndex < m_grpContBeamList.Count)
			{
				beamKey = m_grpContBeamList[reqIndex][0];
			}

			return beamKey;
		}

		public T_Key_List GetGroupBeamKey(int index, bool isLeft)
		{
			// Returns the whole adjacent group, or null past either end, so callers must check for
			// null.
			int reqIndex = isLeft ? index - 1 : index + 1;
			if (reqIndex >= 0 && reqIndex < m_grpContBeamList.Count)
			{
				return m_grpContBeamList[reqIndex];
			}

			return null;
		}

		public static int GetBeamKey(int elemKey)
		{
			// 0 passes through unchanged; keys that are not beam elements, and beam elements whose
			// key yields floor 0, also come back as given.
			if (elemKey == 0)
				return elemKey;

			int beamKey = elemKey;

			if (Const.IsEleBem(elemKey))
			{
				int floorKey = Const.GetFloorFromUniqueID(elemKey);
				if (floorKey == 0)
					return elemKey;
				else
				{
					Floor floor = null;
					DBManager.Instance.GetFloor(floorKey, ref floor);
					// For other beam elements the floor's element-to-span map turns the element
					// key into its span key, so elements of one span yield the same key, which
					// grouping compares.
					beamKey = floor.BemEleBemSpanMap[elemKey];
				}
			}

			return beamKey;
		}

		#region IsMemberFunc

		public bool IsNormalMember(int index)
		{
			return IsNormalGirderIndex(index) || IsNormalBeamIndex(index);
		}

		public bool IsFootingMember(int index)
		{
			return IsFootingGirderIndex(index) || IsFootingBeamIndex(index);
		}

		private bool IsNormalGirderIndex(int index)
		{
			return IsBeamKind(index, 0);
		}

		private bool IsNormalBeamIndex(int index)
		{
			return IsBeamKind(index, 1);		
		}

		private bool IsFootingGirderIndex(int index)
		{
			return IsBeamKind(index, 2);
		}

		private bool IsFootingBeamIndex(int index)
		{
			return IsBeamKind(index, 3);		
		}
		#endregion

		private bool IsExistBeamKind(int beamKind)
		{
			// Stops at the first group whose first element's span has the requested kind; false
			// when there are no groups.
			for (int i = 0; i < GrpContBeamCount; i++)
			{
				if (beamKind == 0 && IsNormalGirderIndex(i))
					return true;
				else if (beamKind == 1 && IsNormalBeamIndex(i))
					return true;
				else if (beamKind == 2 && IsFootingGirderIndex(i))
					return true;
				else if (beamKind == 3 && IsFootingBeamIndex(i))
					return true;
			}

			return false;
		}

		private bool IsBeamKind(int index, int beamKind)
		{
			// index is a group index; an out-of-range index or a span not found in the database
			// gives false.
			if (index < 0 || index >= GrpContBeamCount)
				return false;

			BemSpan bemSpan = null;
			// Only the group's first element is checked, so the whole group is classed by that
			// element's span.
			int beamKey = ContRebarBeam.GetBeamKey(m_grpContBeamList[index][0]);
			if (!DBManager.Instance.GetBemSpan(beamKey, ref bemSpan))
				return false;

			if (beamKind == 0)
				return EntityKindFinder.IsGirder(bemSpan.Kind) && !EntityKindFinder.IsFootingGirder(bemSpan.Kind);
			else if (beamKind == 1)
				return EntityKindFinder.IsBeam(bemSpan.Kind) && !EntityKindFinder.IsFootingBeam(bemSpan.Kind);
			else if (beamKind == 2)
				return EntityKindFinder.IsFootingGirder(bemSpan.Kind);

			return beamKind == 3 && EntityKindFinder.IsFootingBeam(bemSpan.Kind);
		}

		public T_Key_List GetNodeKeyList()
		{
			T_Key_List res = new T_Key_List();

			BemEle bem = null;
			// Collects the left and right node of each element in run order.
			for (int i = 0; i < ContBeamList.Count; i++)
			{
				DBManager.Instance.GetBemEle(ContBeamList[i], ref bem);
				res.Add(bem.NodeIDL, true);
				res.Add(bem.NodeIDR, true);
			}

			res.TrimExcess();

			return res;
		}

		public List<double> GetMembLengthList()
		{
			List<double> res = new List<double>();

			// Beams yield a width and a length per group plus the final right width, so n groups
			// give 2n + 1 values. Example: span 6000 with connected widths 400 left and 500 right
			// gives 6000 - 200 - 250 = 5550.
			if (IsBeam)
			{
				for (int iGrp = 0; iGrp < GrpContBeamCount; iGrp++)
				{
					int firstBeamKey = GrpContBeamList[iGrp][0];
					int firstBeamIndex = ContBeamList.IndexOf(firstBeamKey);
					// Beam layout: the left slot of the group's first element; a key not found as
					// an element leaves the width at 0.
					int leftColKey = ConnectColList[firstBeamIndex * 2];
					double leftColWidth = 0;
					BemEle leftBem = null;
					if(DBManager.Instance.GetBemEle(leftColKey, ref leftBem))
					{
						BarSection leftSec = null;
						DBManager.Instance.GetBarSection(leftBem.SecID, ref leftSec);

						leftColWidth = leftSec.GetMaxWidth();
					}

					int lastBeamKey = GrpContBeamList[iGrp][GrpContBeamList[iGrp].Count - 1];
					int lastBeamIndex = ContBeamList.IndexOf(lastBeamKey);
					int rightColKey = ConnectColList[lastBeamIndex * 2 + 1];
					double rightColWidth = 0;
					BemEle rightBem = null;
					if (DBManager.Instance.GetBemEle(rightColKey, ref rightBem))
					{
						BarSection rightSec = null;
						DBManager.Instance.GetBarSection(rightBem.SecID, ref rightSec);

						rightColWidth = rightSec.GetMaxWidth();
					}

					BemEle firstBem = null;
					DBManager.Instance.GetBemEle(firstBeamKey, ref firstBem);
					BemSpan bemSpan = null;
					DBManager.Instance.GetBemSpan(firstBem.BemSpanKey, ref bemSpan);
					double bemSpanLength = bemSpan.GetLength();
					double beamLength = bemSpanLength - leftColWidth / 2 - rightColWidth / 2;

					res.Add(leftColWidth);
					res.Add(beamLength);

					if (iGrp == GrpContBeamCount - 1)
					{
						res.Add(rightColWidth);
					}
				}
			}
			else if (IsGirder)
			{
				// Girders yield, per group, the width at its left node and the clear length, plus
				// the closing width after the last group.
				for (int iGrp = 0; iGrp < GrpContBeamCount; iGrp++)
				{
					int firstBeamKey = GrpContBeamList[iGrp][0];

					int firstBeamIndex = ContBeamList.IndexOf(firstBeamKey);
					// Girder layout: lower and upper columns at the group's left node.
					int leftColKey = ConnectColList[firstBeamIndex * 2];
					double[] leftColWidth = GetConnectedMemberWidth(leftColKey);
					int rightColKey = ConnectColList[firstBeamIndex * 2 + 1];
					double[] rightColWidth = GetConnectedMemberWidth(rightColKey);

					// Element 0 of the two width pairs is taken to its maximum, as is element 1,
					// and their sum is the node width. Example: pairs [300, 250] and [0, 0] give
					// 300 + 250 = 550.
					double beamMaxWidth = Math.Max(rightColWidth[0], leftColWidth[0]);
					double beamMinWidth = Math.Max(rightColWidth[1], leftColWidth[1]);
					double beamWidth = beamMaxWidth + beamMinWidth;
					res.Add(beamWidth);

					BemEle firstBem = null;
					DBManager.Instance.GetBemEle(firstBeamKey, ref firstBem);
					BemSpan bemSpan = null;
					DBManager.Instance.GetBemSpan(firstBem.BemSpanKey, ref bemSpan);
					double bemSpanLength = bemSpan.GetLength();
					// Only the element-1 maximum of the left node is taken from the span length
					// here.
					double beamLength = bemSpanLength - beamMinWidth;

					T_Key_List lastBeamList = GrpContBeamList[iGrp];
					firstBeamKey = lastBeamList[lastBeamList.Count - 1];
					firstBeamIndex = ContBeamList.IndexOf(firstBeamKey);
					// Slot of the node after the group's last element; when it lies inside the
					// list, that node's element-0 maximum is also subtracted. Continuing the
					// example with span 8000 and a right value of 350: 8000 - 250 - 350 = 7400.
					int tempk = ((firstBeamIndex + 1) * 2);
					if (tempk < ConnectColList.Count)
					{
						leftColKey = ConnectColList[tempk];
						leftColWidth = GetConnectedMemberWidth(leftColKey);
						rightColKey = ConnectColList[tempk + 1];
						rightColWidth = GetConnectedMemberWidth(rightColKey);

						beamMaxWidth = Math.Max(rightColWidth[0], leftColWidth[0]);
						beamMinWidth = Math.Max(rightColWidth[1], leftColWidth[1]);

						beamLength -= beamMaxWidth;
					}
					res.Add(beamLength);

					bool isLastGroup = iGrp == GrpContBeamCount - 1;

					if (isLastGroup)
					{
						// The last two slots hold the run's final node, used for the closing
						// width.
						leftColKey = ConnectColList[ConnectColList.Count - 2];
						leftColWidth = GetConnectedMemberWidth(leftColKey);
						rightColKey = ConnectColList[ConnectColList.Count - 1];
						rightColWidth = GetConnectedMemberWidth(rightColKey);
						beamMaxWidth = Math.Max(rightColWidth[0], leftColWidth[0]);
						beamMinWidth = Math.Max(rightColWidth[1], leftColWidth[1]);
						beamWidth = beamMaxWidth + beamMinWidth;
						res.Add(beamWidth);
					}
				}
			}

			return res;
		}

		public List<double> GetMembHeightList()
		{
			List<double> res = new List<double>();

			for (int iGrp = 0; iGrp < GrpContBeamCount; iGrp++)
			{
				// One value per group: the maximum height of the first element's section.
				int firstBeamKey = GrpContBeamList[iGrp][0];
				BemEle firstBem = null;
				DBManager.Instance.GetBemEle(firstBeamKey, ref firstBem);
				BarSection sec = null;
				DBManager.Instance.GetBarSection(firstBem.SecID, ref sec);
				res.Add(sec.GetMaxHeight());
			}

			return res;
		}

		private double[] GetConnectedMemberWidth(int memberKey)
		{
			double[] res = new double[2];

			// The direction comes from the run's first element, so every column is projected
			// against the same direction.
			int firstElem = ContBeamList[0];
			BemEle elem = null;
			DBManager.Instance.GetBemEle(firstElem, ref elem);

			Node i = null;
			DBManager.Instance.GetNode(elem.NodeIDL, ref i);
			Node j = null;
			DBManager.Instance.GetNode(elem.NodeIDR, ref j);
			bool isLeft = true;
			if (ContBeamList.Count > 1)
			{
				BemEle nextElem = null;
				DBManager.Instance.GetBemEle(ContBeamList[1], ref nextElem);
				// When the second element shares the first element's left node, the vector runs
				// from the left node to the right node; otherwise it runs from right to left.
				if (elem.NodeIDL == nextElem.NodeIDL || elem.NodeIDL == nextElem.NodeIDR)
					isLeft = false;
			}

			Vector2D vec = isLeft ? new Vector2D(i.X - j.X, i.Y - j.Y) : new Vector2D(j.X - i.X, j.Y - i.Y);
			
			// Only columns contribute; any other key returns [0, 0].
			if (Const.IsColumn(memberKey))
			{
				Column column = null;
				DBManager.Instance.GetColumn(memberKey, ref column);
				BarSection section = null;
				DBManager.Instance.GetBarSection(column.SecID, ref section);
				// Column rotation is converted from degrees to radians and subtracted from the
				// vector's angle.
				double angle = vec.GetAngle() - column.Angle * Math.PI / 180.0;
				double[] pointZ = null;
				bool[] isMax = null;
				section.GetProjectedPoints(false, angle, false, 1.0, out pointZ, out isMax);
				// Absolute values of the first and last projected coordinates become the two
				// widths.
				res[0] = Math.Abs(pointZ[0]);
				res[1] = Math.Abs(pointZ[pointZ.Length - 1]);
			}

			return res;
		}

		#region Override Methods
		public override string ToString()
		{
			string str = string.Format("ContBeamList: {0}; ConnectColList: {1}; ", m_contBeamList.ToString(), m_connectColList.ToString());
			return str;
		}

		#endregion

		#region IO Methods

		public static ContRebarBeam Read(BinaryReader myBinaryReader)
		{
			ContRebarBeam res = new ContRebarBeam();

			res.m_Kind = (EntityKindEnum)myBinaryReader.ReadInt32();
			res.m_contBeamList = T_Key_List.Read(myBinaryReader);
			res.m_connectColList = T_Key_List.Read(myBinaryReader);
			// The node map is read only from this file version on; older files keep the empty map
			// set by the constructor.
			if (MGDFile.INST.FileHeader.FileVersion >= 2008112400)
			{
				res.m_connectNodeBemEleMap = T_Key_Map.Read(myBinaryReader);
			}

			// Keys in both lists pass through Const.ConvertEntityKeyList after reading; the node
			// map does not.
			Const.ConvertEntityKeyList(ref res.m_contBeamList);
			Const.ConvertEntityKeyList(ref res.m_connectColList);

			return res;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			// Write always emits the map, matching the Read path taken when the file version meets
			// the threshold.
			myBinaryWriter.Write((int)m_Kind);
			m_contBeamList.Write(myBinaryWriter);
			m_connectColList.Write(myBinaryWriter);
			m_connectNodeBemEleMap.Write(myBinaryWriter);
		}
		#endregion
	}
}
