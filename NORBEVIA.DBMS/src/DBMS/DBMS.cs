/*
 * Defines numbered command, database and transaction kinds, plus header structs whose public
 * fields hold database and file header data.
 */
using NORBEVIA;

namespace DBMS
{
    public enum CMDTYPE
    {
        /// <summary>
        /// Numbering starts at 1, so default(CMDTYPE) is 0 and matches no member.
        /// </summary>
        D_CMDTYPE_FREE = 1,
        D_CMDTYPE_REMOVE_ANALYSIS = 2,
        D_CMDTYPE_REMOVE_DESIGN = 3,
    }

    public enum DBTYPE
    {
        /// <summary>
        /// Values mirror TRTYPE, so casting between the two enums keeps like-named members.
        /// </summary>
        D_DB_TYPE_NOTUNDOREDO = 0,
        D_DB_TYPE_UNDOREDO = 1
    }

    public enum TRTYPE
    {
        D_TR_TYPE_NOTUNDOREDO = 0,
        D_TR_TYPE_UNDOREDO = 1
    }

    public struct T_DB_DATA_HDR
    {
        public string ID;
        public int SP1;
        public int SP2;
        public int NOD;
    }

    public struct T_DB_DATA_HDR_INFO
    {
        public int MH;
        public int NOH;
        public int NH;
    }

    public struct T_DB_DB_HDR
    {
        public int NDB;
        public int LEN;
    }

    public struct T_DB_FILE_HDR
    {
        public string HEAD;
        public int FVER;
        public int DVER;
        public int TYPE;
        public int ENCR;
        public int COMP;
        public int RES1;
        public int RES2;
        public int PWLEN;
    }
}
