namespace DBMS.AppDB.DataClass.Model.Enums
{
    /// <summary>
    /// Member kinds as the kind part of a unique ID (Const.GetMemberKindFromUniqueID), the same
    /// numbers as Const.K_*. Ints, so they compare with that result and stand as case labels.
    /// </summary>
    public static class EntityKind
    {
        public const int COLUMN = Const.K_COLN;
        public const int WALL = Const.K_WALL;
        public const int BEM = Const.K_SPABEM;
        public const int ISOLATEDFOOTING = Const.K_ISOFOOTING;
        public const int BRACE = Const.K_BRACE;
        public const int ISOSLAB = Const.K_SLAB;
        public const int ZRSLAB = Const.K_SLABZONE;
        public const int GIR = Const.K_CONBEM;
        public const int SBM = Const.K_SBEAM;
    }

    /// <summary>
    /// Pick-filter kinds by layer that the floor view takes besides the EntityKind ones; numbered
    /// past the unique-ID kinds so that no value equals an EntityKind.
    /// </summary>
    public static class LayerType
    {
        public const int BM = 101;
        public const int BR = 102;
        public const int CL = 103;
    }
}
