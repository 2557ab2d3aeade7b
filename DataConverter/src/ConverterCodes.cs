namespace DataConverter
{
    /// <summary>
    /// How the column stirrup legs are recounted after an import (columnStirrupCountOption of
    /// DataConvert). 0 leaves them as read; 1 and 2 are the values the IT/ACI converters pass to
    /// CalcStirrupMinLegs_Col(false) and (true).
    /// </summary>
    public enum EnumUseColumnStrupCount
    {
        MaxOnly = 1,
        MaxAndMaxPlus1 = 2,
    }

    /// <summary>
    /// Values of the int ParaManager.SeismicType: 0 is a non-seismic design, as the sibling
    /// converters test it (SeismicType != 0).
    /// </summary>
    public static class Seismic
    {
        public const int None = 0;
    }

    /// <summary>
    /// Seismic types of the Italian/Euro codes (RebarCode_IT: 1 and 2 the two ductility classes,
    /// 2 the one with the longer critical zone). A secondary seismic element of sub type 3 is
    /// designed as an ordinary member with the main type, as ColAndBrDesigner_IT reads it.
    /// </summary>
    public enum SeismicType
    {
        Special = 2,
        Ordinary = 3,
    }
}

namespace DataConverter
{
    using DBMS.AppDB.DataClass.Model.Enums;

    /// <summary>The girder tests of EntityKindFinder in the form NeutralData_IT calls them.</summary>
    internal static class EntityKindExtension
    {
        public static bool IsGirder(this EntityKindEnum kind)
        {
            return EntityKindFinder.IsGirder(kind);
        }

        public static bool IsCantileverGirder(this EntityKindEnum kind)
        {
            return EntityKindFinder.IsCantileverGirder(kind);
        }
    }

    /// <summary>
    /// BeamCode.BeamRebarSectViewStyle values: BODY (4) is the style the converters set while
    /// the continuous beam rebar is built (the base and IT converters write 4 there).
    /// </summary>
    internal static class BeamRebarSectViewStyle
    {
        public const byte BODY = 4;
    }
}
