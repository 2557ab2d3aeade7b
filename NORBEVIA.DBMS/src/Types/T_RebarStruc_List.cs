/*
 * Holds RebarStruc items and stores them as an Int32 count followed by each item's own binary
 * form, so Read rebuilds, in order, exactly as many items as Write emitted. ToString joins the
 * items' texts with commas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 断面鉄筋リストクラス
    /// </summary>
    public class T_RebarStruc_List : List<RebarStruc>
    {
        /// <summary>
        /// 読み込み
        /// </summary>
        /// <param name="myBinaryReader">バイナリリーダ</param>
        /// <returns>断面鉄筋リスト</returns>
        public static T_RebarStruc_List Read(BinaryReader myBinaryReader)
        {
            int count = myBinaryReader.ReadInt32();
            T_RebarStruc_List rebarStrucList = new T_RebarStruc_List();
            for (int i = 0; i < count; i++)
            {
                // Each item is created fresh and reads its own fields, which advances the shared
                // reader to the next item.
                RebarStruc rebarStruc = new RebarStruc();
                rebarStruc.Read(myBinaryReader);
                rebarStrucList.Add(rebarStruc);
            } 
            return rebarStrucList;
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="myBinaryWriter">バイナリライタ</param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            // The count goes first so that Read knows how many items follow.
            myBinaryWriter.Write(Count);
            for (int i = 0; i < Count; i++)
                this[i].Write(myBinaryWriter);
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            // Items whose texts are A and B give " A, B" once the trailing comma is cut.
            foreach (var item in this)
                strBuilder.Append(String.Format(" {0},", item.ToString()));

            if (strBuilder.Length > 1)
                strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);

            return strBuilder.ToString();
        }

    }
}
