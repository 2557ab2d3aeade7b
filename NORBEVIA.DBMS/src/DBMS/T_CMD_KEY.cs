/*
 * Pairs a command number with a key number in a small struct, and keeps such pairs in a typed
 * CollectionBase list.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace DBMS
{
	public struct T_CMD_KEY
	{
		public int nCmd;
		public int nKey;

		public T_CMD_KEY(int nCmd, int nKey)
		{
			this.nCmd = nCmd;
			this.nKey = nKey;
		}
	}

	public class T_CMD_KEY_LIST : CollectionBase
	{
		public T_CMD_KEY this[int index]
		{

		get
		{
			return ((T_CMD_KEY)List[index]);
		}

		set
		{
			List[ index ] = value;
		}

		}

		public int Add(T_CMD_KEY value)
		{

			return(List.Add(value));

		}

		public int IndexOf(T_CMD_KEY value)
		{

			return(List.IndexOf(value));

		}

		public void Insert(int index, T_CMD_KEY value)
		{

			List.Insert(index, value);

		}

		public void Remove(T_CMD_KEY value)
		{

			List.Remove(value);

		}

		/// <summary>
		/// Boxed struct equality compares both fields, so Contains, IndexOf and Remove match a pair
		/// only when nCmd and nKey both agree.
		/// </summary>
		public bool Contains(T_CMD_KEY value)
		{
			// トップレベル要素としてコレクション内にアイテムが存在するかどうかに関係なく、
			// アイテムに対する "等しい" テストが返す値について多少の疑いを持つ場合、
			// IndexOf メソッドを使います。

			return(List.Contains(value));

		}

	}
}
