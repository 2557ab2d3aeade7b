using System;
using System.IO;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass
{
	public partial class DBManager
	{
		#region ClassGirderGroupingInfo

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelGirderGroupingInfo(int Key)
		{
			// Every wrapper binds the tool to the manager's current database before it acts. This
			// keeps calls correct after the database field is replaced, for example after a file
			// load.
			girdergroupinginfoTool.ConnectToDB(database);

			// A deletion is reported as a bool. Whether a missing key counts as failure is decided
			// by the tool.
			return girdergroupinginfoTool.Del(Key);
		}
        public bool DelGirderGroupingInfo(T_Key_List raKey)
		{
			// The list form deletes several keys in one call and returns a single success flag for
			// the whole batch.
			girdergroupinginfoTool.ConnectToDB(database);

			return girdergroupinginfoTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetGirderGroupingInfoCount()
        {
            girdergroupinginfoTool.ConnectToDB(database);

            // This count comes from the same table that the iteration and key-list calls walk.
            return girdergroupinginfoTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetGirderGroupingInfo(int Key, ref GirderGroupingInfo rData)
        {
            girdergroupinginfoTool.ConnectToDB(database);

            // The record is delivered through the ref argument. The caller's variable is only
            // meaningful when the result is true.
            return girdergroupinginfoTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetGirderGroupingInfos(T_Key_List paKey,
                                          ref T_GirderGroupingInfo_List paData)
		{
			girdergroupinginfoTool.ConnectToDB(database);

			// Each requested key is looked up and the results are collected into paData. The
			// return value is the number of records actually found, which can be less than the
			// number of keys passed in.
			return girdergroupinginfoTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetGirderGroupingInfoAllKeys(ref T_Key_List raKey)
		{
			girdergroupinginfoTool.ConnectToDB(database);

			// The returned count equals the number of keys written into raKey. Zero means the
			// table is empty.
			return girdergroupinginfoTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetGirderGroupingInfoAllDatas(ref T_GirderGroupingInfo_Map mapData)
		{
			girdergroupinginfoTool.ConnectToDB(database);

			// This fills a map from key to record and returns how many entries were filled.
			return girdergroupinginfoTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetGirderGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            girdergroupinginfoTool.ConnectToDB(database);

            // The attribute list for one key is written into rpList. False means the list was not
            // produced.
            return girdergroupinginfoTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetGirderGroupingInfoStartPosition()
		{
			girdergroupinginfoTool.ConnectToDB(database);

			// The returned position is the value to feed into the first next-data call. A value of
			// zero or below means there is nothing to iterate.
			return girdergroupinginfoTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetGirderGroupingInfoNextData(ref int rPos, ref int iKey, ref GirderGroupingInfo rData)
        {
            DB_CData oData = null;

            // Unlike the other wrappers, the next-data methods never call ConnectToDB. They rely
            // on the start-position call made just before the loop to have bound the tool to the
            // current database. Keep that order when iterating.
            girdergroupinginfoTool.GetNextData(ref rPos, ref oData);

            // A null result leaves iKey and rData exactly as the caller passed them. A caller that
            // ignores the position value can therefore see the previous record repeated.
            if (oData != null)
            {
                // The girder grouping tool only hands back records of this data type. If it ever
                // returned another type, the cast would give null and the next line would throw.
                DataGirderGroupingInfo aData = oData as DataGirderGroupingInfo;

                // The stored key and data are handed back as they sit in the record. No copy is
                // made here.
                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassFootingBeamGroupingInfo

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadFootingBeamGroupingInfo(BinaryReader myBinaryReader)
		{
			// Reading goes through the same binding as the other calls, so loaded records land in
			// the database the manager currently holds. The reader must already be positioned at
			// this table's data.
			footingbeamgroupinginfoTool.ConnectToDB(database);

			// Tables are read one after another from the same stream, so each read must consume
			// exactly what the matching write produced.
			return footingbeamgroupinginfoTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteFootingBeamGroupingInfo(BinaryWriter myBinaryWriter)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			// The write order across tables has to match the read order, because the stream
			// carries no other way to tell the tables apart.
			return footingbeamgroupinginfoTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistFootingBeamGroupingInfo(int Key)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			// This only checks whether a key is present. It does not fetch the record.
			return footingbeamgroupinginfoTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddFootingBeamGroupingInfo(int Key, FootingBeamGroupingInfo rData)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			// Whether adding an existing key fails or overwrites is decided by the tool. Check the
			// returned flag.
			return footingbeamgroupinginfoTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelFootingBeamGroupingInfo(int Key)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			return footingbeamgroupinginfoTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelFootingBeamGroupingInfo(T_Key_List raKey)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			return footingbeamgroupinginfoTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetFootingBeamGroupingInfoCount()
        {
            footingbeamgroupinginfoTool.ConnectToDB(database);

            return footingbeamgroupinginfoTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetFootingBeamGroupingInfo(int Key, ref FootingBeamGroupingInfo rData)
        {
            footingbeamgroupinginfoTool.ConnectToDB(database);

            return footingbeamgroupinginfoTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetFootingBeamGroupingInfos(T_Key_List paKey,
                                          ref T_FootingBeamGroupingInfo_List paData)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			return footingbeamgroupinginfoTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetFootingBeamGroupingInfoAllKeys(ref T_Key_List raKey)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			return footingbeamgroupinginfoTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetFootingBeamGroupingInfoAllDatas(ref T_FootingBeamGroupingInfo_Map mapData)
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			return footingbeamgroupinginfoTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetFootingBeamGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            footingbeamgroupinginfoTool.ConnectToDB(database);

            return footingbeamgroupinginfoTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetFootingBeamGroupingInfoStartPosition()
		{
			footingbeamgroupinginfoTool.ConnectToDB(database);

			return footingbeamgroupinginfoTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetFootingBeamGroupingInfoNextData(ref int rPos, ref int iKey, ref FootingBeamGroupingInfo rData)
        {
            DB_CData oData = null;

            // This method depends on the earlier start-position call to have bound the footing
            // beam tool. It does not bind the tool itself.
            footingbeamgroupinginfoTool.GetNextData(ref rPos, ref oData);

            // If no record comes back, the key and data passed in by the caller are left
            // unchanged.
            if (oData != null)
            {
                // The footing beam tool only holds this data type. Any other type would make the
                // cast null and the next line would fail.
                DataFootingBeamGroupingInfo aData = oData as DataFootingBeamGroupingInfo;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassFootingGirderGroupingInfo

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadFootingGirderGroupingInfo(BinaryReader myBinaryReader)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			// This table is read from the shared stream right after whichever table the caller
			// read before it. Keep this read in step with the write below.
			return footinggirdergroupinginfoTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteFootingGirderGroupingInfo(BinaryWriter myBinaryWriter)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			// The footing girder table is written into the shared stream in the same order in
			// which it will be read back.
			return footinggirdergroupinginfoTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistFootingGirderGroupingInfo(int Key)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddFootingGirderGroupingInfo(int Key, FootingGirderGroupingInfo rData)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelFootingGirderGroupingInfo(int Key)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelFootingGirderGroupingInfo(T_Key_List raKey)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetFootingGirderGroupingInfoCount()
        {
            footinggirdergroupinginfoTool.ConnectToDB(database);

            return footinggirdergroupinginfoTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetFootingGirderGroupingInfo(int Key, ref FootingGirderGroupingInfo rData)
        {
            footinggirdergroupinginfoTool.ConnectToDB(database);

            return footinggirdergroupinginfoTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetFootingGirderGroupingInfos(T_Key_List paKey,
                                          ref T_FootingGirderGroupingInfo_List paData)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetFootingGirderGroupingInfoAllKeys(ref T_Key_List raKey)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetFootingGirderGroupingInfoAllDatas(ref T_FootingGirderGroupingInfo_Map mapData)
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetFootingGirderGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            footinggirdergroupinginfoTool.ConnectToDB(database);

            return footinggirdergroupinginfoTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetFootingGirderGroupingInfoStartPosition()
		{
			footinggirdergroupinginfoTool.ConnectToDB(database);

			return footinggirdergroupinginfoTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetFootingGirderGroupingInfoNextData(ref int rPos, ref int iKey, ref FootingGirderGroupingInfo rData)
        {
            DB_CData oData = null;

            // The next-data call advances rPos, and it relies on the start-position call having
            // already bound the footing girder tool.
            footinggirdergroupinginfoTool.GetNextData(ref rPos, ref oData);

            // A null record leaves iKey and rData as they were.
            if (oData != null)
            {
                // The footing girder tool yields only this data type, so the cast is expected to
                // succeed.
                DataFootingGirderGroupingInfo aData = oData as DataFootingGirderGroupingInfo;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassWallGroupingInfo

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadWallGroupingInfo(BinaryReader myBinaryReader)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			// The wall grouping table reads its part of the stream in the same order used when the
			// stream was written.
			return wallgroupinginfoTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteWallGroupingInfo(BinaryWriter myBinaryWriter)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			// The write order here must match the read order used by ReadWallGroupingInfo.
			return wallgroupinginfoTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistWallGroupingInfo(int Key)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddWallGroupingInfo(int Key, WallGroupingInfo rData)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelWallGroupingInfo(int Key)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelWallGroupingInfo(T_Key_List raKey)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetWallGroupingInfoCount()
        {
            wallgroupinginfoTool.ConnectToDB(database);

            return wallgroupinginfoTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetWallGroupingInfo(int Key, ref WallGroupingInfo rData)
        {
            wallgroupinginfoTool.ConnectToDB(database);

            return wallgroupinginfoTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetWallGroupingInfos(T_Key_List paKey,
                                          ref T_WallGroupingInfo_List paData)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetWallGroupingInfoAllKeys(ref T_Key_List raKey)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetWallGroupingInfoAllDatas(ref T_WallGroupingInfo_Map mapData)
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetWallGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            wallgroupinginfoTool.ConnectToDB(database);

            return wallgroupinginfoTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetWallGroupingInfoStartPosition()
		{
			wallgroupinginfoTool.ConnectToDB(database);

			return wallgroupinginfoTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetWallGroupingInfoNextData(ref int rPos, ref int iKey, ref WallGroupingInfo rData)
        {
            DB_CData oData = null;

            // No binding happens here. The wall grouping start-position call must come first.
            wallgroupinginfoTool.GetNextData(ref rPos, ref oData);

            // When no record is returned, the caller's previous key and data stay in place.
            if (oData != null)
            {
                // The wall grouping tool returns only this data type.
                DataWallGroupingInfo aData = oData as DataWallGroupingInfo;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassIsoFootingGroupingInfo

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadIsoFootingGroupingInfo(BinaryReader myBinaryReader)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			// The isolated footing table is read from the shared stream in step with its write.
			return isofootinggroupinginfoTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteIsoFootingGroupingInfo(BinaryWriter myBinaryWriter)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			// This write feeds the matching read, so the sequence of tables must stay the same for
			// both.
			return isofootinggroupinginfoTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistIsoFootingGroupingInfo(int Key)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddIsoFootingGroupingInfo(int Key, IsoFootingGroupingInfo rData)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelIsoFootingGroupingInfo(int Key)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelIsoFootingGroupingInfo(T_Key_List raKey)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetIsoFootingGroupingInfoCount()
        {
            isofootinggroupinginfoTool.ConnectToDB(database);

            return isofootinggroupinginfoTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetIsoFootingGroupingInfo(int Key, ref IsoFootingGroupingInfo rData)
        {
            isofootinggroupinginfoTool.ConnectToDB(database);

            return isofootinggroupinginfoTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetIsoFootingGroupingInfos(T_Key_List paKey,
                                          ref T_IsoFootingGroupingInfo_List paData)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetIsoFootingGroupingInfoAllKeys(ref T_Key_List raKey)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetIsoFootingGroupingInfoAllDatas(ref T_IsoFootingGroupingInfo_Map mapData)
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetIsoFootingGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            isofootinggroupinginfoTool.ConnectToDB(database);

            return isofootinggroupinginfoTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetIsoFootingGroupingInfoStartPosition()
		{
			isofootinggroupinginfoTool.ConnectToDB(database);

			return isofootinggroupinginfoTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetIsoFootingGroupingInfoNextData(ref int rPos, ref int iKey, ref IsoFootingGroupingInfo rData)
        {
            DB_CData oData = null;

            // This call relies on an earlier isolated footing start-position call to have bound
            // the tool.
            isofootinggroupinginfoTool.GetNextData(ref rPos, ref oData);

            // A null record leaves the outputs as they were.
            if (oData != null)
            {
                // The isolated footing tool yields only this data type.
                DataIsoFootingGroupingInfo aData = oData as DataIsoFootingGroupingInfo;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassBraceGroupingInfo

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadBraceGroupingInfo(BinaryReader myBinaryReader)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			// The brace grouping table reads its part of the shared stream in step with its write.
			return bracegroupinginfoTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteBraceGroupingInfo(BinaryWriter myBinaryWriter)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			// This write must stay in the same place in the sequence as the matching read.
			return bracegroupinginfoTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistBraceGroupingInfo(int Key)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddBraceGroupingInfo(int Key, BraceGroupingInfo rData)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelBraceGroupingInfo(int Key)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelBraceGroupingInfo(T_Key_List raKey)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetBraceGroupingInfoCount()
        {
            bracegroupinginfoTool.ConnectToDB(database);

            return bracegroupinginfoTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetBraceGroupingInfo(int Key, ref BraceGroupingInfo rData)
        {
            bracegroupinginfoTool.ConnectToDB(database);

            return bracegroupinginfoTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetBraceGroupingInfos(T_Key_List paKey,
                                          ref T_BraceGroupingInfo_List paData)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetBraceGroupingInfoAllKeys(ref T_Key_List raKey)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetBraceGroupingInfoAllDatas(ref T_BraceGroupingInfo_Map mapData)
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetBraceGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            bracegroupinginfoTool.ConnectToDB(database);

            return bracegroupinginfoTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetBraceGroupingInfoStartPosition()
		{
			bracegroupinginfoTool.ConnectToDB(database);

			return bracegroupinginfoTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetBraceGroupingInfoNextData(ref int rPos, ref int iKey, ref BraceGroupingInfo rData)
        {
            DB_CData oData = null;

            // This call depends on the brace start-position call made before the loop.
            bracegroupinginfoTool.GetNextData(ref rPos, ref oData);

            // When no brace record is returned, the caller's key and data are left unchanged.
            if (oData != null)
            {
                // The brace tool returns only this data type.
                DataBraceGroupingInfo aData = oData as DataBraceGroupingInfo;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassColumnLine

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadColumnLine(BinaryReader myBinaryReader)
		{
			columnlineTool.ConnectToDB(database);

			// The column line table is read from the shared stream and must match its write.
			return columnlineTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteColumnLine(BinaryWriter myBinaryWriter)
		{
			columnlineTool.ConnectToDB(database);

			// This write must keep its place in the sequence so that the read side stays aligned.
			return columnlineTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistColumnLine(int Key)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddColumnLine(int Key, ColumnLine rData)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelColumnLine(int Key)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelColumnLine(T_Key_List raKey)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetColumnLineCount()
        {
            columnlineTool.ConnectToDB(database);

            return columnlineTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetColumnLine(int Key, ref ColumnLine rData)
        {
            columnlineTool.ConnectToDB(database);

            return columnlineTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetColumnLines(T_Key_List paKey,
                                          ref T_ColumnLine_List paData)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetColumnLineAllKeys(ref T_Key_List raKey)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetColumnLineAllDatas(ref T_ColumnLine_Map mapData)
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetColumnLineAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            columnlineTool.ConnectToDB(database);

            return columnlineTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetColumnLineStartPosition()
		{
			columnlineTool.ConnectToDB(database);

			return columnlineTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetColumnLineNextData(ref int rPos, ref int iKey, ref ColumnLine rData)
        {
            DB_CData oData = null;

            // This call relies on the column line start-position call to have bound the tool.
            columnlineTool.GetNextData(ref rPos, ref oData);

            // A null record leaves the outputs untouched.
            if (oData != null)
            {
                // The column line tool returns only this data type.
                DataColumnLine aData = oData as DataColumnLine;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassWallLine

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadWallLine(BinaryReader myBinaryReader)
		{
			wallLineTool.ConnectToDB(database);

			// Wall lines are read in step with their write. The membership lookups below search
			// whatever this read loaded.
			return wallLineTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteWallLine(BinaryWriter myBinaryWriter)
		{
			wallLineTool.ConnectToDB(database);

			// This write must keep the same place in the sequence as the matching read.
			return wallLineTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistWallLine(int Key)
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddWallLine(int Key, WallLine rData)
		{
			wallLineTool.ConnectToDB(database);

			// The wall keys in a line are what the membership lookups below search, so a line
			// added here becomes visible to them straight away.
			return wallLineTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelWallLine(int Key)
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelWallLine(T_Key_List raKey)
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetWallLineCount()
        {
            wallLineTool.ConnectToDB(database);

            return wallLineTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetWallLine(int Key, ref WallLine rData)
        {
            wallLineTool.ConnectToDB(database);

            return wallLineTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetWallLines(T_Key_List paKey,
                                          ref T_WallLine_List paData)
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetWallLineAllKeys(ref T_Key_List raKey)
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetWallLineAllDatas(ref T_WallLine_Map mapData)
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetWallLineAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            wallLineTool.ConnectToDB(database);

            return wallLineTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetWallLineStartPosition()
		{
			wallLineTool.ConnectToDB(database);

			return wallLineTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetWallLineNextData(ref int rPos, ref int iKey, ref WallLine rData)
        {
            DB_CData oData = null;

            // This call depends on the wall line start-position call. Both lookups below make that
            // call first.
            wallLineTool.GetNextData(ref rPos, ref oData);

            // A null record leaves iKey and rData unchanged. The lookups rely on the position test
            // to end the loop instead.
            if (oData != null)
            {
                // The wall line tool returns only this data type.
                DataWallLine aData = oData as DataWallLine;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
        //////////////////////////////////////////////////////////////////////////
        // 业务功能
        /// <summary>
        /// 根据墙段构件编号获取所在墙身构件的墙段构件编号列表
        /// </summary>
        /// <param name="wallKey">墙段构件编号</param>
        /// <param name="wallKeyList">墙段构件编号列表</param>
        /// <returns>获取成功或者失败</returns>
        public bool GetWallKeysInWallLine(int wallKey, out T_Key_List wallKeyList)
        {
            // The out parameter is set first so that every return path leaves it assigned, as C#
            // requires. It stays null unless a match is found.
            wallKeyList = null;

            int iKey = 0;
            WallLine aWallLine = null;

            int iPos = GetWallLineStartPosition();
            // A position of zero or below means there is nothing left to visit, so an empty wall
            // line table ends the loop before any read. The start-position call has already bound
            // the tool to the current database, which the next-data calls need.
            while (iPos > 0)
            {
                // The next-data call moves iPos forward and overwrites aWallLine with the line at
                // the old position. The loop test then decides whether another line remains.
                GetWallLineNextData(ref iPos, ref iKey, ref aWallLine);

                // The first wall line whose key list holds the wall key wins. If a key appeared in
                // more than one line, the later lines would never be looked at.
                if (aWallLine.WallKeyList.Contains(wallKey))
                {
                    // A clone is handed out so the caller can change the returned list without
                    // touching the key list stored in the wall line.
                    wallKeyList = aWallLine.WallKeyList.Clone();
                    return true;
                }

            }

            // When the method reaches this point, wallKeyList is still null. Callers must check
            // the return value before using the list.
            return false;
        }
        /// <summary>
        /// 根据墙段构件编号获取墙身构件
        /// </summary>
        /// <param name="wallMembKey">墙段构件编号</param>
        /// <param name="wallLine">墙身构件</param>
        /// <returns>获取成功或者失败</returns>
        public bool GetWallLineFromMembKey(int wallMembKey, out WallLine wallLine)
        {
            int iKey = 0;

            wallLine = null;

            // As in the lookup above, the start position also binds the wall line tool to the
            // current database before any next-data call.
            int iPos = GetWallLineStartPosition();
            while (iPos > 0)
            {
                // The iterator writes straight into the out parameter, so wallLine always holds
                // the line just visited.
                GetWallLineNextData(ref iPos, ref iKey, ref wallLine);
                // The search stops at the first line that holds the member key, in iteration
                // order.
                if (wallLine.WallKeyList.Contains(wallMembKey))
                {
                    return true;
                }
            }

            // On this path, wallLine is not reset. It holds the last line visited, or null if the
            // table was empty. Only the return value tells whether a match was found.
            return false;
        }
		#endregion

		#region ClassWallEle

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadWallEle(BinaryReader myBinaryReader)
		{
			walleleTool.ConnectToDB(database);

			// The wall element table is read from the shared stream in step with its write.
			return walleleTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteWallEle(BinaryWriter myBinaryWriter)
		{
			walleleTool.ConnectToDB(database);

			// The write order must match the read order.
			return walleleTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistWallEle(int Key)
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddWallEle(int Key, WallEle rData)
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelWallEle(int Key)
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelWallEle(T_Key_List raKey)
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetWallEleCount()
        {
            walleleTool.ConnectToDB(database);

            return walleleTool.GetCount();
        }
       
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Key">识别码</param>
        /// <param name="rData">数据</param>
        /// <returns>获取数据成功或者失败</returns>
        public bool GetWallEle(int Key, ref WallEle rData)
        {
            walleleTool.ConnectToDB(database);

            return walleleTool.Get(Key,ref rData);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paKey">识别码列表</param>
        /// <param name="paData">数据列表</param>
        /// <returns>获取数据的个数</returns>
        public int GetWallEles(T_Key_List paKey,
                                          ref T_WallEle_List paData)
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.GetList(paKey,ref paData);
		}
		/// <summary>
		/// 获取所有关键值
		/// </summary>
		/// <param name="raKey">[输出]关键值</param>
		/// <returns>获取关键值的个数</returns>
		public int GetWallEleAllKeys(ref T_Key_List raKey)
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.GetKeyList(ref raKey);
		}
		/// <summary>
		/// 获取所有数据
		/// </summary>
        /// <param name="mapData">[输出]获取所有数据</param>
		/// <returns>获取数据的数量</returns>
		public int GetWallAllDatas(ref T_WallEle_Map mapData)
		{
			walleleTool.ConnectToDB(database);

			// Despite its name, this method fills the wall element map through the wall element
			// tool.
			return walleleTool.GetAllDatas(ref mapData);
		}
        
		/// <summary>
		/// 获取属性列表
		/// </summary>
		/// <param Name="Key">识别码</param>
		/// <param Name="rpList">[输出]属性列表</param>
		/// <returns>获取属性列表成功或者失败</returns>
        public bool GetWallEleAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            walleleTool.ConnectToDB(database);

            return walleleTool.GetAttrList(Key, ref rpList);
        }
		/// <summary>
		/// 获取起始位置
		/// </summary>
		/// <returns>获取起始位置成功或者失败</returns>
		public int GetWallEleStartPosition()
		{
			walleleTool.ConnectToDB(database);

			return walleleTool.GetStartData();
		}
		/// <summary>
		/// 迭代成员
		/// </summary>
		/// <param name="rPos">位置</param>
		/// <param name="iKey">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>获取下一个数据</returns>
        public void GetWallEleNextData(ref int rPos, ref int iKey, ref WallEle rData)
        {
            DB_CData oData = null;

            // This call relies on the wall element start-position call to have bound the tool.
            walleleTool.GetNextData(ref rPos, ref oData);

            // A null record leaves the outputs unchanged.
            if (oData != null)
            {
                // The wall element tool returns only this data type.
                DataWallEle aData = oData as DataWallEle;

                iKey = aData.m_key;
                rData = aData.m_data;
            }
        }
		#endregion

		#region ClassWall

		/// <summary>
		/// 从文件中读入数据
		/// </summary>
		/// <param name="myBinaryReader">二进制读入类</param>
		/// <returns>读取文件成功或者失败</returns>
		internal bool ReadWall(BinaryReader myBinaryReader)
		{
			wallTool.ConnectToDB(database);

			// The wall table reads its part of the shared stream in step with its write.
			return wallTool.Read(myBinaryReader);
		}
		/// <summary>
		/// 从文件中写出数据
		/// </summary>
		/// <param name="myBinaryWriter">二进制写出类</param>
		/// <returns>写出文件成功或者失败</returns>
		internal bool WriteWall(BinaryWriter myBinaryWriter)
		{
			wallTool.ConnectToDB(database);

			// This write must keep the same place in the sequence as the matching read.
			return wallTool.Write(myBinaryWriter);
		}
		/// <summary>
		/// 检查存在性
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>存在或者不存在</returns>
		public bool ExistWall(int Key)
		{
			wallTool.ConnectToDB(database);

			return wallTool.Exist(Key);
		}
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <param name="rData">数据</param>
		/// <returns>增加成功或者失败</returns>
		public bool AddWall(int Key, Wall rData)
		{
			wallTool.ConnectToDB(database);

			return wallTool.Add(Key,rData);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="Key">识别码</param>
		/// <returns>删除成功或者失败</returns>
		public bool DelWall(int Key)
		{
			wallTool.ConnectToDB(database);

			return wallTool.Del(Key);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="raKey">识别码列表</param>
		/// <returns>删除成功或者失败</returns>
        public bool DelWall(T_Key_List raKey)
		{
			wallTool.ConnectToDB(database);

			return wallTool.Del(raKey);
		}
        
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns>获取数量</returns>
        public int GetWallCount()
        {
            wallTool.ConnectToDB(database);

            // This count covers only the wall table, not the wall element table or the wall line
            // table.
            return wallTool.GetCount();
        }
       
        #endregion
	}
}
