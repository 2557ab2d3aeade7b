namespace DBMS.AppDB
{
    /// <summary>
    /// Kinds of unit a value can carry; CUnitCtrl looks up a label and a factor for each.
    /// </summary>
    public enum CommandInfo
    {
        UNIT_NONE,
        UNIT_LENGTH,
        UNIT_FORCE,
        UNIT_DEGREE,
        UNIT_RADIAN,
        UNIT_TEMPERATURE,
        UNIT_AREA,
        UNIT_VOLUME,
        UNIT_SECT_DEP_BEND,
        UNIT_SECT_DEP_WARP,
        UNIT_WARPING_STIF,
        UNIT_DIST_MOMENT,
        UNIT_ROT_SPRING,
        UNIT_CP_SPRING,
        UNIT_STRESS,
        UNIT_DENSITY,
        UNIT_THERMAL,
        UNIT_TIME,
        UNIT_ACCEL_GRAVITY,
        UNIT_ACCEL_NOR,
        UNIT_MASS,
        UNIT_ROT_MASS,
        UNIT_LINE_MASS,
        UNIT_AREA_MASS,
        UNIT_CPS,
        UNIT_PERTIME,
        UNIT_FORCETIME,
        UNIT_MOMENTTIME,
        UNIT_ACCELN_GRAVITY,
        UNIT_FREQUENCY,
        UNIT_L6
    }
}
