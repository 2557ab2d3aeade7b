using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass {
    /// <summary>
    /// DBMS Manager Class
    /// </summary>
    public partial class DBManager {
        
        #region WallRebar Function

        /// <summary>
        /// 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistWallRebar(int Key)
        {
            // Each wrapper reattaches its tool to the current database before use, so the call
            // always acts on the active database.
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.Exist(Key);
        }
        /// <summary>
        /// 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddWallRebar(int Key, DBMS.AppDB.DataClass.Rebar.WallRebar rData)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.Add(Key, rData);
        }
        /// <summary>
        /// 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelWallRebar(int Key)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.Del(Key);
        }
        /// <summary>
        /// 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelWallRebar(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.Del(raKey);
        }
        /// <summary>
        /// 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>철근배근정보의 갯수</returns>
        public int GetWallRebarCount()
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.GetCount();
        }
        /// <summary>
        /// 하나의 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetWallRebar(int Key, ref DBMS.AppDB.DataClass.Rebar.WallRebar rData)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.Get(Key, ref rData);
        }
        /// <summary>
        /// 다수의 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetWallRebars(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_WallRebar_List paData)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 철근배근정보들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetWallRebarAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 철근배근정보들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetWallRebarAllDatas(ref DBMS.AppDB.DataClass.Types.T_WallRebar_Map mapData)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetWallRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.GetAttrList(Key, ref rpList);
        }

        /// <summary>
        /// 철근배근정보 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetWallRebarStartPosition()
        {
            wallrebarTool.ConnectToDB(database);
            return wallrebarTool.GetStartData();
        }
        /// <summary>
        /// 철근배근정보 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetWallRebarNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Rebar.WallRebar rData)
        {
            // Starts as null so that a position past the end leaves iKey and rData untouched.
            // Callers must detect the end through rPos or through unchanged outputs, because no
            // flag is returned.
            DBMS.DB_CData dbData = null;
            // Unlike the other wrappers, this one does not call ConnectToDB. It relies on the tool
            // having been attached by an earlier call, normally the one that got the start
            // position.
            wallrebarTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                // The as-cast yields null if the stored item is of another type, and the next line
                // would then fail. The store for this tool must hold only this data type.
                DBMS.AppDB.DataClass.Rebar.DataWallRebar dataWallRebar = dbData as DBMS.AppDB.DataClass.Rebar.DataWallRebar;
                iKey = dataWallRebar.m_key;
                rData = dataWallRebar.m_data;
            }
        }

        #endregion


        #region IsoFooting Rebar Function

        /// <summary>
        /// 철근배근정보를 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadIsoFootingRebar(System.IO.BinaryReader myBinaryReader)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Read(myBinaryReader);
        }

        /// <summary>
        /// 철근배근정보를 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteIsoFootingRebar(System.IO.BinaryWriter myBinaryWriter)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistIsoFootingRebar(int Key)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Exist(Key);
        }
        /// <summary>
        /// 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddIsoFootingRebar(int Key, DBMS.AppDB.DataClass.Rebar.IsoFootingRebar rData)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Add(Key, rData);
        }
        /// <summary>
        /// 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelIsoFootingRebar(int Key)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Del(Key);
        }
        /// <summary>
        /// 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelIsoFootingRebar(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Del(raKey);
        }
        /// <summary>
        /// 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>철근배근정보의 갯수</returns>
        public int GetIsoFootingRebarCount()
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.GetCount();
        }
        /// <summary>
        /// 하나의 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetIsoFootingRebar(int Key, ref DBMS.AppDB.DataClass.Rebar.IsoFootingRebar rData)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.Get(Key, ref rData);
        }
        /// <summary>
        /// 다수의 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetIsoFootingRebars(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_IsoFootingRebar_List paData)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 철근배근정보들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetIsoFootingRebarAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 철근배근정보들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetIsoFootingRebarAllDatas(ref DBMS.AppDB.DataClass.Types.T_IsoFootingRebar_Map mapData)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetIsoFootingRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.GetAttrList(Key, ref rpList);
        }
        /// <summary>
        /// 철근배근정보 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetIsoFootingRebarStartPosition()
        {
            isofootingrebarTool.ConnectToDB(database);
            return isofootingrebarTool.GetStartData();
        }
        /// <summary>
        /// 철근배근정보 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetIsoFootingRebarNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Rebar.IsoFootingRebar rData)
        {
            // This does not reattach to the database. Call the start-position method first so the
            // tool is bound.
            DBMS.DB_CData dbData = null;
            isofootingrebarTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                // The stored item must be of this data type; otherwise the as-cast gives null and
                // reading its key fails.
                DBMS.AppDB.DataClass.Rebar.DataIsoFootingRebar dataIsoFootingRebar = dbData as DBMS.AppDB.DataClass.Rebar.DataIsoFootingRebar;
                iKey = dataIsoFootingRebar.m_key;
                rData = dataIsoFootingRebar.m_data;
            }
        }

        #endregion

        #region SteelMembDrawSetting Function

        /// <summary>
        /// 섬강그림그리기설정을 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadSteelMembDrawSetting(System.IO.BinaryReader myBinaryReader)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Read(myBinaryReader);
        }

        /// <summary>
        /// 섬강그림그리기설정을 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteSteelMembDrawSetting(System.IO.BinaryWriter myBinaryWriter)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 섬강그림그리기설정 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistSteelMembDrawSetting(int Key)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Exist(Key);
        }
        /// <summary>
        /// 섬강그림그리기설정 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddSteelMembDrawSetting(int Key, DBMS.AppDB.DataClass.Model.SteelMembDrawSetting rData)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Add(Key, rData);
        }
        /// <summary>
        /// 섬강그림그리기설정 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelSteelMembDrawSetting(int Key)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Del(Key);
        }
        /// <summary>
        /// 섬강그림그리기설정 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelSteelMembDrawSetting(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Del(raKey);
        }
        /// <summary>
        /// 섬강그림그리기설정의 갯수를 반환
        /// </summary>
        /// <returns>섬강그림그리기설정의 갯수</returns>
        public int GetSteelMembDrawSettingCount()
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.GetCount();
        }
        /// <summary>
        /// 하나의 섬강그림그리기설정를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSteelMembDrawSetting(int Key, ref DBMS.AppDB.DataClass.Model.SteelMembDrawSetting rData)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.Get(Key, ref rData);
        }
        /// <summary>
        /// 다수의 섬강그림그리기설정를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetSteelMembDrawSettings(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_SteelMembDrawSetting_List paData)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 섬강그림그리기설정들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSteelMembDrawSettingAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 섬강그림그리기설정들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSteelMembDrawSettingAllDatas(ref DBMS.AppDB.DataClass.Types.T_SteelMembDrawSetting_Map mapData)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetSteelMembDrawSettingAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.GetAttrList(Key, ref rpList);
        }
        /// <summary>
        /// 섬강그림그리기설정 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetSteelMembDrawSettingStartPosition()
        {
            stlMembDrwSetTool.ConnectToDB(database);
            return stlMembDrwSetTool.GetStartData();
        }
        /// <summary>
        /// 섬강그림그리기설정 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetSteelMembDrawSettingNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Model.SteelMembDrawSetting rData)
        {
            DBMS.DB_CData dbData = null;
            // This does not reattach to the database, so it depends on an earlier connected call.
            stlMembDrwSetTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                // Items in this store must be of this settings data type for the cast to succeed.
                DBMS.AppDB.DataClass.Model.DataSteelMembDrawSetting dataIsoFootingRebar = dbData as DBMS.AppDB.DataClass.Model.DataSteelMembDrawSetting;
                iKey = dataIsoFootingRebar.m_key;
                rData = dataIsoFootingRebar.m_data;
            }
        }

        #endregion

        #region SFBeamRebar Function


        /// <summary>
        /// 섬강보 철근배근정보를 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadSFBeamRebar(System.IO.BinaryReader myBinaryReader)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Read(myBinaryReader);
        }

        /// <summary>
        /// 섬강보 철근배근정보를 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteSFBeamRebar(System.IO.BinaryWriter myBinaryWriter)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 섬강보 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistSFBeamRebar(int Key)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Exist(Key);
        }
        /// <summary>
        /// 섬강보 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddSFBeamRebar(int Key, DBMS.AppDB.DataClass.Rebar.BeamRebar rData)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Add(Key, rData);
        }
        /// <summary>
        /// 섬강보 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelSFBeamRebar(int Key)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Del(Key);
        }
        /// <summary>
        /// 섬강보 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelSFBeamRebar(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Del(raKey);
        }

        /// <summary>
        /// 섬강보 철근배근모두 삭제
        /// </summary>
        /// <returns></returns>
        public bool DelSFBeamRebarAll()
        {
            sfbeamrebarTool.ConnectToDB(database);

            // The key list is filled from the tool and passed straight to the list delete. An
            // empty store therefore passes an empty list, and the result is whatever Del returns
            // for it.
            DBMS.AppDB.DataClass.Types.T_Key_List allKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            // The count returned by GetKeyList is ignored; only the filled list is used.
            sfbeamrebarTool.GetKeyList(ref allKeys);
            return sfbeamrebarTool.Del(allKeys);
        }

        /// <summary>
        /// 섬강보 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>섬강보 철근배근정보의 갯수</returns>
        public int GetSFBeamRebarCount()
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.GetCount();
        }
        /// <summary>
        /// 하나의 섬강보 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFBeamRebar(int Key, ref DBMS.AppDB.DataClass.Rebar.BeamRebar rData)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.Get(Key, ref rData);
        }

        /// <summary>
        /// 원본 부재로부터 배근정보 가져오는 method
        /// </summary>
        /// <param name="originMembKey">Unique ID of set</param>
        /// <param name="referenceMembRebar">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFBeamRebarByOrigin(int originMembKey, ref DBMS.AppDB.DataClass.Rebar.BeamRebar referenceMembRebar)
        {
            DBMS.AppDB.DataClass.Model.BemSpan bemSpan = null;
            // The origin member must exist as a beam span. Otherwise the method returns false and
            // referenceMembRebar is left as passed in.
            if (!GetBemSpan(originMembKey, ref bemSpan)) return false;

            // The layout is stored under the span's ReferenceMembKey, not under the origin key.
            // Members that share a reference therefore read the same layout.
            return GetSFBeamRebar(bemSpan.ReferenceMembKey, ref referenceMembRebar);
        }

        /// <summary>
        /// 다수의 섬강보 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetSFBeamRebars(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_BeamRebar_List paData)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 섬강보 철근배근정보들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFBeamRebarAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 섬강보 철근배근정보들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFBeamRebarAllDatas(ref DBMS.AppDB.DataClass.Types.T_BeamRebar_Map mapData)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetSFBeamRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.GetAttrList(Key, ref rpList);
        }
        /// <summary>
        /// 섬강보 철근배근정보 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetSFBeamRebarStartPosition()
        {
            sfbeamrebarTool.ConnectToDB(database);
            return sfbeamrebarTool.GetStartData();
        }
        /// <summary>
        /// 섬강보 철근배근정보 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetSFBeamRebarNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Rebar.BeamRebar rData)
        {
            DBMS.DB_CData dbData = null;
            // This does not reattach to the database, so it relies on an earlier connected call.
            sfbeamrebarTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                // The store must hold only this beam data type for the cast to succeed.
                DBMS.AppDB.DataClass.Rebar.DataBeamRebar dataBeamRebar = dbData as DBMS.AppDB.DataClass.Rebar.DataBeamRebar;
                iKey = dataBeamRebar.m_key;
                rData = dataBeamRebar.m_data;
            }
        }

        #endregion

        #region SFColumnRebar Function

        /// <summary>
        /// 섬강기둥 철근배근정보를 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadSFColumnRebar(System.IO.BinaryReader myBinaryReader)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Read(myBinaryReader);
        }

        /// <summary>
        /// 섬강기둥 철근배근정보를 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteSFColumnRebar(System.IO.BinaryWriter myBinaryWriter)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 섬강기둥 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistSFColumnRebar(int Key)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Exist(Key);
        }
        /// <summary>
        /// 섬강기둥 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddSFColumnRebar(int Key, DBMS.AppDB.DataClass.Rebar.ColumnRebar rData)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Add(Key, rData);
        }
        /// <summary>
        /// 섬강기둥 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelSFColumnRebar(int Key)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Del(Key);
        }
        /// <summary>
        /// 섬강기둥 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelSFColumnRebar(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Del(raKey);
        }

        /// <summary>
        /// 섬강기둥 철근배근모두 삭제
        /// </summary>
        /// <returns></returns>
        public bool DelSFColumnRebarAll()
        {
            sfcolumnrebarTool.ConnectToDB(database);

            // The same delete-all pattern: collect every key, then delete them as one list.
            DBMS.AppDB.DataClass.Types.T_Key_List allKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            sfcolumnrebarTool.GetKeyList(ref allKeys);
            return sfcolumnrebarTool.Del(allKeys);
        }

        /// <summary>
        /// 섬강기둥 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>섬강기둥 철근배근정보의 갯수</returns>
        public int GetSFColumnRebarCount()
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.GetCount();
        }
        /// <summary>
        /// 하나의 섬강기둥 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFColumnRebar(int Key, ref DBMS.AppDB.DataClass.Rebar.ColumnRebar rData)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.Get(Key, ref rData);
        }

        /// <summary>
        /// 원본 부재로부터 배근정보 가져오는 method
        /// </summary>
        /// <param name="originMembKey">Unique ID of set</param>
        /// <param name="referenceMembRebar">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFColumnRebarByOrigin(int originMembKey, ref DBMS.AppDB.DataClass.Rebar.ColumnRebar referenceMembRebar)
        {
            DBMS.AppDB.DataClass.Model.Column column = null;
            // The origin must exist as a column. If not, the method returns false without touching
            // the output.
            if (!GetColumn(originMembKey, ref column)) return false;

            // The lookup goes through the column's ReferenceMembKey, so several columns can
            // resolve to one layout.
            return GetSFColumnRebar(column.ReferenceMembKey, ref referenceMembRebar);
        }

        /// <summary>
        /// 다수의 섬강기둥 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetSFColumnRebars(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_ColumnRebar_List paData)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 섬강기둥 철근배근정보들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFColumnRebarAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 섬강기둥 철근배근정보들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFColumnRebarAllDatas(ref DBMS.AppDB.DataClass.Types.T_ColumnRebar_Map mapData)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetSFColumnRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.GetAttrList(Key, ref rpList);
        }
        /// <summary>
        /// 섬강기둥 철근배근정보 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetSFColumnRebarStartPosition()
        {
            sfcolumnrebarTool.ConnectToDB(database);
            return sfcolumnrebarTool.GetStartData();
        }
        /// <summary>
        /// 섬강기둥 철근배근정보 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetSFColumnRebarNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Rebar.ColumnRebar rData)
        {
            DBMS.DB_CData dbData = null;
            // This does not reattach to the database, so it relies on an earlier connected call.
            sfcolumnrebarTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                DBMS.AppDB.DataClass.Rebar.DataColumnRebar dataColumnRebar = dbData as DBMS.AppDB.DataClass.Rebar.DataColumnRebar;
                iKey = dataColumnRebar.m_key;
                rData = dataColumnRebar.m_data;
            }
        }

        #endregion

        #region SFBraceRebar Function

        /// <summary>
        /// 섬강브레이스 철근배근정보를 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadSFBraceRebar(System.IO.BinaryReader myBinaryReader)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Read(myBinaryReader);
        }

        /// <summary>
        /// 섬강브레이스 철근배근정보를 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteSFBraceRebar(System.IO.BinaryWriter myBinaryWriter)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 섬강브레이스 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistSFBraceRebar(int Key)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Exist(Key);
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddSFBraceRebar(int Key, DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Add(Key, rData);
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelSFBraceRebar(int Key)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Del(Key);
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelSFBraceRebar(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Del(raKey);
        }

        /// <summary>
        /// 섬강브레이스 철근배근모두 삭제
        /// </summary>
        /// <returns></returns>
        public bool DelSFBraceRebarAll()
        {
            sfbracerebarTool.ConnectToDB(database);

            // Collect every key, then delete them as one list; an empty store passes an empty
            // list.
            DBMS.AppDB.DataClass.Types.T_Key_List allKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            sfbracerebarTool.GetKeyList(ref allKeys);
            return sfbracerebarTool.Del(allKeys);
        }

        /// <summary>
        /// 섬강브레이스 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>섬강브레이스 철근배근정보의 갯수</returns>
        public int GetSFBraceRebarCount()
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.GetCount();
        }
        /// <summary>
        /// 하나의 섬강브레이스 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFBraceRebar(int Key, ref DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.Get(Key, ref rData);
        }

        /// <summary>
        /// 원본 부재로부터 배근정보 가져오는 method
        /// </summary>
        /// <param name="originMembKey">Unique ID of set</param>
        /// <param name="referenceMembRebar">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFBraceRebarByOrigin(int originMembKey, ref DBMS.AppDB.DataClass.Rebar.BraceRebar referenceMembRebar)
        {
            DBMS.AppDB.DataClass.Model.Brace brace = null;
            // The origin must exist as a brace. If not, the method returns false and the output is
            // unchanged.
            if (!GetBrace(originMembKey, ref brace)) return false;

            // The layout is read through the brace's ReferenceMembKey.
            return GetSFBraceRebar(brace.ReferenceMembKey, ref referenceMembRebar);
        }

        /// <summary>
        /// 다수의 섬강브레이스 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetSFBraceRebars(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_BraceRebar_List paData)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFBraceRebarAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFBraceRebarAllDatas(ref DBMS.AppDB.DataClass.Types.T_BraceRebar_Map mapData)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetSFBraceRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.GetAttrList(Key, ref rpList);
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetSFBraceRebarStartPosition()
        {
            sfbracerebarTool.ConnectToDB(database);
            return sfbracerebarTool.GetStartData();
        }
        /// <summary>
        /// 섬강브레이스 철근배근정보 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetSFBraceRebarNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            DBMS.DB_CData dbData = null;
            // This does not reattach to the database, so it relies on an earlier connected call.
            sfbracerebarTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                DBMS.AppDB.DataClass.Rebar.DataBraceRebar dataBraceRebar = dbData as DBMS.AppDB.DataClass.Rebar.DataBraceRebar;
                iKey = dataBraceRebar.m_key;
                rData = dataBraceRebar.m_data;
            }
        }

        #endregion

        #region SFWallRebar Function

        /// <summary>
        /// 섬강벽 철근배근정보를 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadSFWallRebar(System.IO.BinaryReader myBinaryReader)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Read(myBinaryReader);
        }

        /// <summary>
        /// 섬강벽 철근배근정보를 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteSFWallRebar(System.IO.BinaryWriter myBinaryWriter)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 섬강벽 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistSFWallRebar(int Key)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Exist(Key);
        }
        /// <summary>
        /// 섬강벽 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddSFWallRebar(int Key, DBMS.AppDB.DataClass.Rebar.WallRebar rData)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Add(Key, rData);
        }
        /// <summary>
        /// 섬강벽 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelSFWallRebar(int Key)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Del(Key);
        }
        /// <summary>
        /// 섬강벽 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelSFWallRebar(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Del(raKey);
        }

        /// <summary>
        /// 섬강벽 철근배근모두 삭제
        /// </summary>
        /// <returns></returns>
        public bool DelSFWallRebarAll()
        {
            sfwallrebarTool.ConnectToDB(database);

            // Collect every key, then delete them as one list.
            DBMS.AppDB.DataClass.Types.T_Key_List allKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            sfwallrebarTool.GetKeyList(ref allKeys);
            return sfwallrebarTool.Del(allKeys);
        }

        /// <summary>
        /// 섬강벽 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>섬강벽 철근배근정보의 갯수</returns>
        public int GetSFWallRebarCount()
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.GetCount();
        }
        /// <summary>
        /// 하나의 섬강벽 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rData">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFWallRebar(int Key, ref DBMS.AppDB.DataClass.Rebar.WallRebar rData)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.Get(Key, ref rData);
        }

        /// <summary>
        /// 원본 부재로부터 배근정보 가져오는 method
        /// </summary>
        /// <param name="originMembKey">Unique ID of set</param>
        /// <param name="referenceMembRebar">Return Data Object</param>
        /// <returns>Result</returns>
        public bool GetSFWallRebarByOrigin(int originMembKey, ref DBMS.AppDB.DataClass.Rebar.WallRebar referenceMembRebar)
        {
            DBMS.AppDB.DataClass.Model.Wall wall = null;
            // The origin must exist as a wall. If not, the method returns false and the output is
            // unchanged.
            if (!GetWall(originMembKey, ref wall)) return false;

            // The layout is read through the wall's ReferenceMembKey.
            return GetSFWallRebar(wall.ReferenceMembKey, ref referenceMembRebar);
        }

        /// <summary>
        /// 다수의 섬강벽 철근배근정보를 가져오는 method
        /// </summary>
        /// <param name="paKey">Unique ID of set</param>
        /// <param name="paData">Return Data Object</param>
        /// <returns>Result</returns>
        public int GetSFWallRebars(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_WallRebar_List paData)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.GetList(paKey, ref paData);
        }
        /// <summary>
        /// 섬강벽 철근배근정보들의 Key List 구하기
        /// </summary>
        /// <param name="raKey">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFWallRebarAllKeys(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.GetKeyList(ref raKey);
        }
        /// <summary>
        /// 섬강벽 철근배근정보들 Map 구하기
        /// </summary>
        /// <param name="mapData">Key Value</param>
        /// <returns>Data Count</returns>
        public int GetSFWallRebarAllDatas(ref DBMS.AppDB.DataClass.Types.T_WallRebar_Map mapData)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.GetAllDatas(ref mapData);
        }
        /// <summary>
        /// 속성에 맞는 Key List 구하기
        /// </summary>
        /// <param name="Key">Unique ID of set</param>
        /// <param name="rpList">Attribute List</param>
        /// <returns>Result</returns>
        public bool GetSFWallRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.GetAttrList(Key, ref rpList);
        }
        /// <summary>
        /// 섬강벽 철근배근정보 데이터를 검색하기 위한 포인터 처음으로 이동
        /// </summary>
        /// <returns>Data 갯수</returns>
        public int GetSFWallRebarStartPosition()
        {
            sfwallrebarTool.ConnectToDB(database);
            return sfwallrebarTool.GetStartData();
        }
        /// <summary>
        /// 섬강벽 철근배근정보 데이터 순차검색
        /// </summary>
        /// <param name="rPos">포인터 위치</param>
        /// <param name="iKey">아이템 Key</param>
        /// <param name="rData">아이템 Data</param>
        public void GetSFWallRebarNextData(ref int rPos, ref int iKey, ref DBMS.AppDB.DataClass.Rebar.WallRebar rData)
        {
            DBMS.DB_CData dbData = null;
            // This does not reattach to the database, so it relies on an earlier connected call.
            sfwallrebarTool.GetNextData(ref rPos, ref dbData);

            if (dbData != null)
            {
                // This uses the same wall data type as the plain wall store, so both stores must
                // hold only that type.
                DBMS.AppDB.DataClass.Rebar.DataWallRebar dataWallRebar = dbData as DBMS.AppDB.DataClass.Rebar.DataWallRebar;
                iKey = dataWallRebar.m_key;
                rData = dataWallRebar.m_data;
            }
        }

        #endregion

        /// <summary>
        /// Returns the column's axis length adjusted by the depths of the beams meeting it at its
        /// bottom node on its own floor and at its top node on the floor above. For each side it
        /// keeps the beam face nearest the column's mid-height, so the deepest or highest beam sets
        /// the bound. The result is in the same units as the beam elevations and projected widths.
        /// </summary>
        public double GetColumnEffHeight(int columnKey)
        {
            DBMS.AppDB.DataClass.Model.Column column = null;
            // The column must exist. The result of GetColumn is not checked, and every later step
            // reads the column's nodes and coordinates.
            GetColumn(columnKey, ref column);

            // The axis length is the absolute height difference of the two end nodes, scaled by
            // 1000. For example, nodes at Z = 3.0 and Z = 6.5 give elv_Ax = 3500. Because of
            // Math.Abs, the node order does not matter.
            double elv_Ax = Math.Abs(column.NodeLZ - column.NodeRZ) * 1000;

            // The lower floor is derived from the column key itself, so the key must encode a
            // floor that GetFloor can resolve.
            int lowerFloorUniqueID = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(columnKey);
            DBMS.AppDB.DataClass.Model.Floor lowerFloor = null;
            GetFloor(lowerFloorUniqueID, ref lowerFloor);
            DBMS.AppDB.DataClass.Types.T_Key_List bottomBemEles;
            // If the bottom node has no entry in the lower floor's node-to-beam map, the method
            // returns the raw axis length at once. In that case the top beams are never looked at,
            // even if some exist.
            if (!lowerFloor.NodeBemEles.TryGetValue(column.NodeID, out bottomBemEles))
                return elv_Ax; // 구조재가 없음

            // The floor above is normally the next ID. From -1 the step is two, so -1 maps to 1
            // and ID 0 is skipped; for example, 3 maps to 4. A change to the floor numbering must
            // keep this rule in step.
            int upperFloorUniqueID = lowerFloorUniqueID != -1 ? lowerFloorUniqueID + 1 : lowerFloorUniqueID + 2;
            DBMS.AppDB.DataClass.Types.T_Key_List topBemEles;
            // With no floor above, or no beams at the top node, the top list is empty. elv_Top
            // then stays 0 and adds nothing to the result.
            if (ExistFloor(upperFloorUniqueID))
            {
                DBMS.AppDB.DataClass.Model.Floor upperFloor = null;
                GetFloor(upperFloorUniqueID, ref upperFloor);
                if (!upperFloor.NodeBemEles.TryGetValue(column.TopNodeID, out topBemEles))
                    topBemEles = new DBMS.AppDB.DataClass.Types.T_Key_List();// 구조재가 없음
            }
            else
                topBemEles = new DBMS.AppDB.DataClass.Types.T_Key_List();// 구조재가 없음
            
            DBMS.AppDB.DataClass.Model.BemEle bemEle = null;
            DBMS.AppDB.DataClass.Section.BarSection section = null;
            // The projected widths are measured against the vertical unit vector (0, 1), so each
            // value is the section's vertical extent at the beam's Angle. Half of it is the
            // distance from the beam axis to its top or bottom face.
            NORBEVIA.MathLib.Vector2D unitVerticalVector = new NORBEVIA.MathLib.Vector2D(0, 1);
            
            // The sentinel -1E7 lets the first beam always replace it, so the loop keeps a
            // maximum. With no beams the value is 0, so an empty entry leaves the axis length
            // unchanged.
            double elv_Botm = (bottomBemEles.Count > 0 ) ? -1E7 : 0.0;
            foreach(int key in bottomBemEles)
            {
                double elv_Botm_temp = 0.0;
                GetBemEle(key, ref bemEle);
                // The bemEle and section objects are reused across iterations through ref. Each
                // pass overwrites them before reading, so no value carries over from the previous
                // beam.
                GetBarSection(bemEle.SecID, ref section);
                // Upward half depth: this is the top face of each bottom beam relative to its
                // axis. For example, a section 600 deep at Angle 0 gives 300.
                elv_Botm_temp = 0.5 * section.GetProjectedWidth_RC(bemEle.Angle, unitVerticalVector);
                // The beam end touching the column is picked by comparing the column's bottom node
                // with the beam's left node. Any other match falls to the right-end elevation.
                if (column.NodeID == bemEle.NodeIDL) elv_Botm_temp += bemEle.ElvL;
                else elv_Botm_temp += bemEle.ElvR;

                // Keep the highest top face among the bottom beams. With beams 600 and 800 deep at
                // elevation 0, elv_Botm becomes 400.
                if (elv_Botm_temp > elv_Botm) elv_Botm = elv_Botm_temp;
            }

            // This is the mirror sentinel. 1E7 makes the loop keep a minimum, and an empty list
            // gives 0.
            double elv_Top = (topBemEles.Count > 0 ) ? 1E7 : 0.0;
            foreach(int key in topBemEles)
            {
                double elv_Top_temp = 0.0;
                GetBemEle(key, ref bemEle);
                GetBarSection(bemEle.SecID, ref section);
                // Downward half depth: this is the bottom face of each top beam. For example, an
                // 800-deep section gives -400 before the elevation is added.
                elv_Top_temp = -0.5 * section.GetProjectedWidth_RC(bemEle.Angle, unitVerticalVector);
                // The end is chosen by comparing against column.TopNodeID, the top node. Any beam
                // end that does not match reads ElvR.
                if (column.TopNodeID == bemEle.NodeIDL) elv_Top_temp += bemEle.ElvL;
                else elv_Top_temp += bemEle.ElvR;

                // Keep the lowest bottom face among the top beams.
                if (elv_Top_temp < elv_Top) elv_Top = elv_Top_temp;
            }

            // Worked example: elv_Ax = 3500, highest bottom-beam top face = 400, lowest top-beam
            // bottom face = -400. The result is 3500 - 400 + (-400) = 2700.
            return elv_Ax - elv_Botm + elv_Top;
        }

        /// <summary>
        /// Same inputs and floor lookup as GetColumnEffHeight, but the extremes are reversed. At
        /// the bottom it takes the lowest beam bottom face, and at the top the highest beam top
        /// face. It therefore measures across the full depth of the beams, not between their inner
        /// faces.
        /// </summary>
        public double GetColumnNetHeight(int columnKey)
        {
            DBMS.AppDB.DataClass.Model.Column column = null;
            // As in GetColumnEffHeight, the column must exist; the result of GetColumn is not
            // checked.
            GetColumn(columnKey, ref column);

            double elv_Ax = Math.Abs(column.NodeLZ - column.NodeRZ) * 1000;

            int lowerFloorUniqueID = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(columnKey);
            DBMS.AppDB.DataClass.Model.Floor lowerFloor = null;
            GetFloor(lowerFloorUniqueID, ref lowerFloor);
            DBMS.AppDB.DataClass.Types.T_Key_List bottomBemEles;
            // The early return also applies here. With no map entry for the bottom node, the top
            // beams are ignored and the axis length is returned.
            if (!lowerFloor.NodeBemEles.TryGetValue(column.NodeID, out bottomBemEles))
                return elv_Ax; // 밑에 구조재가 없음

            // The same floor step applies: -1 goes to 1, and any other ID goes to the next one.
            int upperFloorUniqueID = lowerFloorUniqueID != -1 ? lowerFloorUniqueID + 1 : lowerFloorUniqueID + 2;
            DBMS.AppDB.DataClass.Types.T_Key_List topBemEles;
            if (ExistFloor(upperFloorUniqueID))
            {
                DBMS.AppDB.DataClass.Model.Floor upperFloor = null;
                GetFloor(upperFloorUniqueID, ref upperFloor);
                if (!upperFloor.NodeBemEles.TryGetValue(column.TopNodeID, out topBemEles))
                    topBemEles = new DBMS.AppDB.DataClass.Types.T_Key_List(); // 구조재가 없음
            }
            else
                topBemEles = new DBMS.AppDB.DataClass.Types.T_Key_List(); // 구조재가 없음

            DBMS.AppDB.DataClass.Model.BemEle bemEle = null;
            DBMS.AppDB.DataClass.Section.BarSection section = null;
            NORBEVIA.MathLib.Vector2D unitVerticalVector = new NORBEVIA.MathLib.Vector2D(0, 1);

            // Starting at 1E7 makes the loop keep a minimum, and an empty list gives 0.
            double elv_Botm = (bottomBemEles.Count > 0 ) ? 1E7 : 0.0; // MAX
            foreach (int key in bottomBemEles)
            {
                double elv_Botm_temp = 0.0;
                GetBemEle(key, ref bemEle);
                GetBarSection(bemEle.SecID, ref section);
                // Downward half depth gives the bottom face of each bottom beam.
                elv_Botm_temp = -0.5 * section.GetProjectedWidth_RC(bemEle.Angle, unitVerticalVector);
                if (column.NodeID == bemEle.NodeIDL) elv_Botm_temp += bemEle.ElvL;
                else elv_Botm_temp += bemEle.ElvR;

                // With beams 600 and 800 deep at elevation 0, elv_Botm ends at -400.
                if (elv_Botm_temp < elv_Botm) elv_Botm = elv_Botm_temp;
            }

            // Starting at -1E7 makes the loop keep a maximum, and an empty list gives 0.
            double elv_Top = (topBemEles.Count > 0 ) ? -1E7 : 0.0; // MIN
            foreach (int key in topBemEles)
            {
                double elv_Top_temp = 0.0;
                GetBemEle(key, ref bemEle);
                GetBarSection(bemEle.SecID, ref section);
                // Upward half depth gives the top face of each top beam.
                elv_Top_temp = 0.5 * section.GetProjectedWidth_RC(bemEle.Angle, unitVerticalVector);
                if (column.TopNodeID == bemEle.NodeIDL) elv_Top_temp += bemEle.ElvL;
                else elv_Top_temp += bemEle.ElvR;

                // Keep the highest top face among the top beams.
                if (elv_Top_temp > elv_Top) elv_Top = elv_Top_temp;
            }

            // Worked example: elv_Ax = 3500, lowest bottom-beam bottom face = -400, highest
            // top-beam top face = 400. The result is 3500 + (-400) - 400 = 2700. With the bottom
            // beams 600 and 800 deep, the effective height subtracts the 400 of the deeper beam's
            // top face, while this method adds the -400 of its bottom face.
            return elv_Ax + elv_Botm - elv_Top;
        }
        #region SFContRebar function
        /// <summary>
        /// 연속보 철근배근정보를 파일에서 읽기
        /// </summary>
        /// <param name="myBinaryReader">bin file reader</param>
        /// <returns>result</returns>
        internal bool ReadContRebarBeam(System.IO.BinaryReader myBinaryReader)
        {
            // Reading requires the tool to be attached first, which the helper guarantees.
            return ConnectToContRebarBeamDB().Read(myBinaryReader);
        }
        /// <summary>
        /// Every continuous-beam call goes through this helper. It attaches the tool to the current
        /// database before handing it back, so a caller never works on a tool bound to an earlier
        /// database.
        /// </summary>
        private DBMS.AppDB.DataClass.Rebar.ClassContRebarBeam ConnectToContRebarBeamDB()
        {
            DBMS.AppDB.DataClass.Rebar.ClassContRebarBeam rebarSFBeamDB = null;
            // Attaching happens on every call, as in every other section of this class. The tool
            // can therefore follow a database that was replaced after construction.
            contrebarbeamTool.ConnectToDB(database);
            rebarSFBeamDB = contrebarbeamTool;
            return rebarSFBeamDB;
        }
        /// <summary>
        /// 연속보 철근배근정보를 파일에 쓰기
        /// </summary>
        /// <param name="myBinaryWriter">bin file writer</param>
        /// <returns>result</returns>
        internal bool WriteContRebarBeam(System.IO.BinaryWriter myBinaryWriter)
        {
            return ConnectToContRebarBeamDB().Write(myBinaryWriter);
        }

        /// <summary>
        /// 연속보 철근배근정보 존재 여부
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool ExistContRebarBeam(int Key)
        {
            return ConnectToContRebarBeamDB().Exist(Key);
        }
        /// <summary>
        /// 연속보 철근배근정보 추가
        /// </summary>
        /// <param name="Key">Key</param>
        /// <param name="rData">데이터</param>
        /// <returns></returns>
        public bool AddContRebarBeam(int Key, DBMS.AppDB.DataClass.Rebar.ContRebarBeam rData)
        {
            return ConnectToContRebarBeamDB().Add(Key, rData);
        }
        /// <summary>
        /// 연속보 철근배근정보 삭제
        /// </summary>
        /// <param name="Key">Key</param>
        /// <returns></returns>
        public bool DelContRebarBeam(int Key)
        {
            return ConnectToContRebarBeamDB().Del(Key);
        }
        /// <summary>
        /// 연속보 철근배근정보 삭제
        /// </summary>
        /// <param name="raKey">Key List</param>
        /// <returns></returns>
        public bool DelContRebarBeam(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            return ConnectToContRebarBeamDB().Del(raKey);
        }
        /// <summary>
        /// 연속보 철근배근정보의 갯수를 반환
        /// </summary>
        /// <returns>연속보 철근배근정보의 갯수</returns>
        public int GetContRebarBeamCount()
        {
            return ConnectToContRebarBeamDB().GetCount();
        }
        #endregion
    }
}
