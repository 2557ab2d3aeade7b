/*
 * Lays out a database file as a file header, then a chain of database headers, each followed by
 * blocks of fixed-size data header slots. InitFile opens the stream, WriteFileHdr records where
 * the header ends, WriteDBHdr starts a new database and its first slot block, and WriteDataHdr
 * fills the next slot with an ID, a count and the file length where that data begins. The
 * positions kept in the fields link these calls, so they must run in that order, and the writers
 * leave the stream at the end for appended data.
 */
namespace DBMS
{
    using System;

    public class DB_CFile
    {
        public Utility.CError m_Error;
        protected System.IO.FileStream m_pFile;
        protected int m_nFileHdrSize;
        protected T_DB_FILE_HDR m_FileHdr;
        protected string m_csPassword;
        protected T_DB_DB_HDR m_DBHdr;
        protected int m_nLastDBHdrPos;
        protected int m_nLastDataHdrInfoPos;
        protected int m_nNewDataHdrPos;
        /// <summary>
        /// Together these split an offset into SP1 = offset &gt;&gt; 5 and SP2 = offset &amp; 31,
        /// so offset = SP1 * 32 + SP2; an offset of 1000 gives 31 and 8.
        /// </summary>
        protected int m_nFactor1;
        protected int m_nFactor2;
        protected System.Collections.Hashtable m_cmName2DataHdr;

        public DB_CFile()
        {
            this.m_FileHdr = new T_DB_FILE_HDR();
            this.m_FileHdr.HEAD = "    ";
            this.m_FileHdr.FVER = D_VER.Operator(0, 0, 0, 0);
            this.m_FileHdr.DVER = D_VER.Operator(0, 0, 0, 0);
            this.m_csPassword = string.Empty;
            this.m_nFactor1 = 5;
            this.m_nFactor2 = 31;
        }

        ~DB_CFile()
        {
        }

