namespace DBMS.AppDB.DataClass.Codes
{
    /// <summary>
    /// Concrete standard codes, the keys of ConcreteRefCodeMap. They are the material codes of
    /// ParaManager.GetMaterialCodeName (EN 1, EN04 2, UNI 3, NTC08 4, BS 5, IS 6, ASTM 7, NTC18 8).
    /// </summary>
    public class ConcreteCode
    {
        public const int EC = 1;
        public const int EC2004 = 2;
        public const int UI = 3;
        public const int NTC2008 = 4;
        public const int BS = 5;
        public const int IS = 6;
        public const int ASTM = 7;
        public const int NTC2018 = 8;
    }
}
