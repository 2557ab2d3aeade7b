/*
 * Defines the material record, its pool and a class-info factory for the DBMS layer. DataMaterial
 * pairs an integer key with a Material object and is the unit passed to every pool operation,
 * where it is cast back from DB_CData. DataPoolMaterial stores the objects in a T_Material_Map
 * keyed by that integer and mirrors each key in a DB_CDataList, creating both on the first Add.
 * ClassMaterialInfo creates pools and ClassMaterial instances and reports the pool size constant.
 */
using System;
using DBMS.AppDB.DataClass.Types;

namespace  DBMS.AppDB.DataClass.Model
{
	internal class DEF_MATERIAL 
	{
		/// <summary>
		/// Capacity passed to the key list built in DataPoolMaterial.Initialize and reported by
		/// ClassMaterialInfo.GetDataPoolSize.
		/// </summary>
		public const int D_HASH_SIZE_MATERIAL = 500;

		/// <summary>
		/// Private so the class serves only as a holder for the constant.
		/// </summary>
		private DEF_MATERIAL()
		{
		}
	}

	// T_DataTable 상속받은 Data Class ////////////////////////////////////////////
	internal class DataMaterial: CBaseData
	{
		public DataMaterial()
		{
		}
		public DataMaterial(int Key)
		{
			m_key = Key;
		}
		public DataMaterial(int Key, Material rData)
		{
			m_key = Key;
			m_data = rData;
		}
		public int m_key;
		public Material m_data;

		public override void Initialize()
		{
			m_key = 0;
			if (m_data != null)
				m_data.Initialize();
		}
		
		/// <summary>
		/// The new record refers to the same Material object as this one, so changes made through
		/// either are visible in both.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataMaterial(m_key, m_data);
		}
		
		/// <summary>
		/// Throws InvalidCastException when pDBData is not a DataMaterial; the Material reference
		/// is shared, not copied.
		/// </summary>
		public override void Copy(DB_CData pDBData)
		{
			DataMaterial data = (DataMaterial)pDBData;
			m_key = data.m_key;
			m_data = data.m_data;
		}
	};	
	
	// T_DataPool 상속받은 Material DataPool

	internal class DataPoolMaterial : CBaseDataPool
	{
		public DataPoolMaterial()
		{}

		~DataPoolMaterial()
		{}
		
		/// <summary>
		/// Set by the MFD command and used by the next MFS command as the replacement record, so
		/// MFD must come first.
		/// </summary>
		protected DataMaterial m_NewData;

		public virtual void Initialize()
		{
			m_pcmPool = new DBMS.AppDB.DataClass.Types.T_Material_Map();
			m_pList = new DB_CDataList(DEF_MATERIAL.D_HASH_SIZE_MATERIAL);	
		}
	
		public DB_CDataList m_pList;
		protected DBMS.AppDB.DataClass.Types.T_Material_Map m_pcmPool;

		public override int GetCount()
		{
			if (m_pcmPool != null)
				return m_pcmPool.Count;
			return 0;
		}
	
		/// <summary>
		/// Commands other than the four checked are ignored, and true is returned in every case.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassMaterial.UR_MATERIAL_ADD)
				Add(pDBData);
			else if (nCmd == ClassMaterial.UR_MATERIAL_DEL)
				Del(pDBData);
			else if (nCmd == ClassMaterial.UR_MATERIAL_MFD)
				m_NewData = (DataMaterial)pDBData;
			else if (nCmd == ClassMaterial.UR_MATERIAL_MFS)
				Modify(pDBData, m_NewData);

			return true;
		}

		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				Initialize();
			}
			DataMaterial data = (DataMaterial)pDBData;

			// The key goes into the key list only when it is new, so re-adding an existing key
			// updates the map without a second list entry.
			bool bOk = m_pcmPool.Contains(data.m_key);
			if (!bOk)
			{
				// Spool Key List 에 추가
				m_pList.AddList(data.m_key);	
			}
			m_pcmPool.Add(data.m_key, data.m_data);
		}

		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return;	// 자료가 없으면

			DataMaterial data = (DataMaterial)pDBData;

			// 자료 Pool 에 해당 자료 Find.
			bool bOk = m_pcmPool.Contains(data.m_key);
			if (bOk)
			{	
				// 자료 Pool 에 해당 자료 Del.
				m_pcmPool.Remove(data.m_key);

				// Spool Key List 에서 해당 KEY 삭제
				m_pList.DelList(data.m_key);	
			}
		}

		/// <summary>
		/// Done as delete then add, so the two records may have different keys; old key 5 and new
		/// key 7 leaves only key 7.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}
		
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false; // 자료가 없으면
			
			DataMaterial data = (DataMaterial)pDBData;
			bool bOk = m_pcmPool.Contains(data.m_key);
			if (bOk)
			{	// 해당 자료의 있으면
				// Fills the caller's record in place; on a miss its m_data keeps whatever it held.
				data.m_data = m_pcmPool[data.m_key];
			}
			return bOk;
		}

		public override int GetStart()
		{
			if (m_pcmPool != null)
				return m_pcmPool.GetStartPosition();
			return 0;
		}

		/// <summary>
		/// Advances rPos through the map and returns a fresh DataMaterial for the entry reached.
		/// </summary>
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int Key = 0;
			Material rData = null;
			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref rData);
			pDBData = new DataMaterial(Key, rData);
		}

		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
				return false; // 자료가 없으면
			return m_pcmPool.Contains(Key);
		}
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}

	// Data Struct ///////////////////////////////////////////////////////////////////////////
	internal class ClassMaterialInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolMaterial();
		}
	
		public override int GetDataPoolSize()
		{
			return DEF_MATERIAL.D_HASH_SIZE_MATERIAL;
		}
	
		public override CBaseClass CreateClassInst()
		{
			return new ClassMaterial();
		}
	}
}
