/*
 * Defines the keyed record that pairs an Int32 key with a BraceGroupingInfo for the data-pool
 * classes, plus a holder for its hash-size constant.
 */
#region Class Usage

using System;

using DBMS.AppDB.DataClass.Types;

#endregion

namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_BRACEGROUPINGINFO
    {
        public const int D_HASH_SIZE_BRACEGROUPINGINFO = 500;
        /// <summary>
        /// The private constructor keeps this constants holder from being instantiated outside the
        /// class.
        /// </summary>
        private DEF_BRACEGROUPINGINFO() { }
    }

    internal class DataBraceGroupingInfo : CBaseData
    {
        public Int32 m_key;
        public BraceGroupingInfo m_data;

        public DataBraceGroupingInfo()
        {
        }

        public DataBraceGroupingInfo(int Key)
        {
            m_key = Key;
        }

        public DataBraceGroupingInfo(int Key, BraceGroupingInfo rData)
        {
            m_key = Key;
            m_data = rData;
        }

        /// <summary>
        /// Resets the key to 0 and reinitializes m_data in place, but only when a BraceGroupingInfo
        /// is attached.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// The duplicate receives the same m_data reference, so it and the original share one
        /// BraceGroupingInfo. Copy likewise takes the reference rather than copying the data.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataBraceGroupingInfo(m_key, m_data);
        }

        public override void Copy(DB_CData pDBData)
        {
            DataBraceGroupingInfo pDBBraceGroupingInfo = (DataBraceGroupingInfo)pDBData;
            this.m_key = pDBBraceGroupingInfo.m_key;
            this.m_data = pDBBraceGroupingInfo.m_data;
        }
    }
}
