/*
 * Holds an ordered list of SkinBarStruc items on top of CollectionBase and moves it to and from a
 * binary stream. Read and Write share one layout: an Int32 count followed by that many items, each
 * handled by SkinBarStruc's own Read or Write, so the two methods must stay in step.
 */
using System;
using System.Collections;
using System.IO;

using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Codes
{
    /// <summary>
    /// 側面筋IDのリスト
    /// </summary>
    public class T_SkinBarStruc_List : CollectionBase
    {
        #region インデクサ
        public SkinBarStruc this[int index]
        {
            // Casts the stored object back to SkinBarStruc; an entry that is not a SkinBarStruc,
            // put in through the untyped IList view, makes this cast throw.
            get { return (SkinBarStruc)List[index]; }
            set { List[index] = value; }
        }
        #endregion

        #region 各種メソッド
        public int Add(SkinBarStruc value)
        {
            return(List.Add(value));
        }

        public int IndexOf(SkinBarStruc value)
        {
            return(List.IndexOf(value));
        }

        public void Insert(int index, SkinBarStruc value)
        {
            List.Insert(index, value);
        }

        public void Remove(SkinBarStruc value)
        {
            List.Remove(value);
        }

        public bool Contains(SkinBarStruc value)
        {
            return(List.Contains(value));
        }
        #endregion

        /// <summary>
        /// 側面筋IDのリスト を読み込みで入力するメソッド。
        /// </summary>
        /// <param name="myBinaryReader">モデルファイルからのストリーム</param>
        /// <returns>読み込んだ側面筋IDのリスト</returns>
		public static T_SkinBarStruc_List Read(BinaryReader myBinaryReader)
		{
            // A count of zero or less skips the loop and yields an empty list.
            int iCount = myBinaryReader.ReadInt32();	//読込む数を調べる

			T_SkinBarStruc_List iList = new T_SkinBarStruc_List();
			for (int i=0; i<iCount; i++)
			{
				SkinBarStruc item = SkinBarStruc.Read(myBinaryReader);
				iList.Add(item);
			}
			return iList;
		}

		/// <summary>
        /// 側面筋IDのリスト を書出しで出力するメソッド。
		/// </summary>
		/// <param name="myBinaryWriter">出力ストリーム</param>
		public void Write(BinaryWriter myBinaryWriter)
        {
			// The count goes first so Read knows how many items follow; Write(int) puts it out as
			// four bytes.
			myBinaryWriter.Write(this.List.Count);		//何ケの書き出すのかを書き出しておく

			for (int i = 0; i < this.List.Count; ++i)
			{
				SkinBarStruc item = (SkinBarStruc)this.List[i];
				item.Write(myBinaryWriter);
			}
        }
    }
}
