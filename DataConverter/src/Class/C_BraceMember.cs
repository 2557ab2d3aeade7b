/*
 * Wraps the brace member table of the model database so callers can use typed keys and data
 * instead of the untyped add, get, delete, modify, contain and exist calls of the base class. Each
 * wrapper only casts and forwards. GetFirstEndNodes builds an ordered chain of nodes for one
 * member. It reads each of the member's elements through C_Element and each node through C_Node,
 * then orients the chain to run toward larger X, or toward larger Y when X does not change.
 */
using System;
using System.Collections;

using NORBEVIA.DB.Core;

using DataConverter.DBPool;
using DataConverter.Table;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Class
{
	public class C_BraceMember : NORBEVIA.DB.Core.Base.ClassBase
	{
		public C_BraceMember()
		{
			myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(ModelDB.Name);
			tableName = TableNameDic.BraceMemberTableName;
		}

		public bool Add(S_BraceMember_K key, S_BraceMember_D data)
		{
			return Add((object)key, data);
		}

		public bool Add(R_BraceMember rec)
		{
			return Add(rec.Key, rec.Data);
		}

		/// <summary>
		/// Data is overwritten only when the base lookup succeeds. On failure it keeps the caller's
		/// value and false is returned.
		/// </summary>
		public bool Get(S_BraceMember_K key, ref S_BraceMember_D data)
		{
			object _data = new object();

			if (Get((object)key, ref _data))
			{
				data = (S_BraceMember_D)_data;
				return (true);
			}

			return (false);
		}

		public bool Delete(S_BraceMember_K key)
		{
			return Delete((object)key);
		}
		public bool Delete(S_BraceMember_K key, bool force)
		{
			return Delete(key);
		}
		public bool Modify(S_BraceMember_K key, S_BraceMember_D data)
		{
			return Modify((object)key, (object)data);
		}
		public bool Contain(S_BraceMember_K key, S_BraceMember_D data)
		{
			return Contain((object)key, (object)data);
		}
		public bool Exist(S_BraceMember_K key)
		{
			return Exist((object)key);
		}

		public S_BraceMember_K GetKey(uint id)
		{
			return new S_BraceMember_K(id);
		}

		/// <summary>
		/// Always returns true. Keys and data come out as parallel arrays, so index i of both
		/// arrays refers to the same node. Before any reversal, the order follows beam.ElementKeys.
		/// </summary>
		public bool GetFirstEndNodes(S_BraceMember_D beam, out S_Node_K[] nodeKeys, out S_Node_D[] nodeData)
		{
			S_Node_K nodeKey;

			S_Node_D nodeData1 = new S_Node_D();
			S_Node_D nodeDataStart = new S_Node_D();
			S_Node_D nodeDataEnd = new S_Node_D();

			C_Node Node = new C_Node();
			C_Element Element = new C_Element();

			S_Element_D elemData = new S_Element_D();
			ArrayList nodeList = new ArrayList();
			ArrayList nodeDtList = new ArrayList();

			for (int i = 0; i < beam.ElementKeys.Length; i++)
			{
				// Element keys and node keys with value zero are skipped.
				if (beam.ElementKeys[i].Value > 0)
				{
					Element.Get(beam.ElementKeys[i], ref elemData);
					// Every element after the first starts at its second node, so a node shared
					// with the previous element is not added twice.
					int nStart = (i == 0 ? 0 : 1);
					for (int j = nStart; j < elemData.NodeKey.Length; j++)
					{
						if (elemData.NodeKey[j].Value > 0)
						{
							nodeKey = elemData.NodeKey[j];
							Node.Get(nodeKey, ref nodeData1);
							nodeList.Add(nodeKey);
							nodeDtList.Add(nodeData1);

						}
					}
				}
			}

			// At least one node must have been collected. With an empty list, this indexing
			// throws.
			nodeDataStart = (S_Node_D)nodeDtList[0];
			nodeDataEnd = (S_Node_D)nodeDtList[nodeDtList.Count - 1];
			// Because && binds tighter than ||, the order is kept when end X exceeds start X, or
			// when X is equal and end Y exceeds start Y. For example, a chain from (5,0) to (0,0)
			// is reversed to run from (0,0). Equal end points are also reversed.
			if (((nodeDataEnd.X - nodeDataStart.X) > 0) || ((nodeDataEnd.X - nodeDataStart.X) == 0) && ((nodeDataEnd.Y - nodeDataStart.Y) > 0))
			{
				nodeKeys = (S_Node_K[])nodeList.ToArray(typeof(S_Node_K));
				nodeData = (S_Node_D[])nodeDtList.ToArray(typeof(S_Node_D));
			}
			else
			{
				nodeList.Reverse();
				nodeDtList.Reverse();
				nodeKeys = (S_Node_K[])nodeList.ToArray(typeof(S_Node_K));
				nodeData = (S_Node_D[])nodeDtList.ToArray(typeof(S_Node_D));
			}

			return true;
		}
	}
}
