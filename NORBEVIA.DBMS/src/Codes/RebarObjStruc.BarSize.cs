/*
 * Holds one rebar size entry: name, diameter, area, unit weight, mark type, and outer and inner
 * diameter. XmlSerializer maps these fields to attributes of a RebarObjStruc element, and Read and
 * Write move the same fields through a binary stream. The binary layout is a length-prefixed
 * string, then Int32, Double and Double, then three Int32 values, all in field order. Read and
 * Write must therefore change together.
 */
using System.Windows.Forms;
using NORBEVIA;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace DBMS.AppDB.DataClass.Codes
{
    [XmlRoot("RebarObjStruc")]
    public class RebarObjStruc
    {
        [XmlAttribute("Name")]
        public string Name;

        [XmlAttribute("Dia")]
        public int Dia;

        [XmlAttribute("As")]
        public double As;

        [XmlAttribute("Weight")]
        public double Weight;

        [XmlAttribute("MarkType")]
        public int MarkType;

        [XmlAttribute("OuterDia")]
        public int OuterDia;

        [XmlAttribute("InnerDia")]
        public int InnerDia;


        /// <summary>
        /// 生成一个实体类的对象，序列化的时候需要用到。
        /// </summary>
        public RebarObjStruc()
        {
        }
        /// <summary>
        /// OuterDia is copied from Dia, while MarkType and InnerDia stay 0. A call with four int
        /// literals, such as ("x", 10, 78, 0), binds to the (string, int, int, int) overload
        /// instead, because an exact int match beats the int-to-double conversion.
        /// </summary>
        public RebarObjStruc(string Name, int Dia, double As, double weight)
        {
            this.Name = Name;
            this.Dia = Dia;
            this.As = As;
            this.Weight = weight;
            this.OuterDia = Dia;
        }
        public RebarObjStruc(string Name, int Dia, double As, double weight, int MarkType, int OuterDia, int InnerDia)
        {
            this.Name = Name;
            this.Dia = Dia;
            this.As = As;
            this.Weight = weight;
            this.MarkType = MarkType;
            this.OuterDia = OuterDia;
            this.InnerDia = InnerDia;
        }
        /// <summary>
        /// Dia, As and Weight stay at 0, so only the name, mark type and the two diameters carry
        /// values.
        /// </summary>
        public RebarObjStruc(string Name, int MarkType, int OuterDia, int InnerDia)
        {
            this.Name = Name;
            this.MarkType = MarkType;
            this.OuterDia = OuterDia;
            this.InnerDia = InnerDia;
        }

        public RebarObjStruc(RebarObjStruc rebar)
        {
            Name = rebar.Name;
            Dia = rebar.Dia;
            As= rebar.As;
            Weight= rebar.Weight;
            MarkType = rebar.MarkType;
            OuterDia= rebar.OuterDia;
            InnerDia= rebar.InnerDia;
        }


        public static RebarObjStruc Read(BinaryReader myBinaryReader)
        {
            RebarObjStruc obj = new RebarObjStruc();
            obj.Name = myBinaryReader.ReadString();
            obj.Dia = myBinaryReader.ReadInt32();
            obj.As = myBinaryReader.ReadDouble();
            obj.Weight = myBinaryReader.ReadDouble();
            obj.MarkType = myBinaryReader.ReadInt32();
            obj.OuterDia = myBinaryReader.ReadInt32();
            obj.InnerDia = myBinaryReader.ReadInt32();
            return obj;
        }

        /// <summary>
        /// BinaryWriter.Write(string) throws ArgumentNullException when Name is null, so Name must
        /// be set before writing.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Name);
            myBinaryWriter.Write(Dia);
            myBinaryWriter.Write(As);
            myBinaryWriter.Write(Weight);
            myBinaryWriter.Write(MarkType);
            myBinaryWriter.Write(OuterDia);
            myBinaryWriter.Write(InnerDia);
        }

    }

}
