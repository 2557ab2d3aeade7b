/*
 * Holds the concrete, steel and SRC material lists for one floor and moves them to and from a
 * binary stream. Read builds a fresh instance and fills it in the same order Write emits: the
 * floor name, then the three lists. The floor name is read only when the open file's header
 * version is at least 2005112400; for older files it stays as the empty string set by the
 * constructor.
 */
using System.Windows.Forms;
using System.IO;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
    public class MaterialInAFlrStruc
    {
        public string strFloor;
        public T_MaterialItemStruc_List listConcMat;
        public T_MaterialItemStruc_List listSteelMat;
        public T_MaterialItemStruc_List listSRCMat;

        public MaterialInAFlrStruc()
        {
            strFloor = string.Empty;
            listConcMat = new T_MaterialItemStruc_List();
            listSteelMat = new T_MaterialItemStruc_List();
            listSRCMat = new T_MaterialItemStruc_List();
        }

        public static MaterialInAFlrStruc Read(BinaryReader myBinaryReader)
        {
            var structMtlInAFlr = new MaterialInAFlrStruc();
            // Older files have no floor string before the lists, so reading one here would shift
            // every list read after it.
            if (MGDFile.INST.FileHeader.FileVersion >= 2005112400)
            {
                structMtlInAFlr.strFloor = myBinaryReader.ReadString();
            }
            structMtlInAFlr.listConcMat = T_MaterialItemStruc_List.Read( myBinaryReader );
            structMtlInAFlr.listSteelMat = T_MaterialItemStruc_List.Read( myBinaryReader );
            structMtlInAFlr.listSRCMat = T_MaterialItemStruc_List.Read( myBinaryReader );
            
            return structMtlInAFlr;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            // Written unconditionally, which matches the layout Read expects for versions at or
            // above 2005112400.
            myBinaryWriter.Write( strFloor );
            listConcMat.Write( myBinaryWriter );
            listSteelMat.Write( myBinaryWriter );
            listSRCMat.Write( myBinaryWriter );
        }
    }

}
