/*
 * Converts numeric values between the unit system the user picked (a length unit and a force unit)
 * and a base system in which every length factor is metres per unit and every force factor is
 * newtons per unit, and builds the matching unit label strings. Initialize fills the unit name and
 * factor tables and then calls SetUnitIndexCurrent, which derives every compound factor and label
 * from the chosen length and force indexes. The Convert methods scale values with those factors.
 * The Get methods read the factors and labels. Each unit change keeps the factors in force before
 * it, so values can be rescaled from the old units. SaveUnitChangeFactor and
 * RestoreUnitChangeFactor push and pop the current settings on parallel lists. The label strings
 * are static, so every instance shares them, and each call to SetUnitIndexCurrent on any instance
 * rewrites them.
 */
using System;
using System.Windows.Forms;

namespace DBMS.AppDB
{
    public class CUnitCtrl
    {
        public static int m_LENGTH_UNIT;           // refer to CommandInfo
        public static int m_FORCE_UNIT;            // refer to CommandInfo
        /// <summary>
        /// Label strings for each kind of quantity. SetUnitIndexCurrent writes them and
        /// GetUnitSystem reads them. They stay null until SetUnitIndexCurrent has run once.
        /// </summary>
        public static string m_strLength;
        public static string m_strForce;
        public static string m_strDegree;
        public static string m_strRadian;
        public static string m_strTemper;
        public static string m_strArea;
        public static string m_strVolume;
        public static string m_strStif;
        public static string m_strMoment;
        public static string m_strUnitForce;
        public static string m_strUnitMoment;
        public static string m_strRoSpring;
        public static string m_strCpSpring;
        public static string m_strStress;
        public static string m_strDensity;
        public static string m_strThermal;
        public static string m_strTime;
        public static string m_strGravity;
        public static string m_strVelocity;
        public static string m_strMass;
        public static string m_strRoMass;
        public static string m_strLineMass;
        public static string m_strAreaMass;
        public static string m_strCPS;
        public static string m_strPerTime;
        public static string m_strForceTime;
        public static string m_strMomentTime;
        public static string m_strAccelTime;
        public static string m_strFrequency;
        public static string m_strL6;

        /// <summary>
        /// Glyph pieces used to join labels: a product dot and the exponents 2, 3, 4 and 6.
        /// Initialize sets them before it calls SetUnitIndexCurrent, because that method
        /// concatenates them into the labels.
        /// </summary>
        public static string m_strP;
        public static string m_str2;
        public static string m_str3;
        public static string m_str4;
        public static string m_str6;

        /// <summary>
        /// Built-in unit tables, filled only by Initialize. The current copies below start out
        /// equal to them.
        /// </summary>
        protected T_UNIT_NAMEFACT m_UnitName_Default;
        protected T_UNIT_INDEX m_UnitIndex_Default;
        protected T_UNIT_CONVERT m_UnitConvert_Default;
        /// <summary>
        /// Tables in force now. The index picks an entry of the name table. The convert struct
        /// holds the factors derived from that choice.
        /// </summary>
        protected T_UNIT_NAMEFACT m_UnitName_Current;
        protected T_UNIT_INDEX m_UnitIndex_Current;
        protected T_UNIT_CONVERT m_UnitConvert_Current;
        /// <summary>
        /// Factors that were current just before the last SetUnitIndexCurrent call. The Previous
        /// conversions use them to rescale values that are still in the old units.
        /// </summary>
        protected T_UNIT_CONVERT m_UnitConvert_Previous;

        /// <summary>
        /// Number of entries pushed by SaveUnitChangeFactor and not yet popped. It is also the
        /// position of the next entry in each of the three parallel lists below.
        /// </summary>
        protected int m_nUnitChangeIndex;
        protected T_UNIT_INDEX_LIST m_arUnitIndexCurrent;
        protected T_UNIT_CONVERT_LIST m_arUnitConvertCurrent;
        protected T_UNIT_CONVERT_LIST m_arUnitConvertPrevious;

        // constructor
        public CUnitCtrl()
        {
        }

        // destructor
        ~CUnitCtrl()
        {
        }

