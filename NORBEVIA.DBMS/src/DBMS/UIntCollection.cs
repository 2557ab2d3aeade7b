using System;
using System.Collections;

namespace DBMS
{
	/// <summary>
	///       この型に対する厳密に型指定されたインスタンスのコレクションです。
	/// </summary>
	public class UIntCollection : CollectionBase
	{
		/// <summary>
		/// Elements are stored and returned as int, so negative values are accepted as they are.
		/// </summary>
		public UIntCollection()
		{
		}
		/// <summary>
		/// Copies each element one by one, so later changes to either collection do not affect the
		/// other.
		/// </summary>
		public UIntCollection(UIntCollection intCol)
		{
			for( int i=0; i<intCol.Count; i++ )
				Add( intCol[i] );
		}

		/// <summary>
		///       コレクション内の指定したインデックス位置にある int を取得または設定します。
		/// </summary>
		public int this[int index]
		{

			// Throws ArgumentOutOfRangeException when the index is outside 0 to Count-1.
			get
			{
				return((int)( List[index] ) );
			}

			set
			{
				List[index] = value;
			}

		}

		/// <summary>
		///       型 int のオブジェクトをコレクションの末尾に追加します。
		/// </summary>
		public int Add(int value)
		{
			return(List.Add(value));

		}

		/// <summary>
		///       コレクション内で最初に検出された型 int の指定したオブジェクトのインデックスを検索します。
		/// </summary>
		public int IndexOf(int value)
		{
			return(List.IndexOf(value));

		}

		/// <summary>
		///       指定の型 int のオブジェクトをコレクションの指定のインデックス位置に挿入します。
		/// </summary>
		public void Insert(int index, int value)
		{
			List.Insert(index, value);

		}

		/// <summary>
		///       型 int の特定のオブジェクトをコレクションから削除します。
		/// </summary>
		public void Remove(int value)
		{
			// Removes only the first matching value; if the value is absent nothing happens and no
			// exception is raised.
			List.Remove(value);

		}

		/// <summary>
		///       型 int の特定のオブジェクトをこのコレクションが格納しているかどうかを示します。
		/// </summary>
		public bool Contains(int value)
		{
			// トップレベル要素としてコレクション内にアイテムが存在するかどうかに関係なく、
			// アイテムに対する "等しい" テストが返す値について多少の疑いを持つ場合、
			// IndexOf メソッドを使います。

			return(List.Contains(value));

		}

	}
}
