/*
 * Sets up the shared DBMS for the converter. It registers the database, table and key/data struct
 * types the store must know, creates empty model, design and slab databases, and opens or closes
 * files. Open registers the types if none are set yet, opens the file, and adds a SlabDB when the
 * file has none. When parsing fails on number text inside XML, Open writes a copy of the file with
 * the -1.#QNAN and -1.#IND tokens replaced by 0 and opens that copy instead. New and Open raise
 * isDBMSOpen while they work and lower it at the end.
 */
using System;
using System.Text;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;
using DataConverter.Class;
using DataConverter.Struct;

namespace DataConverter
{
    public class NeutralDataManager
    {
        /// <summary>
        /// Filled lazily by INSTANCE; the private constructor stops other code from creating
        /// further managers.
        /// </summary>
        public static NeutralDataManager _instance;

        private NeutralDataManager()
        {
        }

        public static NeutralDataManager INSTANCE
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NeutralDataManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Resets the DBMS, then constructs one ModelDB, DesignDB and SlabDB. The locals are not
        /// kept, so those objects matter only for what their constructors do. Types are registered
        /// after the databases here, whereas Open registers them before opening.
        /// </summary>
        public void New()
        {
            isDBMSOpen = true;
            NORBEVIA.DB.Core.DBMS.Instance.New();
            ModelDB modelDB = new ModelDB();
            DesignDB DesignDB = new DesignDB();
            SlabDB slabDB = new SlabDB();
            SetDBTypes();
            isDBMSOpen = false;
        }

        public bool isDBMSOpen;

        /// <summary>
        /// encodingName must be a name that Encoding.GetEncoding accepts. The resolved Encoding is
        /// used both for the DBMS open and for any rewritten copy of the file.
        /// </summary>
        public bool Open(String path, String encodingName)
        {
            // Registers types only when none are set yet, so an earlier New or Open leaves the
            // existing array in place.
            if (NORBEVIA.DB.Core.DBMS.Instance.Types == null)
                SetDBTypes();

            isDBMSOpen = true;

            bool ret = false;
            Encoding Encoder = System.Text.Encoding.GetEncoding(encodingName);
            try
            {
                ret = NORBEVIA.DB.Core.DBMS.Instance.Open(path, Encoder);
                // A file that holds no slab database gets a new SlabDB.
                DBCore slabdb = NORBEVIA.DB.Core.DBMS.Instance.GetDB(SlabDB.Name);
                if (slabdb == null)
                    new SlabDB();
            }
            catch (Exception e)
            {
                //  응력도 .#IND 등의 에러 처리
                if (e.InnerException?.TargetSite?.ToString().IndexOf("StringToNumber") > -1 && e.Message.IndexOf("XML") > -1)
                {
                    // The rewrite happens only when the inner exception's target site names
                    // StringToNumber and the message contains XML; any other failure retries the
                    // same path unchanged.
                    path = ModifyMGNFile(e, path, Encoder);
                }

                // The retry runs after any failure, using the rewritten path when one was made. It
                // sits outside the try, so an exception from it reaches the caller.
                ret = NORBEVIA.DB.Core.DBMS.Instance.Open(path, Encoder);
            }

            isDBMSOpen = false;

            return ret;
        }
        /// <summary>
        /// Needs the exception message to contain both '(' and ')'; otherwise it returns fileName
        /// unchanged and touches no file. When both are present, it reads the whole file in the
        /// given encoding, replaces the tokens with 0, and writes the result to a sibling file,
        /// overwriting any earlier copy.
        /// </summary>
        private string ModifyMGNFile(Exception e,string fileName, Encoding encoding)
        {
            int startInd = e.Message.IndexOf("(");
            int endInd = e.Message.IndexOf(")");

            string newfileName = fileName;
            // (12,12938,13211) 을 읽는 부분
            if (startInd > -1 && endInd > -1)
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(fileName, encoding);
                string data = reader.ReadToEnd();
                reader.Close();

                // #IND 문자열 0으로 바꾸어버림
                String str = "-1.#QNAN";
                // -1.#QNAN is replaced before -1.#IND; the two tokens do not overlap, so the order
                // does not change the result.
                data = data.Replace(str, "0");

                str = "-1.#IND";
                data = data.Replace(str, "0");

                System.IO.FileInfo fileinfo = new System.IO.FileInfo(fileName);
                // The last four characters of the name are cut off as the extension. For example,
                // frame.txt gives frame, so the new path is frame_Mod.txt in the same folder.
                string tempfileName = fileinfo.Name.Substring(0, fileinfo.Name.Length - 4) + "_Mod";
                newfileName = System.IO.Path.Combine(fileinfo.DirectoryName, tempfileName + fileinfo.Extension);

                System.IO.StreamWriter writer = new System.IO.StreamWriter(newfileName, false, encoding);

                writer.Write(data);
                writer.Close();
            }

            return newfileName;
        }
        
        /// <summary>
        /// Defers to the DBMS Close and returns its result.
        /// </summary>
        public bool Close()
        {
            return NORBEVIA.DB.Core.DBMS.Instance.Close();
        }