        /// <summary>
        /// Maps a unit-type code to its current label and returns true. For UNIT_NONE and for any
        /// code not listed, it sets the label to an empty string and returns false.
        /// GetUnitSystemCtrl uses this return value to record -1. The labels come from the static
        /// fields, so they reflect the most recent SetUnitIndexCurrent call.
        /// </summary>
        public static bool GetUnitSystem(int nUnitType, ref string rstrUnit)
        {
            switch (nUnitType)
            {
                case (int)CommandInfo.UNIT_NONE:
                    rstrUnit = string.Empty;
                    return false;

                case (int)CommandInfo.UNIT_LENGTH:
                    rstrUnit = m_strLength;
                    break;

                case (int)CommandInfo.UNIT_FORCE:
                    rstrUnit = m_strForce;
                    break;

                case (int)CommandInfo.UNIT_DEGREE:     // for Angle [deg]
                    rstrUnit = m_strDegree;
                    break;

                case (int)CommandInfo.UNIT_RADIAN:     // for Angle [rad]
                    rstrUnit = m_strRadian;
                    break;

                case (int)CommandInfo.UNIT_TEMPERATURE:    // for Temperature [T]
                    rstrUnit = m_strTemper;
                    break;

                case (int)CommandInfo.UNIT_AREA:       // for Area(Cross sectional) [L2] B
                    rstrUnit = m_strArea;
                    break;

                case (int)CommandInfo.UNIT_VOLUME:     // for Volume [L3] 
                    rstrUnit = m_strVolume;
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_BEND:      // for Modulus of Rigidity [L4]   I B
                    rstrUnit = m_strStif;
                    break;

                // This case returns the force·length label, and the next case returns the
                // force/length label. They match the factors that GetConvertFactorCurrent picks
                // for the same codes.
                case (int)CommandInfo.UNIT_SECT_DEP_WARP:      // for Moment        [FL]         Sw B
                    rstrUnit = m_strMoment;
                    break;

                case (int)CommandInfo.UNIT_WARPING_STIF:          // for Distributed Load    [F/L]      Iw B
                    rstrUnit = m_strUnitForce;
                    break;

                case (int)CommandInfo.UNIT_DIST_MOMENT:        // for Distributed Moment  [F/L*L]    Per Unit Moment
                    rstrUnit = m_strUnitMoment;
                    break;

                case (int)CommandInfo.UNIT_ROT_SPRING:         // for Rotational Spring   [FL/Rad]   M B
                    rstrUnit = m_strRoSpring;
                    break;

                case (int)CommandInfo.UNIT_CP_SPRING:          // for Spring Const /  Sub Grade   [F/Rad]
                    rstrUnit = m_strCpSpring;
                    break;

                case (int)CommandInfo.UNIT_STRESS:             // for Stress / Allow      [F/L2]   Fs B
                    rstrUnit = m_strStress;
                    break;

                case (int)CommandInfo.UNIT_DENSITY:            // for For mass Den / Unit Weight [F/L3]
                    rstrUnit = m_strDensity;
                    break;

                case (int)CommandInfo.UNIT_THERMAL:            // for Thermal Expan Coeff    [1/T]
                    rstrUnit = m_strThermal;
                    break;

                case (int)CommandInfo.UNIT_TIME:               // for Time
                    rstrUnit = m_strTime;
                    break;

                case (int)CommandInfo.UNIT_ACCEL_GRAVITY:      // for gravity acceleration
                    rstrUnit = m_strGravity;
                    break;

                case (int)CommandInfo.UNIT_ACCEL_NOR:          // for acceleration        [L/sec2]
                    rstrUnit = m_strVelocity;
                    break;

                case (int)CommandInfo.UNIT_MASS:               // for mass                [M]
                    rstrUnit = m_strMass;
                    break;

                case (int)CommandInfo.UNIT_ROT_MASS:           // for m.m.i               [M*L^2]
                    rstrUnit = m_strRoMass;
                    break;

                case (int)CommandInfo.UNIT_LINE_MASS:          // for line mass density   [M/L]
                    rstrUnit = m_strLineMass;
                    break;

                case (int)CommandInfo.UNIT_AREA_MASS:          // for area mass density   [M/L^2]
                    rstrUnit = m_strAreaMass;
                    break;

                case (int)CommandInfo.UNIT_CPS:                // for Nun Per second
                    rstrUnit = m_strCPS;
                    break;

                case (int)CommandInfo.UNIT_PERTIME:            // for Num Per time
                    rstrUnit = m_strPerTime;
                    break;

                case (int)CommandInfo.UNIT_FORCETIME:          // for [F]/[T]
                    rstrUnit = m_strForceTime;
                    break;

                case (int)CommandInfo.UNIT_MOMENTTIME:         // for [FL]/[T]
                    rstrUnit = m_strMomentTime;
                    break;

                case (int)CommandInfo.UNIT_ACCELN_GRAVITY:     // for acceleration        [gal]
                    rstrUnit = m_strAccelTime;
                    break;

                case (int)CommandInfo.UNIT_FREQUENCY:          // for frequency           [Hz(rd/sec)]
                    rstrUnit = m_strFrequency;
                    break;

                case (int)CommandInfo.UNIT_L6:                 // for [L]^6
                    rstrUnit = m_strL6;
                    break;

                // Any unrecognised code behaves like UNIT_NONE: it gives an empty label and
                // returns false.
                default:
                    rstrUnit = string.Empty;
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the instance to metres and newtons. It fills the built-in tables and copies them
        /// to the current tables. It then derives all factors and labels through
        /// SetUnitIndexCurrent and empties the save/restore history. Call it before any conversion
        /// or label lookup, since both the factors and the labels are first filled here.
        /// </summary>
        public void Initialize()
        {
            // The glyphs must be assigned before the SetUnitIndexCurrent call further down, which
            // joins them into labels such as "m²" and "N·m".
            m_strP = "·";
            m_str2 = "²";
            m_str3 = "³";
            m_str4 = "⁴";
            m_str6 = "^6";

            // Only the first nCountLength entries of the length table are real units. The loop
            // below blanks ten slots, so slots 5 to 9 keep an empty name and a 0.0 factor.
            m_UnitName_Default.nCountLength = 5;

            // Blanks ten slots of each table, so any entry not set below reads as an empty name
            // with a 0.0 factor.
            for (int i = 0; i < 10; i++)
            {
                m_UnitName_Default.strLength[i] = string.Empty;
                m_UnitName_Default.dblLength[i] = 0.0;
                m_UnitName_Default.strForce[i] = string.Empty;
                m_UnitName_Default.dblForce[i] = 0.0;
            }

            m_UnitName_Default.strLength[0] = "mm";
            m_UnitName_Default.strLength[1] = "cm";
            m_UnitName_Default.strLength[2] = "m";
            m_UnitName_Default.strLength[3] = "in";
            m_UnitName_Default.strLength[4] = "ft";

            // Each length factor is metres per one unit: mm is 0.001, cm is 0.01, m is 1, in is
            // 0.0254 and ft is 0.3048.
            m_UnitName_Default.dblLength[0] = 1e-3;
            m_UnitName_Default.dblLength[1] = 1e-2;
            m_UnitName_Default.dblLength[2] = 1.0;
            m_UnitName_Default.dblLength[3] = 2.54e-2;
            m_UnitName_Default.dblLength[4] = 30.48e-2;

            // Six force units are valid, at indexes 0 to 5.
            m_UnitName_Default.nCountForce = 6;

            m_UnitName_Default.strForce[0] = "kgf";
            m_UnitName_Default.strForce[1] = "tonf";
            m_UnitName_Default.strForce[2] = "N";
            m_UnitName_Default.strForce[3] = "kN";
            m_UnitName_Default.strForce[4] = "lbf";
            m_UnitName_Default.strForce[5] = "kip";

            // Each force factor is newtons per one unit. For example, 1 kgf is 9.80665 N and 1 kip
            // is 4448.223 N.
            m_UnitName_Default.dblForce[0] = 9.80665;
            m_UnitName_Default.dblForce[1] = 9806.65;
            m_UnitName_Default.dblForce[2] = 1.0;
            m_UnitName_Default.dblForce[3] = 1000;   // 1000.0
            m_UnitName_Default.dblForce[4] = 4.448223;
            m_UnitName_Default.dblForce[5] = 4448.223;

            // Index 2 selects "m" in the length table and "N" in the force table. With these,
            // every derived factor works out to 1.0, which matches the defaults set below.
            m_UnitIndex_Default.nBase_Length = 2;    // m
            m_UnitIndex_Default.nBase_Force = 2;     // Newton

            // With m and N as the base, every compound factor is 1.0. For example, area is 1², and
            // stress is 1 divided by 1².
            m_UnitConvert_Default.dblBase_Length = 1.0;
            m_UnitConvert_Default.dblBase_Force = 1.0;
            m_UnitConvert_Default.dblBase_Area = 1.0;
            m_UnitConvert_Default.dblBase_Volume = 1.0;
            m_UnitConvert_Default.dblBase_Stif = 1.0;
            m_UnitConvert_Default.dblBase_Moment = 1.0;
            m_UnitConvert_Default.dblBase_UnitForce = 1.0;
            m_UnitConvert_Default.dblBase_UnitMoment = 1.0;
            m_UnitConvert_Default.dblBase_RoSpring = 1.0;
            m_UnitConvert_Default.dblBase_CpSpring = 1.0;
            m_UnitConvert_Default.dblBase_Stress = 1.0;
            m_UnitConvert_Default.dblBase_Density = 1.0;
            m_UnitConvert_Default.dblBase_Length6 = 1.0;

            // The current tables start as the defaults. SetUnitIndexCurrent then reads the current
            // name table, not the default one.
            m_UnitName_Current = m_UnitName_Default;
            m_UnitConvert_Current = m_UnitConvert_Default;
            m_UnitIndex_Current = m_UnitIndex_Default;

            bool bUpdate = false;
            // Recomputes the current factors and builds every label from indexes 2/2. It also
            // copies the default factors into the previous slot, so the Previous conversions start
            // as identity.
            SetUnitIndexCurrent(m_UnitIndex_Current, bUpdate);
            // Starts the save/restore history empty. The counter and the three lists must stay in
            // step, or RestoreUnitChangeFactor will read the wrong slot.
            m_nUnitChangeIndex = 0;

            m_arUnitIndexCurrent.Clear();
            m_arUnitConvertCurrent.Clear();
            m_arUnitConvertPrevious.Clear();
        }

        /// <summary>
        /// Shortcut that fetches the current length label. The true/false result of GetUnitSystem
        /// is dropped.
        /// </summary>
        public void GetUnitSystemLength(ref string rstrLengthUnit)
        {
            GetUnitSystem((int)CommandInfo.UNIT_LENGTH, ref rstrLengthUnit);
        }

        /// <summary>
        /// Shortcut that fetches the current force label. The true/false result of GetUnitSystem is
        /// dropped.
        /// </summary>
        public void GetUnitSystemForce(ref string rstrForceUnit)
        {
            GetUnitSystem((int)CommandInfo.UNIT_FORCE, ref rstrForceUnit);
        }

        /// <summary>
        /// Hands back the built-in unit name and factor table.
        /// </summary>
        public void GetUnitNameDefault(ref T_UNIT_NAMEFACT rUnitName)
        {
            rUnitName = m_UnitName_Default;
        }

        /// <summary>
        /// Hands back the built-in length/force index pair, which selects m and N.
        /// </summary>
        public void GetUnitIndexDefault(ref T_UNIT_INDEX rUnitIndex)
        {
            rUnitIndex = m_UnitIndex_Default;
        }

        /// <summary>
        /// Hands back the name table in force now.
        /// </summary>
        public void GetUnitNameCurrent(ref T_UNIT_NAMEFACT rUnitName)
        {
            rUnitName = m_UnitName_Current;
        }

        /// <summary>
        /// Hands back the length/force index pair in force now.
        /// </summary>
        public void GetUnitIndexCurrent(ref T_UNIT_INDEX rUnitIndex)
        {
            rUnitIndex = m_UnitIndex_Current;
        }

        /// <summary>
        /// Builds a compact label table for a list of unit-type codes. For each of the first nCount
        /// codes in nUnit, it appends to rUnitSystem.Index either -1 (no label) or the slot in
        /// rUnitSystem.strName that holds that label. Equal labels share one slot. Example: the
        /// codes LENGTH, FORCE, LENGTH, NONE under m/N give the names "m","N" and Index 0,1,0,-1.
        /// Only Index is cleared, so strName slots beyond the ones filled by this call keep
        /// whatever they held before.
        /// </summary>
        public void GetUnitSystemCtrl(int nCount, int[] nUnit, T_UNIT_SYSTEM rUnitSystem)
        {
            string strUnit = string.Empty;
            // Number of distinct labels stored so far in this call. Only slots below it are
            // searched for duplicates.
            int nStrCount = 0;

            rUnitSystem.Index.Clear();

            for (int i = 0; i < nCount; i++)
            {
                if (GetUnitSystem(nUnit[i], ref strUnit))
                {
                    // Starts by assuming the label is new. If it is, its slot is the next free
                    // one, nStrCount.
                    int nIndex = nStrCount;

                    for (int j = 0; j < nStrCount; j++)
                    {
                        if (strUnit.Equals(rUnitSystem.strName[j]))
                        {
                            nIndex = j;
                            break;
                        }
                    }

                    rUnitSystem.Index.Add(nIndex);

                    // The label is new. It is stored only while the slot is below
                    // rUnitSystem.nIndex, which acts as the table capacity. Once the capacity is
                    // reached, new labels are not stored and nStrCount stops growing. Their Index
                    // entries still record nStrCount, so every later new label gets that same
                    // position.
                    if (nIndex == nStrCount)
                    {
                        if (nIndex < rUnitSystem.nIndex)
                        {
                            rUnitSystem.strName[nIndex] = strUnit;
                            nStrCount++;
                        }
                    }
                }
                else
                {
                    // Codes with no label get -1, so Index always has exactly nCount entries, in
                    // the same order as nUnit.
                    rUnitSystem.Index.Add(-1);
                }
            }
        }

        /// <summary>
        /// Applies a new length/force choice, with bUpdate set to false.
        /// </summary>
        public void SetUnitIndexCurrent(T_UNIT_INDEX rUnitIndex)
        {
            bool bUpdate = false;

            SetUnitIndexCurrent(rUnitIndex, bUpdate);
        }

        /// <summary>
        /// Makes rUnitIndex the current length/force choice. It snapshots the old factors as
        /// previous, derives every compound factor from the two base factors, and rebuilds all the
        /// static labels. Both indexes must point at filled slots of the current name table. An
        /// index past nCountLength reads a 0.0 factor and an empty name.
        /// </summary>
        public void SetUnitIndexCurrent(T_UNIT_INDEX rUnitIndex, bool bUpdate)
        {
            // Must come before the factors are overwritten, or the previous snapshot would equal
            // the new factors and ConvertUnitDataPrevious would return values unchanged.
            m_UnitConvert_Previous = m_UnitConvert_Current;
            m_UnitIndex_Current = rUnitIndex;

            m_UnitConvert_Current.dblBase_Length = m_UnitName_Current.dblLength[m_UnitIndex_Current.nBase_Length];
            m_UnitConvert_Current.dblBase_Force = m_UnitName_Current.dblForce[m_UnitIndex_Current.nBase_Force];
            // Compound factors are powers and ratios of the two base factors. For example, cm with
            // kN gives length 0.01 and force 1000. That makes area 1e-4, moment 10, force per
            // length 1e5 and stress 1000 / 1e-4 = 1e7.
            m_UnitConvert_Current.dblBase_Area = System.Math.Pow(m_UnitConvert_Current.dblBase_Length, 2);
            m_UnitConvert_Current.dblBase_Volume = System.Math.Pow(m_UnitConvert_Current.dblBase_Length, 3);
            m_UnitConvert_Current.dblBase_Stif = System.Math.Pow(m_UnitConvert_Current.dblBase_Length, 4);
            m_UnitConvert_Current.dblBase_Moment = m_UnitName_Current.dblForce[m_UnitIndex_Current.nBase_Force] * m_UnitName_Current.dblLength[m_UnitIndex_Current.nBase_Length];
            m_UnitConvert_Current.dblBase_UnitForce = m_UnitConvert_Current.dblBase_Force / m_UnitConvert_Current.dblBase_Length;
            // The length factor is multiplied and then divided, so it cancels, and the
            // distributed-moment factor equals the force factor. With cm and kN it is 1000.
            m_UnitConvert_Current.dblBase_UnitMoment =
                    m_UnitName_Current.dblForce[m_UnitIndex_Current.nBase_Force] * m_UnitName_Current.dblLength[m_UnitIndex_Current.nBase_Length] / m_UnitName_Current.dblLength[m_UnitIndex_Current.nBase_Length];
            // The rotational-spring factor equals the moment factor, and the translational-spring
            // factor equals the force factor. The angle in the denominator is never scaled.
            m_UnitConvert_Current.dblBase_RoSpring = m_UnitConvert_Current.dblBase_Force * m_UnitConvert_Current.dblBase_Length;
            m_UnitConvert_Current.dblBase_CpSpring = m_UnitConvert_Current.dblBase_Force;
            m_UnitConvert_Current.dblBase_Stress = (m_UnitConvert_Current.dblBase_Force / System.Math.Pow(m_UnitConvert_Current.dblBase_Length, 2));
            m_UnitConvert_Current.dblBase_Density = (m_UnitConvert_Current.dblBase_Force / System.Math.Pow(m_UnitConvert_Current.dblBase_Length, 3));
            // Length to the sixth power. With mm as the length unit this is 1e-18.
            m_UnitConvert_Current.dblBase_Length6 = System.Math.Pow(m_UnitConvert_Current.dblBase_Length, 6);

            // Labels are built in dependency order. The length and force names, and then the
            // radian, temperature and time labels, must be set before the labels that concatenate
            // them. For example, m_strRoSpring uses m_strRadian and m_strGravity uses m_strTime.
            m_strLength = m_UnitName_Current.strLength[m_UnitIndex_Current.nBase_Length];
            m_strForce = m_UnitName_Current.strForce[m_UnitIndex_Current.nBase_Force];
            m_strDegree = "[deg]";
            m_strRadian = "[rad]";
            m_strTemper = "[T]";
            // With cm, this yields "cm²", "cm³" and "cm⁴".
            m_strArea = m_strLength + m_str2;
            m_strVolume = m_strLength + m_str3;
            m_strStif = m_strLength + m_str4;
            // With kN and cm, the moment label is "kN·cm" and the distributed-moment label is
            // "kN·cm/cm".
            m_strMoment = m_strForce + m_strP + m_strLength;
            m_strUnitForce = m_strForce + "/" + m_strLength;
            m_strUnitMoment = m_strForce + m_strP + m_strLength + "/" + m_strLength;
            m_strRoSpring = m_strForce + m_strP + m_strLength + "/" + m_strRadian;
            m_strCpSpring = m_strForce + "/" + m_strRadian;
            m_strStress = m_strForce + "/" + m_strLength + m_str2;
            m_strDensity = m_strForce + "/" + m_strLength + m_str3;
            m_strThermal = "1/" + m_strTemper;
            m_strTime = "sec";
            m_strGravity = m_strLength + "/" + m_strTime + m_str2;
            m_strVelocity = m_strLength + "/" + m_strTime;
            // Mass labels are written as force divided by g. For example, with kN the mass label
            // is "kN/g" and the line-mass label is "kN/cm/g".
            m_strMass = m_strForce + "/g";
            m_strRoMass = m_strMass + m_strP + m_strLength + m_str2;
            m_strLineMass = m_strForce + "/" + m_strLength + "/g";
            m_strAreaMass = m_strForce + "/" + m_strLength + m_str2 + "/g";
            m_strCPS = "[cps]";
            m_strPerTime = "1/" + m_strTime;
            m_strForceTime = m_strForce + "/" + m_strTime;
            m_strMomentTime = m_strMoment + "/" + m_strTime;
            // Builds a label such as " [cm/sec²]/sec", with a leading space.
            m_strAccelTime = " [" + m_strGravity + "]/" + m_strTime;
            m_strFrequency = "rad/" + m_strTime;
            m_strL6 = m_strLength + m_str6;
        }

        /// <summary>
        /// Pushes the current index, the current factors and the previous factors onto three
        /// parallel lists and advances the counter. Each call must later be matched by one
        /// RestoreUnitChangeFactor.
        /// </summary>
        public void SaveUnitChangeFactor()
        {
            m_nUnitChangeIndex++;

            m_arUnitIndexCurrent.Add(m_UnitIndex_Current);
            m_arUnitConvertCurrent.Add(m_UnitConvert_Current);
            m_arUnitConvertPrevious.Add(m_UnitConvert_Previous);
        }

        /// <summary>
        /// Pops the entry pushed most recently, so saves and restores pair up last in, first out.
        /// Only the index and the two factor sets come back. The static labels and the current name
        /// table are left as they are, so the labels keep showing the units set last until
        /// SetUnitIndexCurrent runs again. Calling this more times than SaveUnitChangeFactor drives
        /// the counter below zero before the lists are indexed.
        /// </summary>
        public void RestoreUnitChangeFactor()
        {
            m_nUnitChangeIndex--;
            m_UnitIndex_Current = m_arUnitIndexCurrent[m_nUnitChangeIndex];
            m_arUnitIndexCurrent.RemoveAt(m_nUnitChangeIndex);
            m_UnitConvert_Current = m_arUnitConvertCurrent[m_nUnitChangeIndex];
            m_arUnitConvertCurrent.RemoveAt(m_nUnitChangeIndex);
            m_UnitConvert_Previous = m_arUnitConvertPrevious[m_nUnitChangeIndex];
            m_arUnitConvertPrevious.RemoveAt(m_nUnitChangeIndex);
        }

        /// <summary>
        /// Returns the multiplier that turns a value in the current units into base units (metres
        /// and newtons) for the given quantity type. Angle, temperature, time, rate and frequency
        /// types, and any unknown code, return 1.0, so those values pass through unscaled.
        /// </summary>
        public double GetConvertFactorCurrent(int nUnitType)
        {
            double dblConvert;

            switch (nUnitType)
            {
                case (int)CommandInfo.UNIT_NONE:
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_LENGTH:
                    dblConvert = m_UnitConvert_Current.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_FORCE:
                    dblConvert = m_UnitConvert_Current.dblBase_Force;
                    break;

                case (int)CommandInfo.UNIT_DEGREE:     // for Angle [deg]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_RADIAN:     // for Angle [rad]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_TEMPERATURE:    // for Temperature [T]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_AREA:       // for Area(Cross sectional) [L2] B
                    dblConvert = m_UnitConvert_Current.dblBase_Area;
                    break;

                case (int)CommandInfo.UNIT_VOLUME:     // for Volume [L3] 
                    dblConvert = m_UnitConvert_Current.dblBase_Volume;
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_BEND:      // for Modulus of Rigidity [L4]   I B
                    dblConvert = m_UnitConvert_Current.dblBase_Stif;
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_WARP:      // for Moment        [FL]         Sw B
                    dblConvert = m_UnitConvert_Current.dblBase_Moment;
                    break;

                case (int)CommandInfo.UNIT_WARPING_STIF:          // for Distributed Load    [F/L]      Iw B
                    dblConvert = m_UnitConvert_Current.dblBase_UnitForce;
                    break;

                case (int)CommandInfo.UNIT_DIST_MOMENT:        // for Distributed Moment  [F/L*L]    Per Unit Moment
                    dblConvert = m_UnitConvert_Current.dblBase_UnitMoment;
                    break;

                case (int)CommandInfo.UNIT_ROT_SPRING:         // for Rotational Spring   [FL/Rad]   M B
                    dblConvert = m_UnitConvert_Current.dblBase_RoSpring;
                    break;

                case (int)CommandInfo.UNIT_CP_SPRING:          // for Spring Const /  Sub Grade   [F/Rad]
                    dblConvert = m_UnitConvert_Current.dblBase_CpSpring;
                    break;

                case (int)CommandInfo.UNIT_STRESS:             // for Stress / Allow      [F/L2]   Fs B
                    dblConvert = m_UnitConvert_Current.dblBase_Stress;
                    break;

                case (int)CommandInfo.UNIT_DENSITY:            // for For mass Den / Unit Weight [F/L3]
                    dblConvert = m_UnitConvert_Current.dblBase_Density;
                    break;

                case (int)CommandInfo.UNIT_THERMAL:            // for Thermal Expan Coeff    [1/T]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_TIME:               // for Time
                    dblConvert = 1.0;
                    break;

                // Acceleration types use only the length factor, because time is always in seconds
                // with factor 1.0. With cm, 981 cm/sec² becomes 9.81.
                case (int)CommandInfo.UNIT_ACCEL_GRAVITY:      // for gravity acceleration
                    dblConvert = m_UnitConvert_Current.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_ACCEL_NOR:          // for acceleration        [L/sec2]
                    dblConvert = m_UnitConvert_Current.dblBase_Length;
                    break;

                // The mass types reuse force-based factors, matching their force/g labels. Mass
                // uses the force-per-length factor, rotational mass the moment factor, line mass
                // the stress factor and area mass the density factor.
                case (int)CommandInfo.UNIT_MASS:               // for mass                [M]
                    dblConvert = m_UnitConvert_Current.dblBase_UnitForce;
                    break;

                case (int)CommandInfo.UNIT_ROT_MASS:           // for m.m.i               [M*L^2]
                    dblConvert = m_UnitConvert_Current.dblBase_Moment;
                    break;

                case (int)CommandInfo.UNIT_LINE_MASS:          // for line mass density   [M/L]
                    dblConvert = m_UnitConvert_Current.dblBase_Stress;
                    break;

                case (int)CommandInfo.UNIT_AREA_MASS:          // for area mass density   [M/L^2]
                    dblConvert = m_UnitConvert_Current.dblBase_Density;
                    break;

                case (int)CommandInfo.UNIT_CPS:                // for Nun Per second
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_PERTIME:            // for Num Per time
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_FORCETIME:          // for [F]/[T]
                    dblConvert = m_UnitConvert_Current.dblBase_Force;
                    break;

                case (int)CommandInfo.UNIT_MOMENTTIME:         // for [FL]/[T]
                    dblConvert = m_UnitConvert_Current.dblBase_Moment;
                    break;

                case (int)CommandInfo.UNIT_ACCELN_GRAVITY:     // for acceleration        [gal]
                    dblConvert = m_UnitConvert_Current.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_FREQUENCY:          // for frequency           [Hz(rd/sec)]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_L6:                 // for [L]^6
                    dblConvert = m_UnitConvert_Current.dblBase_Length6;
                    break;

                // Unknown codes scale by 1.0, so ConvertUnitDataIn and ConvertUnitDataOut return
                // such values unchanged.
                default:
                    dblConvert = 1.0;
                    break;
            }

            return dblConvert;
        }

        /// <summary>
        /// Same type-to-factor mapping as GetConvertFactorCurrent, but it reads the snapshot taken
        /// at the start of the last SetUnitIndexCurrent call, or the one put back by
        /// RestoreUnitChangeFactor. Both switches need the same cases for the Previous conversions
        /// to be consistent.
        /// </summary>
        public double GetConvertFactorPrevious(int nUnitType)
        {
            double dblConvert;

            switch (nUnitType)
            {
                case (int)CommandInfo.UNIT_NONE:
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_LENGTH:
                    dblConvert = m_UnitConvert_Previous.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_FORCE:
                    dblConvert = m_UnitConvert_Previous.dblBase_Force;
                    break;

                case (int)CommandInfo.UNIT_DEGREE:     // for Angle [deg]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_RADIAN:     // for Angle [rad]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_TEMPERATURE:    // for Temperature [T]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_AREA:       // for Area(Cross sectional) [L2] B
                    dblConvert = m_UnitConvert_Previous.dblBase_Area;
                    break;

                case (int)CommandInfo.UNIT_VOLUME:     // for Volume [L3] 
                    dblConvert = m_UnitConvert_Previous.dblBase_Volume;
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_BEND:      // for Modulus of Rigidity [L4]   I B
                    dblConvert = m_UnitConvert_Previous.dblBase_Stif;
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_WARP:      // for Moment        [FL]         Sw B
                    dblConvert = m_UnitConvert_Previous.dblBase_Moment;
                    break;

                case (int)CommandInfo.UNIT_WARPING_STIF:          // for Distributed Load    [F/L]      Iw B
                    dblConvert = m_UnitConvert_Previous.dblBase_UnitForce;
                    break;

                case (int)CommandInfo.UNIT_DIST_MOMENT:        // for Distributed Moment  [F/L*L]    Per Unit Moment
                    dblConvert = m_UnitConvert_Previous.dblBase_UnitMoment;
                    break;

                case (int)CommandInfo.UNIT_ROT_SPRING:         // for Rotational Spring   [FL/Rad]   M B
                    dblConvert = m_UnitConvert_Previous.dblBase_RoSpring;
                    break;

                case (int)CommandInfo.UNIT_CP_SPRING:          // for Spring Const /  Sub Grade   [F/Rad]
                    dblConvert = m_UnitConvert_Previous.dblBase_CpSpring;
                    break;

                case (int)CommandInfo.UNIT_STRESS:             // for Stress / Allow      [F/L2]   Fs B
                    dblConvert = m_UnitConvert_Previous.dblBase_Stress;
                    break;

                case (int)CommandInfo.UNIT_DENSITY:            // for For mass Den / Unit Weight [F/L3]
                    dblConvert = m_UnitConvert_Previous.dblBase_Density;
                    break;

                case (int)CommandInfo.UNIT_THERMAL:            // for Thermal Expan Coeff    [1/T]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_TIME:               // for Time
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_ACCEL_GRAVITY:      // for gravity acceleration
                    dblConvert = m_UnitConvert_Previous.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_ACCEL_NOR:          // for acceleration        [L/sec2]
                    dblConvert = m_UnitConvert_Previous.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_MASS:               // for mass                [M]
                    dblConvert = m_UnitConvert_Previous.dblBase_UnitForce;
                    break;

                case (int)CommandInfo.UNIT_ROT_MASS:           // for m.m.i               [M*L^2]
                    dblConvert = m_UnitConvert_Previous.dblBase_Moment;
                    break;

                case (int)CommandInfo.UNIT_LINE_MASS:          // for line mass density   [M/L]
                    dblConvert = m_UnitConvert_Previous.dblBase_Stress;
                    break;

                case (int)CommandInfo.UNIT_AREA_MASS:          // for area mass density   [M/L^2]
                    dblConvert = m_UnitConvert_Previous.dblBase_Density;
                    break;

                case (int)CommandInfo.UNIT_CPS:                // for Nun Per second
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_PERTIME:            // for Num Per time
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_FORCETIME:          // for [F]/[T]
                    dblConvert = m_UnitConvert_Previous.dblBase_Force;
                    break;

                case (int)CommandInfo.UNIT_MOMENTTIME:         // for [FL]/[T]
                    dblConvert = m_UnitConvert_Previous.dblBase_Moment;
                    break;

                case (int)CommandInfo.UNIT_ACCELN_GRAVITY:     // for acceleration        [gal]
                    dblConvert = m_UnitConvert_Previous.dblBase_Length;
                    break;

                case (int)CommandInfo.UNIT_FREQUENCY:          // for frequency           [Hz(rd/sec)]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_L6:                 // for [L]^6
                    dblConvert = m_UnitConvert_Previous.dblBase_Length6;
                    break;

                default:
                    dblConvert = 1.0;
                    break;
            }

            return dblConvert;
        }

        /// <summary>
        /// Computes the base-unit multiplier for any force index and length index in the current
        /// name table, instead of using the stored current factors. The formulas mirror
        /// SetUnitIndexCurrent, so passing the current indexes gives the same factor as
        /// GetConvertFactorCurrent. Example: nForce 5 (kip) with nLength 3 (in) for UNIT_STRESS
        /// gives 4448.223 / 0.0254², about 6.895e6.
        /// </summary>
        public double GetConvertFactorTgtUnit(int nForce, int nLength, int nUnitType)
        {
            double dblConvert;

            switch (nUnitType)
            {
                case (int)CommandInfo.UNIT_NONE:
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_LENGTH:
                    dblConvert = m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_FORCE:
                    dblConvert = m_UnitName_Current.dblForce[nForce];
                    break;

                case (int)CommandInfo.UNIT_DEGREE:     // for Angle [deg]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_RADIAN:     // for Angle [rad]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_TEMPERATURE:    // for Temperature [T]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_AREA:       // for Area(Cross sectional) [L2] B
                    dblConvert = System.Math.Pow(m_UnitName_Current.dblLength[nLength], 2);
                    break;

                case (int)CommandInfo.UNIT_VOLUME:     // for Volume [L3] 
                    dblConvert = System.Math.Pow(m_UnitName_Current.dblLength[nLength], 3);
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_BEND:      // for Modulus of Rigidity [L4]   I B
                    dblConvert = System.Math.Pow(m_UnitName_Current.dblLength[nLength], 4);
                    break;

                case (int)CommandInfo.UNIT_SECT_DEP_WARP:      // for Moment        [FL]         Sw B
                    dblConvert = m_UnitName_Current.dblForce[nForce] * m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_WARPING_STIF:          // for Distributed Load    [F/L]      Iw B
                    dblConvert = m_UnitName_Current.dblForce[nForce] / m_UnitName_Current.dblLength[nLength];
                    break;

                // The length factor cancels, leaving the force factor, as in SetUnitIndexCurrent.
                case (int)CommandInfo.UNIT_DIST_MOMENT:        // for Distributed Moment  [F/L*L]    Per Unit Moment
                    dblConvert = m_UnitName_Current.dblForce[nForce] * m_UnitName_Current.dblLength[nLength] / m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_ROT_SPRING:         // for Rotational Spring   [FL/Rad]   M B
                    dblConvert = m_UnitName_Current.dblForce[nForce] * m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_CP_SPRING:          // for Spring Const /  Sub Grade   [F/Rad]
                    dblConvert = m_UnitName_Current.dblForce[nForce];
                    break;

                case (int)CommandInfo.UNIT_STRESS:             // for Stress / Allow      [F/L2]   Fs B
                    dblConvert = m_UnitName_Current.dblForce[nForce] / System.Math.Pow(m_UnitName_Current.dblLength[nLength], 2);
                    break;

                case (int)CommandInfo.UNIT_DENSITY:            // for For mass Den / Unit Weight [F/L3]
                    dblConvert = m_UnitName_Current.dblForce[nForce] / System.Math.Pow(m_UnitName_Current.dblLength[nLength], 3);
                    break;

                case (int)CommandInfo.UNIT_THERMAL:            // for Thermal Expan Coeff    [1/T]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_TIME:               // for Time
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_ACCEL_GRAVITY:      // for gravity acceleration
                    dblConvert = m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_ACCEL_NOR:          // for acceleration        [L/sec2]
                    dblConvert = m_UnitName_Current.dblLength[nLength];
                    break;

                // Force divided by length, which is the same factor GetConvertFactorCurrent
                // returns for mass.
                case (int)CommandInfo.UNIT_MASS:               // for mass                [M]
                    dblConvert = m_UnitName_Current.dblForce[nForce] / m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_ROT_MASS:           // for m.m.i               [M*L^2]
                    dblConvert = m_UnitName_Current.dblForce[nForce] * m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_LINE_MASS:          // for line mass density   [M/L]
                    dblConvert = m_UnitName_Current.dblForce[nForce] / System.Math.Pow(m_UnitName_Current.dblLength[nLength], 2);
                    break;

                case (int)CommandInfo.UNIT_AREA_MASS:          // for area mass density   [M/L^2]
                    dblConvert = m_UnitName_Current.dblForce[nForce] / System.Math.Pow(m_UnitName_Current.dblLength[nLength], 3);
                    break;

                case (int)CommandInfo.UNIT_CPS:                // for Nun Per second
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_PERTIME:            // for Num Per time
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_FORCETIME:          // for [F]/[T]
                    dblConvert = m_UnitName_Current.dblForce[nForce];
                    break;

                case (int)CommandInfo.UNIT_MOMENTTIME:         // for [FL]/[T]
                    dblConvert = m_UnitName_Current.dblForce[nForce] * m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_ACCELN_GRAVITY:     // for acceleration        [gal]
                    dblConvert = m_UnitName_Current.dblLength[nLength];
                    break;

                case (int)CommandInfo.UNIT_FREQUENCY:          // for frequency           [Hz(rd/sec)]
                    dblConvert = 1.0;
                    break;

                case (int)CommandInfo.UNIT_L6:                 // for [L]^6
                    dblConvert = System.Math.Pow(m_UnitName_Current.dblLength[nLength], 6);
                    break;

                default:
                    dblConvert = 1.0;
                    break;
            }

            return dblConvert;
        }

        /// <summary>
        /// Rescales a value from the current units into the units named by the target force and
        /// length indexes. It goes through base units: the value times the current factor, divided
        /// by the target factor. Example: current force kN (1000) with target N (1.0) turns 3 into
        /// 3000.
        /// </summary>
        public double ConvertCurUnitData2TgtUnit(int nTgtUnitF, int nTgtUnitL, int nUnitType, double dblData)
        {
            double dblSrcConvert = GetConvertFactorCurrent(nUnitType);
            double dblTgtConvert = GetConvertFactorTgtUnit(nTgtUnitF, nTgtUnitL, nUnitType);

            // When the two factors are exactly equal, the value is returned as given, skipping a
            // multiply and divide that could change the last bits of the result.
            if (dblSrcConvert == dblTgtConvert)
            {
                return dblData;
            }

            return (dblData * (dblSrcConvert / dblTgtConvert));
        }

        /// <summary>
        /// Inverse of ConvertCurUnitData2TgtUnit: it takes a value in the target units back into
        /// the current units. With the same kN/N example, 3000 becomes 3.
        /// </summary>
        public double ConvertTgtUnitData2CurUnit(int nTgtUnitF, int nTgtUnitL, int nUnitType, double dblData)
        {
            double dblSrcConvert = GetConvertFactorCurrent(nUnitType);
            double dblTgtConvert = GetConvertFactorTgtUnit(nTgtUnitF, nTgtUnitL, nUnitType);

            if (dblSrcConvert == dblTgtConvert)
            {
                return dblData;
            }

            return (dblData * (dblTgtConvert / dblSrcConvert));
        }

        /// <summary>
        /// Converts between two arbitrary index pairs, both looked up in the current name table.
        /// This is independent of the current choice, and there is no equal-factor shortcut.
        /// Example: 12 in to ft gives 12 × 0.0254 / 0.3048 = 1.
        /// </summary>
        public double ConvertSrcUnitData2TgtUnit(int nTgtUnitF, int nTgtUnitL, int nSrcUnitF, int nSrcUnitL, int nUnitType, double dblData)
        {
            double dblSrcConvert = GetConvertFactorTgtUnit(nSrcUnitF, nSrcUnitL, nUnitType);
            double dblTgtConvert = GetConvertFactorTgtUnit(nTgtUnitF, nTgtUnitL, nUnitType);

            return (dblData * dblSrcConvert / dblTgtConvert);
        }

        /// <summary>
        /// Value in current units to base units. With cm, 25 becomes 0.25.
        /// </summary>
        public double ConvertUnitDataIn(int nUnitType, double dblData)
        {
            return (dblData * GetConvertFactorCurrent(nUnitType));
        }

        /// <summary>
        /// Base units to current units. It divides by the current factor, so with cm, 0.25 becomes
        /// 25. A zero factor, which comes from an empty table slot, makes the division give
        /// infinity or NaN.
        /// </summary>
        public double ConvertUnitDataOut(int nUnitType, double dblData)
        {
            return (dblData / GetConvertFactorCurrent(nUnitType));
        }

        /// <summary>
        /// Rescales a value still expressed in the units in force before the last change into the
        /// current units. It multiplies by the previous factor to reach base units and then divides
        /// by the current factor. Example: from mm to cm, 50 becomes 0.05 and then 5.
        /// </summary>
        public double ConvertUnitDataPrevious(int nUnitType, double dblData)
        {
            return ConvertUnitDataOut(nUnitType, (dblData * GetConvertFactorPrevious(nUnitType)));
        }

        /// <summary>
        /// Length-only form of ConvertUnitDataIn, reading the current length factor directly.
        /// </summary>
        public double ConvertUnitLengthIn(double dblData)
        {
            return (dblData * m_UnitConvert_Current.dblBase_Length);
        }

        /// <summary>
        /// Length-only form of ConvertUnitDataOut.
        /// </summary>
        public double ConvertUnitLengthOut(double dblData)
        {
            return (dblData / m_UnitConvert_Current.dblBase_Length);
        }

        /// <summary>
        /// Length-only form of ConvertUnitDataPrevious. For example, from ft to m, 10 becomes
        /// 3.048.
        /// </summary>
        public double ConvertUnitLengthPrevious(double dblData)
        {
            return ConvertUnitLengthOut(dblData * m_UnitConvert_Previous.dblBase_Length);
        }

        /// <summary>
        /// Force-only form of ConvertUnitDataIn. With kgf, 2 becomes 19.6133 N.
        /// </summary>
        public double ConvertUnitForceIn(double dblData)
        {
            return (dblData * m_UnitConvert_Current.dblBase_Force);
        }

        /// <summary>
        /// Force-only form of ConvertUnitDataOut.
        /// </summary>
        public double ConvertUnitForceOut(double dblData)
        {
            return (dblData / m_UnitConvert_Current.dblBase_Force);
        }

        /// <summary>
        /// Force-only form of ConvertUnitDataPrevious. For example, from kN to N, 1.5 becomes 1500.
        /// </summary>
        public double ConvertUnitForcePrevious(double dblData)
        {
            return ConvertUnitForceOut(dblData * m_UnitConvert_Previous.dblBase_Force);
        }
    }
}
