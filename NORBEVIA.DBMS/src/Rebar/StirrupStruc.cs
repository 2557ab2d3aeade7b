namespace DBMS.AppDB.DataClass.Rebar
{
    using DBMS.AppDB.DataClass.Parameters;
    using DBMS.AppDB.DataClass.Settings;
    using System.IO;

    /// <summary>
    /// A stirrup (or a mesh bar set): grade, diameter name, number of legs and spacing.
    /// </summary>
    public class StirrupStruc
    {
        public string Grade;
        public string Dia;
        public int Legs;
        public int Space;

        /// <summary>
        /// Takes the first grade of the current rebar reference, as HoopStruc does; the IS size
        /// system uses reference 6.
        /// </summary>
        public StirrupStruc()
        {
            int sCode = (int)(ParaManager.Instance.CurrentRebarMaterialCode);
            if (ParaManager.Instance.CurrentRebarSizeCode == RebarSizeCode.kRebarIS) sCode = 6;
            RebarReference refRebar = ParaManager.Instance.RebarRefMap[sCode];
            this.Grade = refRebar.RebarMatls[0].Name;
            this.Dia = string.Empty;
            this.Legs = 0;
            this.Space = 0;
        }

        public StirrupStruc(StirrupStruc stl)
        {
            this.Grade = stl.Grade;
            this.Dia = stl.Dia;
            this.Legs = stl.Legs;
            this.Space = stl.Space;
        }

        public override bool Equals(object o)
        {
            if (o == null) return false;
            StirrupStruc stl = (StirrupStruc)o;
            return stl.Grade == this.Grade && stl.Dia == this.Dia && stl.Legs == this.Legs && stl.Space == this.Space;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Example: 2 legs of "D10" at 150 give "2-D10@150".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}-{1}@{2}", this.Legs, this.Dia, this.Space);
        }

        public static StirrupStruc Read(BinaryReader myBinaryReader)
        {
            StirrupStruc stl = new StirrupStruc();
            stl.Grade = myBinaryReader.ReadString();
            stl.Dia = myBinaryReader.ReadString();
            stl.Legs = myBinaryReader.ReadInt32();
            stl.Space = myBinaryReader.ReadInt32();
            return stl;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Grade);
            myBinaryWriter.Write(this.Dia);
            myBinaryWriter.Write(this.Legs);
            myBinaryWriter.Write(this.Space);
        }
    }
}
