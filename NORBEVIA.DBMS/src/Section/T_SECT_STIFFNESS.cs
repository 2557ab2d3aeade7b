/*
 * Holds one section's stiffness values and moves them to and from a binary stream as a fixed run
 * of twenty-one doubles. BarSection.Read and Write handle it just before the design record, so the
 * order in Read and Write is the on-disk layout and must stay identical in both. The outline code
 * also reads the fibre distances: for a steel shape without a drawn outline, Cym + Cyp gives the
 * box width and Czm + Czp gives its depth.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Section
{
    /// <summary>
    /// Section stiffness: area, shear areas, torsion and bending inertia, fibre distances, shear factors, web area and four stress points (dx, dy). On disk the values follow one another as doubles in this order.
    /// </summary>
    public class T_SECT_STIFFNESS
    {
        public double Area;
        public double Asy;
        public double Asz;
        public double Rxx;
        public double Ryy;
        public double Rzz;
        public double Cyp;
        /// <summary>
        /// If Cym + Cyp or Czm + Czp is zero or less, the fallback outline uses the section's width
        /// and Size[0] instead. Example: Cym 100, Cyp 100, Czm 150 and Czp 150 give a 200 x 300 box
        /// centred on the origin.
        /// </summary>
        public double Cym;
        public double Czp;
        public double Czm;
        public double Qyb;
        public double Qzb;
        public double WArea;
        public double dx1;
        public double dy1;
        public double dx2;
        public double dy2;
        public double dx3;
        public double dy3;
        public double dx4;
        public double dy4;

        public T_SECT_STIFFNESS()
        {
        }

        public T_SECT_STIFFNESS Clone()
        {
            // A shallow copy is enough here because every field is a double.
            return this.MemberwiseClone() as T_SECT_STIFFNESS;
        }

        public static T_SECT_STIFFNESS Read(BinaryReader myBinaryReader)
        {
            T_SECT_STIFFNESS rData = new T_SECT_STIFFNESS();
            // Reads 21 x 8 = 168 bytes. The design record follows directly in a BarSection stream,
            // so any shift here corrupts it as well.
            rData.Area = myBinaryReader.ReadDouble();
            rData.Asy = myBinaryReader.ReadDouble();
            rData.Asz = myBinaryReader.ReadDouble();
            rData.Rxx = myBinaryReader.ReadDouble();
            rData.Ryy = myBinaryReader.ReadDouble();
            rData.Rzz = myBinaryReader.ReadDouble();
            rData.Cyp = myBinaryReader.ReadDouble();
            rData.Cym = myBinaryReader.ReadDouble();
            rData.Czp = myBinaryReader.ReadDouble();
            rData.Czm = myBinaryReader.ReadDouble();
            rData.Qyb = myBinaryReader.ReadDouble();
            rData.Qzb = myBinaryReader.ReadDouble();
            rData.WArea = myBinaryReader.ReadDouble();
            rData.dx1 = myBinaryReader.ReadDouble();
            rData.dy1 = myBinaryReader.ReadDouble();
            rData.dx2 = myBinaryReader.ReadDouble();
            rData.dy2 = myBinaryReader.ReadDouble();
            rData.dx3 = myBinaryReader.ReadDouble();
            rData.dy3 = myBinaryReader.ReadDouble();
            rData.dx4 = myBinaryReader.ReadDouble();
            rData.dy4 = myBinaryReader.ReadDouble();
            return rData;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            // Same order as Read. The four stress points are written in pairs, dx1 and dy1 through
            // dx4 and dy4.
            myBinaryWriter.Write(Area);
            myBinaryWriter.Write(Asy);
            myBinaryWriter.Write(Asz);
            myBinaryWriter.Write(Rxx);
            myBinaryWriter.Write(Ryy);
            myBinaryWriter.Write(Rzz);
            myBinaryWriter.Write(Cyp);
            myBinaryWriter.Write(Cym);
            myBinaryWriter.Write(Czp);
            myBinaryWriter.Write(Czm);
            myBinaryWriter.Write(Qyb);
            myBinaryWriter.Write(Qzb);
            myBinaryWriter.Write(WArea);
            myBinaryWriter.Write(dx1);
            myBinaryWriter.Write(dy1);
            myBinaryWriter.Write(dx2);
            myBinaryWriter.Write(dy2);
            myBinaryWriter.Write(dx3);
            myBinaryWriter.Write(dy3);
            myBinaryWriter.Write(dx4);
            myBinaryWriter.Write(dy4);
        }
    }

    /// <summary>
    /// One int per T_SECT_STIFFNESS value.
    /// </summary>
    public class T_SECT_STIFFNESS_UNIT
    {
        public int Area;
        public int Asy;
        public int Asz;
        public int Rxx;
        public int Ryy;
        public int Rzz;
        public int Cyp;
        public int Cym;
        public int Czp;
        public int Czm;
        public int Qyb;
        public int Qzb;
        public int WArea;
        public int dx1;
        public int dy1;
        public int dx2;
        public int dy2;
        public int dx3;
        public int dy3;
        public int dx4;
        public int dy4;

        public T_SECT_STIFFNESS_UNIT()
        {
        }
    }
}
