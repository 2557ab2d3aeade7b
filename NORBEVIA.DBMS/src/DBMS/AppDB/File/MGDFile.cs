/*
 * Reads and writes a whole project stream in a fixed order: a file header, the database section
 * through DBFileMgr, the parameter section through ParaFileMgr, and then a closing marker string.
 * INST lazily creates one shared instance. Load stops with false if the header or the database
 * section fails. It reloads preference data from the ParaManager path only after the database
 * section succeeds.
 */
namespace DBMS.AppDB.File
{
    using System.IO;

    public class MGDFile
    {
        // Fields
        private static MGDFile instance;
        public MGGFIleHdr FileHeader;

        // Properties
        public static MGDFile INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new MGDFile();
                }
                return instance;
            }
        }

        // Methods
        public MGDFile()
        {
        }

        public bool Load(BinaryReader myBinaryReader, bool isRCOnly, bool isSteelOnly)
        {
            this.FileHeader = MGGFIleHdr.Read(myBinaryReader);
            if (this.FileHeader == null)
            {
                return false;
            }
            if (DBFileMgr.INST.Load(myBinaryReader, isRCOnly, isSteelOnly))
            {
                string path = DBMS.AppDB.DataClass.ParaManager.Instance.PreferencePath;
                DBMS.AppDB.DataClass.ParaManager.Instance.LoadPreferenceData(path);

                ParaFileMgr.INST.Load(myBinaryReader);

                // Consumes the closing marker that Save writes, so the reader ends past this
                // block.
                myBinaryReader.ReadString();
                return true;
            }
            return false;
        }

        public bool Save(BinaryWriter myBinaryWriter)
        {
            MGGFIleHdr header = new MGGFIleHdr();
            header.Write(myBinaryWriter);
            DBFileMgr.INST.Save(myBinaryWriter);
            ParaFileMgr.INST.Save(myBinaryWriter);
            myBinaryWriter.Write("END");
            return true;
        }
    }
}