        public void InitFile(System.IO.FileInfo pFile, string HeadName, int nDataVersion)
        {
            // OpenOrCreate keeps any existing content, and the stream stays in m_pFile for the
            // Seek, GetPosition and GetLength calls that follow.
            this.m_pFile = pFile.Open(System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
            this.m_FileHdr.HEAD = HeadName;
            this.m_FileHdr.DVER = nDataVersion;
            return;
        }

        public bool WriteFileHdr()
        {
            this.Seek(0L, System.IO.SeekOrigin.Begin);
            this.Write(this.m_FileHdr);
            // The password follows the header only when PWLEN is positive, and m_nFileHdrSize then
            // covers both.
            if (this.m_FileHdr.PWLEN > 0)
            {
                this.Write(this.m_csPassword);
            }
            this.m_nFileHdrSize = (int)this.GetPosition();
            return true;
        }

        public bool WriteDBHdr(string lpszDBName)
        {
            T_DB_DB_HDR vdb_db_hdr;
            vdb_db_hdr = new T_DB_DB_HDR();
            // The first database header goes right after the file header; later ones are linked by
            // rewriting the previous header's NDB to the current file length, where the new header
            // is about to be written.
            if (this.m_nLastDBHdrPos == 0)
            {
                this.Seek(this.m_nFileHdrSize, System.IO.SeekOrigin.Begin);
            }
            else
            {
                this.Seek(this.m_nLastDBHdrPos, System.IO.SeekOrigin.Begin);
                if (!this.Read(vdb_db_hdr))
                {
                    this.m_Error.SetLastError(1, D_DB._ERR_FILE_WRITE, new object[] { });
                    return false;
                }
                vdb_db_hdr.NDB = (int)this.GetLength();
                this.Seek(this.m_nLastDBHdrPos, System.IO.SeekOrigin.Begin);
                this.Write(vdb_db_hdr);
                this.Seek(0L, System.IO.SeekOrigin.End);
            }
            string local = lpszDBName;
            this.m_nLastDBHdrPos = (int)this.GetPosition();
            // An NDB of zero marks the end of the chain until a later call links past it.
            vdb_db_hdr.NDB = 0;
            vdb_db_hdr.LEN = local.Length;
            this.Write(vdb_db_hdr);
            this.Write(lpszDBName);
            this.WriteDataHdrInfo();
            return true;
        }

        public bool WriteDataHdr(string ID, int nCount)
        {
            T_DB_DATA_HDR_INFO vdb_data_hdr_info;
            vdb_data_hdr_info = new T_DB_DATA_HDR_INFO();
            this.Seek(this.m_nLastDataHdrInfoPos, System.IO.SeekOrigin.Begin);
            if (!this.Read(vdb_data_hdr_info))
            {
                this.m_Error.SetLastError(1, D_DB._ERR_FILE_WRITE, new object[] { });
                return false;
            }
            // When the current block is full, its NH is pointed at the file end, a new blank block
            // is written there, and the local copy is reset to match it; with MH of 10, the
            // eleventh header lands in slot one of a new block.
            if (vdb_data_hdr_info.NOH == vdb_data_hdr_info.MH)
            {
                this.Seek(this.m_nLastDataHdrInfoPos, System.IO.SeekOrigin.Begin);
                vdb_data_hdr_info.NH = (int)this.GetLength();
                this.Write(vdb_data_hdr_info);
                this.Seek(0L, System.IO.SeekOrigin.End);
                this.WriteDataHdrInfo();
                vdb_data_hdr_info.MH = 10;
                vdb_data_hdr_info.NH = 0;
                vdb_data_hdr_info.NOH = 0;
            }
            vdb_data_hdr_info.NOH = vdb_data_hdr_info.NOH + 1;
            // m_nLastDataHdrInfoPos may now refer to the new block, since WriteDataHdrInfo updated
            // it.
            this.Seek(this.m_nLastDataHdrInfoPos, System.IO.SeekOrigin.Begin);
            this.Write(vdb_data_hdr_info);
            this.Seek(this.m_nNewDataHdrPos, System.IO.SeekOrigin.Begin);
            T_DB_DATA_HDR vdb_data_hdr;
            vdb_data_hdr = new T_DB_DATA_HDR();
            // The data described by this header is expected to be appended at the current end of
            // the file.
            int dataOffset = (int)this.GetLength();
            vdb_data_hdr.SP1 = dataOffset >> this.m_nFactor1;
            vdb_data_hdr.SP2 = dataOffset & this.m_nFactor2;
            vdb_data_hdr.ID = ID;
            vdb_data_hdr.NOD = nCount;
            this.Write(vdb_data_hdr);
            this.m_nNewDataHdrPos = (int)this.GetPosition();
            this.Seek(0L, System.IO.SeekOrigin.End);
            return true;
        }

        /// <summary>
        /// Starts a block at the current stream position with room for MH blank slots and points
        /// m_nNewDataHdrPos at the first one, so callers must position the stream before calling.
        /// </summary>
        protected bool WriteDataHdrInfo()
        {
            this.m_nLastDataHdrInfoPos = (int)this.GetPosition();
            T_DB_DATA_HDR_INFO vdb_data_hdr_info;
            vdb_data_hdr_info = new T_DB_DATA_HDR_INFO();
            vdb_data_hdr_info.MH = 10;
            vdb_data_hdr_info.NOH = 0;
            vdb_data_hdr_info.NH = 0;
            this.Write(vdb_data_hdr_info);
            this.m_nNewDataHdrPos = (int)this.GetPosition();
            T_DB_DATA_HDR vdb_data_hdr;
            vdb_data_hdr = new T_DB_DATA_HDR();
            vdb_data_hdr.ID = "    ";
            vdb_data_hdr.SP1 = 0;
            vdb_data_hdr.SP2 = 0;
            vdb_data_hdr.NOD = 0;
            for (int slot = 0; slot < vdb_data_hdr_info.MH; slot++)
            {
                this.Write(vdb_data_hdr);
            }
            return true;
        }

        public bool ReadFileHdr()
        {
            return true;
        }

        public bool ReadDBHdr(string rcsDBName)
        {
            return true;
        }

        public bool ReadDataHdr(string ID, ref int nCount)
        {
            return true;
        }

        protected bool CheckPassword(string lpszPassword)
        {
            return false;
        }

        public bool Write(object lpBuf)
        {
            return true;
        }

        public bool Read(object lpBuf)
        {
            return true;
        }

        public Int64 Seek(Int64 IOffset, System.IO.SeekOrigin origin)
        {
            return this.m_pFile.Seek(IOffset, origin);
        }

        public Int64 GetPosition()
        {
            return this.m_pFile.Position;
        }

        public Int64 GetLength()
        {
            return this.m_pFile.Length;
        }
        
    }
}
