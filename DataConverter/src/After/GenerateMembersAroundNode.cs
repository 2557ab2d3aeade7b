/*
 * Builds each floor's node and axis lists from its members, then generates the members around
 * every node. Execute reads all floor keys and the keys of every named axis once, then runs
 * DealWithData floor by floor. For each floor it gathers the distinct nodes and axes used by the
 * floor's beam elements, columns, braces, isolated footings and wall elements. It writes these
 * onto the floor, along with node-to-column and node-to-footing links. Last, it calls
 * MembersAroundNodeTools.Genarate for every node in five passes.
 */
using System;

using NORBEVIA.Grouping;

using DBManager = DBMS.AppDB.DataClass.DBManager;
using DBConst = DBMS.AppDB.DataClass.Const;

using DataConverter.Struct;

using UnifiedMemberKey = System.Int32;


namespace DataConverter.After
{
	/// <summary>
	/// 매뉴뷰어 요청으로 노드에 연관된 부재를 미리 만들어 놓는다.
	/// 2015.04.15
	/// </summary>
	public class GenerateMembersAroundNode
	{
		/// <summary>
		/// The private constructor stops instances from being made; every member is static.
		/// </summary>
		private GenerateMembersAroundNode()
		{
		}

		/// <summary>
		/// Returns false as soon as one floor's DealWithData returns false. Floors handled before
		/// that point keep their changes. DealWithData as shown always returns true.
		/// </summary>
		public static bool Execute()
		{
			DBMS.AppDB.DataClass.Types.T_Key_List floorKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
			DBManager.Instance.GetFloorAllKeys(ref floorKeyList);

			// Named axes are collected once for the whole model and then added to every floor.
			DBMS.AppDB.DataClass.Types.T_Key_List axisWithNameKeyList = GetAxisKeysWithName();

			foreach (int iCurFor in floorKeyList)
			{
				if (DealWithData(iCurFor, axisWithNameKeyList) == false)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Fills the floor's NodeKeys, node-column links, NodeIsoFooting and axis keys, then
		/// generates members around each node. The Contains checks keep each node and axis key only
		/// once in the local lists, even when several members share an end node.
		/// </summary>
		public static bool DealWithData(int iCurFor, DBMS.AppDB.DataClass.Types.T_Key_List axisWithNameKeyList)
		{
			DBMS.AppDB.DataClass.Model.Floor floor = null;
			DBManager.Instance.GetFloor(iCurFor, ref floor);

			DBMS.AppDB.DataClass.Model.BemEle bemEle = null;
			DBMS.AppDB.DataClass.Types.T_Key_List nodeKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
			DBMS.AppDB.DataClass.Types.T_Key_List axisKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
			foreach (int iCurFor2 in floor.BemEleKeys)
			{
				DBManager.Instance.GetBemEle(iCurFor2, ref bemEle);
				if (nodeKeyList.Contains(bemEle.NodeIDL) == false)
					nodeKeyList.Add(bemEle.NodeIDL);
				if (nodeKeyList.Contains(bemEle.NodeIDR) == false)
					nodeKeyList.Add(bemEle.NodeIDR);
				if (axisKeyList.Contains(bemEle.AxisID) == false)
					axisKeyList.Add(bemEle.AxisID);
			}

			DBMS.AppDB.DataClass.Model.Column column = null;
			foreach (int iCurFor2 in floor.ColumnKeys)
			{
				DBManager.Instance.GetColumn(iCurFor2, ref column);
				if (nodeKeyList.Contains(column.NodeID) == false)
					nodeKeyList.Add(column.NodeID);

				// Every column is linked to its node here, including columns whose node was
				// already in the list.
				floor.AddNodeColumn(column.NodeID, iCurFor2);
			}

			DBMS.AppDB.DataClass.Model.Brace brace = null;
			foreach (int iCurFor2 in floor.BraceKeys)
			{
				DBManager.Instance.GetBrace(iCurFor2, ref brace);
				if (nodeKeyList.Contains(brace.NodeIDL) == false)
					nodeKeyList.Add(brace.NodeIDL);
				if (nodeKeyList.Contains(brace.NodeIDR) == false)
					nodeKeyList.Add(brace.NodeIDR);
				if (axisKeyList.Contains(brace.AxisID) == false)
					axisKeyList.Add(brace.AxisID);
			}

			DBMS.AppDB.DataClass.Model.IsoFooting isoFooting = null;
			foreach (int iCurFor2 in floor.IsoFootingKeys)
			{
				DBManager.Instance.GetIsoFooting(iCurFor2, ref isoFooting);
				if (nodeKeyList.Contains(isoFooting.NodeID) == false)
					nodeKeyList.Add(isoFooting.NodeID);

				// Only the first footing met on a node is kept. For example, if footings 101 and
				// then 102 both sit on node 7, node 7 stays mapped to 101.
				if (floor.NodeIsoFooting.Contains(isoFooting.NodeID) == false)
					floor.NodeIsoFooting.Add(isoFooting.NodeID, iCurFor2);
			}

			DBMS.AppDB.DataClass.Model.WallEle wallEle = null;
			foreach (int iCurFor2 in floor.WallEleKeys)
			{
				DBManager.Instance.GetWallEle(iCurFor2, ref wallEle);
				if (nodeKeyList.Contains(wallEle.NodeIDL) == false)
					nodeKeyList.Add(wallEle.NodeIDL);
				if (nodeKeyList.Contains(wallEle.NodeIDR) == false)
					nodeKeyList.Add(wallEle.NodeIDR);
				if (axisKeyList.Contains(wallEle.AxisID) == false)
					axisKeyList.Add(wallEle.AxisID);
			}

			foreach(int nodeKey in nodeKeyList)
			{
				floor.NodeKeys.Add(nodeKey);
			}

			// The floor gets the axes its own members use, and then every named axis in the model
			// whether or not any of the floor's members use it.
			floor.AddOriginAxisKeys(axisKeyList);
			foreach (int axisKey in axisWithNameKeyList)
			{
				floor.AddAxisKey(axisKey);
			}

			// Each pass runs over all nodes before the next pass starts, so the order of the first
			// arguments (4, 5, 10, 3, 9) is the order in which kinds are produced for the whole
			// floor.
			if (floor.NodeKeys.Count > 0)
			{
				foreach (int nodeKey in floor.NodeKeys)
				{
					MembersAroundNodeTools.Genarate(4, nodeKey, iCurFor);
				}
				foreach (int nodeKey in floor.NodeKeys)
				{
					MembersAroundNodeTools.Genarate(5, nodeKey, iCurFor);
				}
				foreach (int nodeKey in floor.NodeKeys)
				{
					MembersAroundNodeTools.Genarate(10, nodeKey, iCurFor);
				}
				foreach (int nodeKey in floor.NodeKeys)
				{
					MembersAroundNodeTools.Genarate(3, nodeKey, iCurFor);
				}
				foreach (int nodeKey in floor.NodeKeys)
				{
					MembersAroundNodeTools.Genarate(9, nodeKey, iCurFor);
				}
			}

			return true;
		}

		/// <summary>
		/// Walks the axis table with a cursor and returns the keys of axes whose Name is not empty.
		/// </summary>
		public static DBMS.AppDB.DataClass.Types.T_Key_List GetAxisKeysWithName()
		{
			DBMS.AppDB.DataClass.Types.T_Key_List axisKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();

			int pos = DBManager.Instance.GetAxisStartPosition();
			int key = 0;
			DBMS.AppDB.DataClass.Model.Axis pdAxis = null;
			// GetAxisNextData advances pos. The loop ends once the cursor position is no longer
			// positive.
			while (pos > 0)
			{
				DBManager.Instance.GetAxisNextData(ref pos, ref key, ref pdAxis);

				if (pdAxis.Name.Length > 0)
					axisKeyList.Add(key);
			}

			return axisKeyList;
		}
	}

}
