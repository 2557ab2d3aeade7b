/*
 * Holds one section's design values and moves them to and from a binary stream as a fixed run of
 * fourteen doubles. BarSection.Read and Write handle this record right after the stiffness record,
 * so the field order in Read and Write is the on-disk layout. T_SECT_DESIGN_UNIT repeats every
 * field as an int under the same name.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Section
{
    /// <summary>
    /// Section design values: centroid, section and plastic moduli, radii of gyration, warping constant and the other steel design properties. On disk the values follow one another as doubles in this order.
    /// </summary>
    public class T_SECT_DESIGN
    {
        public double YBar;
        public double ZBar;
        public double Syy;
        public double Szz;
        public double Zyy;
        public double Zzz;
        public double Roy;
        public double Roz;
        public double Cwp;
        public double TanA;
        public double Rop;
        public double XO;
        public double RO;
        public double Beta;

        /// <summary>
        /// The constructor sets nothing, so a new record holds 0.0 in every field until values are
        /// assigned, as in a section fresh from BarSection.Initialize.
        /// </summary>
        public T_SECT_DESIGN()
        {
        }

        public T_SECT_DESIGN Clone()
        {
            // MemberwiseClone makes a shallow copy. Every field is a double, so the copy shares
            // nothing with the original.
            return this.MemberwiseClone() as T_SECT_DESIGN;
        }

        public static T_SECT_DESIGN Read(BinaryReader myBinaryReader)
        {
            T_SECT_DESIGN rData = new T_SECT_DESIGN();
            // Each ReadDouble takes eight bytes, so the record is 14 x 8 = 112 bytes. A stream
            // that ends early throws EndOfStreamException, and no partial record is returned.
            rData.YBar = myBinaryReader.ReadDouble();
            rData.ZBar = myBinaryReader.ReadDouble();
            rData.Syy = myBinaryReader.ReadDouble();
            rData.Szz = myBinaryReader.ReadDouble();
            rData.Zyy = myBinaryReader.ReadDouble();
            rData.Zzz = myBinaryReader.ReadDouble();
            rData.Roy = myBinaryReader.ReadDouble();
            rData.Roz = myBinaryReader.ReadDouble();
            rData.Cwp = myBinaryReader.ReadDouble();
            rData.TanA = myBinaryReader.ReadDouble();
            rData.Rop = myBinaryReader.ReadDouble();
            rData.XO = myBinaryReader.ReadDouble();
            rData.RO = myBinaryReader.ReadDouble();
            rData.Beta = myBinaryReader.ReadDouble();
            return rData;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            // The order must match Read field by field. Inserting or moving a field here makes
            // every later value in the stream be read into the wrong field.
            myBinaryWriter.Write(YBar);
            myBinaryWriter.Write(ZBar);
            myBinaryWriter.Write(Syy);
            myBinaryWriter.Write(Szz);
            myBinaryWriter.Write(Zyy);
            myBinaryWriter.Write(Zzz);
            myBinaryWriter.Write(Roy);
            myBinaryWriter.Write(Roz);
            myBinaryWriter.Write(Cwp);
            myBinaryWriter.Write(TanA);
            myBinaryWriter.Write(Rop);
            myBinaryWriter.Write(XO);
            myBinaryWriter.Write(RO);
            myBinaryWriter.Write(Beta);
        }
    }

    /// <summary>
    /// One int per T_SECT_DESIGN value.
    /// </summary>
    public class T_SECT_DESIGN_UNIT
    {
        public int YBar;
        public int ZBar;
        public int Syy;
        public int Szz;
        public int Zyy;
        public int Zzz;
        public int Roy;
        public int Roz;
        public int Cwp;
        public int TanA;
        public int Rop;
        public int XO;
        public int RO;
        public int Beta;

        public T_SECT_DESIGN_UNIT()
        {
        }
    }
}
