/*
 * Declares member kinds and steel connection types; an unset MembKind field defaults to GIRDER
 * (0), not NULL.
 */
namespace DBMS.AppDB.DataClass.Model.Enums
{
    public enum MembKind
    {
        GIRDER, 
        BEAM, 
        FBEAM, 
        FGIRDER, 
        COLUMN, 
        WALL, 
        BRACE,
        FOOTING,
        NULL,
    }

    public enum SteelConnectTypeEnum
    {
        None,
        Fix1,
        Fix2,
        Pin1,
        Pin2,
        ContMemb,
        BasePlate,
        Fix_Hide,
        Pin_Hide
    }
}
