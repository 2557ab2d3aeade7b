/*
 * Holds five on/off settings for showing steel in drawings and rebar lists, all true by default,
 * and reads and writes them in a fixed binary order. Read checks the version of the file currently
 * being loaded to decide how many flags the stream holds, while Write always stores all five.
 */
namespace DBMS.AppDB.DataClass.Codes {
    using System.IO;
    using DataClass;

    public class SRCCode {
        public bool IsDisplaySteelSection;
        public bool IsDisplaySteelAsHiddenLine;
        public bool IsDisplaySteelSymbol;
        public bool IsDisplaySteelSectionInRebarList;
        public bool IsDisplaySteelAsHiddenLineInRebarList;

        public SRCCode() {
            Initialize();
        }
        public void Initialize() {
            IsDisplaySteelSection = true;
            IsDisplaySteelAsHiddenLine = true;
            IsDisplaySteelSymbol = true;
            IsDisplaySteelSectionInRebarList = true;
            IsDisplaySteelAsHiddenLineInRebarList = true;
        }
        public static SRCCode Read(BinaryReader myBinaryReader) {
            // The constructor sets every flag to true, so any flag skipped by the version checks
            // below stays true.
            SRCCode sRCCode = new SRCCode();
            sRCCode.IsDisplaySteelSection = myBinaryReader.ReadBoolean();
            // Older files hold only the first flag, so reading more would consume bytes that
            // belong to later data.
            if(AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2006012300) {
                sRCCode.IsDisplaySteelAsHiddenLine = myBinaryReader.ReadBoolean();
            }

            if(AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2006101100) {
                sRCCode.IsDisplaySteelSymbol = myBinaryReader.ReadBoolean();
                sRCCode.IsDisplaySteelSectionInRebarList = myBinaryReader.ReadBoolean();
                sRCCode.IsDisplaySteelAsHiddenLineInRebarList = myBinaryReader.ReadBoolean();
            }
            
            return sRCCode;
        }
        /// <summary>
        /// This order matches what Read expects at the newest version.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter) {
            myBinaryWriter.Write(IsDisplaySteelSection);
            myBinaryWriter.Write(IsDisplaySteelAsHiddenLine);
            myBinaryWriter.Write(IsDisplaySteelSymbol);
            myBinaryWriter.Write(IsDisplaySteelSectionInRebarList);
            myBinaryWriter.Write(IsDisplaySteelAsHiddenLineInRebarList);
        }
    }
}