        /// <summary>
        /// Builds the list of types the DBMS must know: the three databases, the table classes, and
        /// the key, data and nested value structs. It stores the list in DBMS.Types. Some tables
        /// list only a data struct because they share another table's key; for example,
        /// S_RcDesignColumn_D is stored under S_ColumnMember_K, which is already listed.
        /// </summary>
        void SetDBTypes()
        {
            NORBEVIA.DB.Core.DBMS dm = NORBEVIA.DB.Core.DBMS.Instance;
            Type[] Types = new Type[]
            {
                typeof(ModelDB),
                typeof(DesignDB),
                typeof(SlabDB),
                //Table
                typeof(Table.T_ProjectInfo),
                typeof(Table.T_Node),
                typeof(Table.T_Section),
                typeof(Table.T_Thickness),
                typeof(Table.T_BeamMember),
                typeof(Table.T_ColumnMember),
                typeof(Table.T_BraceMember),
                typeof(Table.T_WallMember),
                typeof(Table.T_Element),
                typeof(Table.T_Floor),
                typeof(Table.T_FloorCommon),
                typeof(Table.T_DesignMaterial),
                typeof(Table.T_DesignCode),
                typeof(Table.T_RcDesignBeam),
                typeof(Table.T_RcDesignColumn),
                typeof(Table.T_RcDesignBrace),
                typeof(Table.T_RcDesignWall),
                typeof(Table.T_RcDesignIsoFooting),
                typeof(Table.T_RcDesignBeamSect),
                typeof(Table.T_RcDesignColumnSect),
                typeof(Table.T_RcDesignBraceSect),
                typeof(Table.T_RcDesignWallThik),
                typeof(Table.T_BeamEndRls),
                typeof(Table.T_FloorLoadBoundary),
                typeof(Table.T_SlabMember),
                typeof(Table.T_SlabOpening),
                typeof(Table.T_MeshedSlab),
                typeof(Table.T_SlabRebar),
                // Key
                typeof(S_ProjectInfo_K),
                // Data
                typeof(S_ProjectInfo_D),
                // Key
                typeof(S_Node_K),
                // Data
                typeof(S_Node_D),
                // Key
                typeof(S_Section_K),
                // Data
                typeof(S_Section_D),
                // Key
                typeof(S_Thickness_K),
                // Data
                typeof(S_Thickness_D),
                // Key
                typeof(S_BeamMember_K),
                // Data
                typeof(S_BeamMember_D),
                // Key
                typeof(S_ColumnMember_K),
                // Data
                typeof(S_ColumnMember_D),
                // Key
                typeof(S_BraceMember_K),
                // Data
                typeof(S_BraceMember_D),
                // Key
                typeof(S_WallMember_K),
                // Data
                typeof(S_WallMember_D),
                // Key
                typeof(S_Element_K),
                // Data
                typeof(S_Element_D),
                // Key
                typeof(S_Floor_K),
                // Data
                typeof(S_Floor_D),
                // Key
                typeof(S_FloorCommon_K),
                // Data
                typeof(S_FloorCommon_D),
                // Key
                typeof(S_DesignMaterial_K),
                // Data
                typeof(S_DesignMaterial_D),
                // Key
                typeof(S_DesignCode_K),
                // Data
                typeof(S_DesignCode_D),
                // Data
                typeof(S_RcDesignBeam_D),
                // Data
                typeof(S_RcDesignColumn_D),
                // Data
                typeof(S_RcDesignBrace_D),
                // Data
                typeof(S_RcDesignWall_D),
                // Key
                typeof(S_RcDesignIsoFooting_K),
                // Data
                typeof(S_RcDesignIsoFooting_D),
                // Key
                typeof(S_RcDesignBeamSect_K),
                // Data
                typeof(S_RcDesignBeamSect_D),
                // Key
                typeof(S_RcDesignColumnSect_K),
                // Data
                typeof(S_RcDesignColumnSect_D),
                // Key
                typeof(S_RcDesignBraceSect_K),
                // Data
                typeof(S_RcDesignBraceSect_D),
                // Key
                typeof(S_RcDesignWallThik_K),
                // Data
                typeof(S_RcDesignWallThik_D),
                // Key
                typeof(S_BeamEndRls_K),
                // Data
                typeof(S_BeamEndRls_D),
                // Key
                typeof(S_FloorLoadBoundary_K),
                // Data
                typeof(S_FloorLoadBoundary_D),
                // Data
                typeof(S_MATD_ALL),
                // Data
                typeof(S_MATL_ANALYSIS),
                // Data
                typeof(S_MATL_DESIGN),
                // Data
                typeof(S_RCBEAMDESIGN_BASE_D),
                // Data
                typeof(S_REBAR_NUMBERTYPE_D),
                // Data
                typeof(S_REBAR_SPACETYPE_D),
                // Data
                typeof(S_SECT_SECTBASE_D),
                // Data
                typeof(S_SECT_STIFFNESS),
                // Data
                typeof(S_SECT_DESIGN),
                // Data
                typeof(S_THIK_VALUE),
                // Key
                typeof(S_SlabMember_K),
                // Data
                typeof(S_SlabMember_D),
                // Key
                typeof(S_SlabOpening_K),
                // Data
                typeof(S_SlabOpening_D),
                // Key
                typeof(S_MeshedSlab_K),
                // Data
                typeof(S_MeshedSlab_D),
                // Key
                typeof(S_SlabRebar_K),
                // Data
                typeof(S_SlabRebar_D),
            };
            dm.Types = Types;
        }

    }
}
