/*
 * Holds a list of OpeningInfo records and moves it to and from a binary stream. Write emits the
 * count and then each record's own Write in list order; Read takes the count and calls
 * OpeningInfo.Read that many times, so the two methods must keep the same layout.
 */
using System.Collections.Generic;
using System.IO;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 板开口信息
    /// </summary>
    public class T_OpeningInfo_List : List<OpeningInfo>
    {
        /// <summary>
        /// 从二进制文件中读取所有数据
        /// </summary>
        /// <returns></returns>
        public static T_OpeningInfo_List Read(BinaryReader myBinaryReader)
        {
            //读取数量
            int count = myBinaryReader.ReadInt32();
            OpeningInfo openinfo;
            T_OpeningInfo_List v_openInfoList = new T_OpeningInfo_List();
            // A zero or negative count skips the loop and returns an empty list; records are
            // appended in file order.
            for (int i = 0; i < count; i++)
            {
                //从文件头读取
                openinfo = OpeningInfo.Read(myBinaryReader);
                v_openInfoList.Add(openinfo);
            }
            return v_openInfoList;
        }

        /// <summary>
        /// 导出到二进制
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        public void Write(BinaryWriter myBinaryWriter)
        {
            //输出数量
            myBinaryWriter.Write(this.Count);

            for (int i = 0; i < this.Count; i++)
            {
                this[i].Write(myBinaryWriter);
            }

        }
    }
}
