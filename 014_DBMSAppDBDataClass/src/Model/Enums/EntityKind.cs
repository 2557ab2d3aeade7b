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
    }
}
