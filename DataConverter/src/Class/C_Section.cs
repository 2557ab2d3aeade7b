/*
 * Gives typed access to the section table in the model database, plus helpers that turn a stored
 * section into offsets. GetOffset loads a section by key and builds a box centred on the origin
 * from its shape sizes through GetSectionBoundary. It then picks a reference point on that box, or
 * at the centroid, from OffsetPoint and the user offset options, and returns the vector from that
 * point to the origin. GetOffset_Old builds a similar vector from the Cyp, Cym, Czp and Czm values
 * in SectI.Stiffness. GetOffsetLengthCenterTop picks a half size from a beta angle, and the
 * remaining methods box their arguments and defer to ClassBase.
 */
using System;
using NORBEVIA.MathLib;
using Point3D = NORBEVIA.MathLib.Point3D;
using Base = NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_Section : Base.ClassBase
    {
        static C_Section _instance;
        public C_Section()
        {
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(ModelDB.Name);
            this.tableName = TableNameDic.SectionTableName;
        }
        
        /// <summary>
        /// Each read builds a new C_Section and overwrites _instance, so two reads return two
        /// different objects.
        /// </summary>
        public static C_Section INSTANCE
        {
            get
            {
                _instance = new C_Section();
                return _instance;
            }
        }
        
        public bool Add(S_Section_K key, S_Section_D data)
        {
            return Add((Object)key, (Object)data);
        }

        public bool Add(Record.R_Section rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }

        /// <summary>
        /// data keeps its incoming value when the key is not found; otherwise the boxed result is
        /// unboxed to S_Section_D.
        /// </summary>
        public bool Get(S_Section_K key, ref S_Section_D data)
        {
            Object ob = new Object();
            if (!Get((Object)key, ref ob))
                return false;
            data = (S_Section_D)ob;
            return true;
        }

        /// <summary>
        /// Returns early and leaves ex and ey as passed in when the key is not found, when SType is
        /// neither 1 nor 2, or when the shape has no entry in GetSectionBoundary, so callers should
        /// preset both.
        /// </summary>
        public void GetOffset(S_Section_K key, ref double ex, ref double ey)
        {
            S_Section_D sect = new S_Section_D();
            C_Section cSection = new C_Section();
            if (!cSection.Get(key, ref sect))
                return;

            if (sect.SType != 1 && sect.SType != 2)
                return;

            // ptActual stays at the origin, so the result at the end is just the negated reference
            // point: ex = -ptRef.x and ey = -ptRef.y.
            Point3D ptActual = new Point3D(0, 0, 0);
            Point3D ptCentoid = new Point3D(0, 0, 0);
            // Design.YBar becomes the centroid x and Design.ZBar its y.
            ptCentoid.x = sect.Design.YBar;
            ptCentoid.y = sect.Design.ZBar;

            // These seeds are overwritten when GetSectionBoundary succeeds; when it fails the
            // method returns before using them.
            double maxX = Double.MinValue;
            double maxY = Double.MinValue;
            double minX = Double.MaxValue;
            double minY = Double.MaxValue;

            if (!GetSectionBoundary(sect, ref maxX, ref maxY, ref minX, ref minY))
                return;

            Point3D ptRef = new Point3D(0, 0, 0);

            // Each case takes x from minX or maxX, or for cases 2 and 8 from the centroid or 0,
            // and y from maxY or minY, or for cases 4 and 6 from the centroid or 0. When
            // HorzOffsetOpt or VertOffsetOpt is 1, UserOffsetRef 0 measures UserDefOffsetY[0] or
            // UserDefOffsetZ[0] from the centroid. UserOffsetRef 1 measures it from the box edge,
            // moving a positive offset toward the middle, and any other UserOffsetRef keeps the
            // edge value. An OffsetPoint outside 1 to 9 leaves ptRef at the origin, giving ex = ey
            // = 0.
            switch (sect.OffsetPoint)
            {
                //TOP_RIGHT = 1,    TOP_CENTER = 2,    TOP_LEFT = 3,
                //CEN_RIGHT = 4,    CEN_CENTER = 5,    CEN_LEFT = 6,
                //BOT_RIGHT = 7,    BOT_CENTER = 8,    BOT_LEFT = 9

                case 1:
                    // Example: an H shape 400 deep and 250 wide gives minX = -125 and maxY = 200.
                    // With HorzOffsetOpt 1, UserOffsetRef 1 and UserDefOffsetY[0] = 25, x becomes
                    // -100, so ex = 100 and ey = -200.
                    ptRef.x = minX;
                    ptRef.y = maxY;
                    if (sect.HorzOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.x = ptCentoid.x + -1 * sect.UserDefOffsetY[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.x = ptRef.x + sect.UserDefOffsetY[0];
                    }
                    if (sect.VertOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.y = ptCentoid.y + sect.UserDefOffsetZ[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.y = ptRef.y + -1 * sect.UserDefOffsetZ[0];
                    }
                    break;

                case 2:
                    ptRef.y = maxY;
                    // OffsetCenter 0 uses the centroid x; any other value ends with x = 0, the
                    // middle of the box.
                    if (sect.OffsetCenter == 0)
                        ptRef.x = ptCentoid.x;
                    else if (sect.OffsetCenter == 1)
                        ptRef.x = 0;
                    if (sect.VertOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.y = ptCentoid.y + sect.UserDefOffsetZ[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.y = ptRef.y + -1 * sect.UserDefOffsetZ[0];
                    }
                    break;

                case 3:
                    // This case starts at maxX, so an edge-based horizontal offset is subtracted
                    // to move toward the middle, while a centroid-based one is added.
                    ptRef.x = maxX;
                    ptRef.y = maxY;
                    if (sect.HorzOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.x = ptCentoid.x + sect.UserDefOffsetY[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.x = ptRef.x + -1 * sect.UserDefOffsetY[0];
                    }
                    if (sect.VertOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.y = ptCentoid.y + sect.UserDefOffsetZ[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.y = ptRef.y + -1 * sect.UserDefOffsetZ[0];
                    }
                    break;

                case 4:
                    ptRef.x = minX;
                    if (sect.OffsetCenter == 0)
                        ptRef.y = ptCentoid.y;
                    else if (sect.OffsetCenter == 1)
                        ptRef.y = 0;
                    if (sect.HorzOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.x = ptCentoid.x + -1 * sect.UserDefOffsetY[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.x = ptRef.x + sect.UserDefOffsetY[0];
                    }
                    break;

                case 5:
                    // Only OffsetCenter 0 moves the reference to the centroid; any other value
                    // keeps the origin, so ex and ey come out 0. No user offset is applied in this
                    // case.
                    if (sect.OffsetCenter == 0)
                        ptRef = ptCentoid;
                    break;

                case 6:
                    ptRef.x = maxX;
                    if (sect.OffsetCenter == 0)
                        ptRef.y = ptCentoid.y;
                    else if (sect.OffsetCenter == 1)
                        ptRef.y = 0;
                    if (sect.HorzOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.x = ptCentoid.x + sect.UserDefOffsetY[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.x = ptRef.x + -1 * sect.UserDefOffsetY[0];
                    }
                    break;

                case 7:
                    // Cases 7 to 9 start at minY, so the vertical offset signs are the reverse of
                    // cases 1 to 3: centroid y minus the offset, or minY plus it.
                    ptRef.x = minX;
                    ptRef.y = minY;
                    if (sect.HorzOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.x = ptCentoid.x + -1 * sect.UserDefOffsetY[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.x = ptRef.x + sect.UserDefOffsetY[0];
                    }
                    if (sect.VertOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.y = ptCentoid.y + -1 * sect.UserDefOffsetZ[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.y = ptRef.y + sect.UserDefOffsetZ[0];
                    }
                    break;

                case 8:
                    ptRef.y = minY;
                    if (sect.OffsetCenter == 0)
                        ptRef.x = ptCentoid.x;
                    else if (sect.OffsetCenter == 1)
                        ptRef.x = 0;
                    if (sect.VertOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.y = ptCentoid.y + -1 * sect.UserDefOffsetZ[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.y = ptRef.y + sect.UserDefOffsetZ[0];
                    }
                    break;

                case 9:
                    ptRef.x = maxX;
                    ptRef.y = minY;
                    if (sect.HorzOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.x = ptCentoid.x + sect.UserDefOffsetY[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.x = ptRef.x + -1 * sect.UserDefOffsetY[0];
                    }
                    if (sect.VertOffsetOpt == 1)
                    {
                        if (sect.UserOffsetRef == 0)
                            ptRef.y = ptCentoid.y + -1 * sect.UserDefOffsetZ[0];
                        else if (sect.UserOffsetRef == 1)
                            ptRef.y = ptRef.y + sect.UserDefOffsetZ[0];
                    }
                    break;
            }
            ex = ptActual.x - ptRef.x;
            ey = ptActual.y - ptRef.y;
        }

        /// <summary>
        /// Returns a box centred on the origin that reaches half of horz and half of vert each way.
        /// Most shape codes take sizes from SectI, and the codes in the last two groups take them
        /// from SectJ. An unlisted shape returns false and leaves all four bounds untouched.
        /// </summary>
        public bool GetSectionBoundary(S_Section_D data, ref double maxX, ref double maxY, ref double minX, ref double minY)
        {
            double horz = 0;
            double vert = 0;

            switch (data.Shape)
            {
                case "L":
                case "T":
                case "B":
                case "SB":
                case "OCT":
                case "CC":
                case "UP":
                case "SBSF":
                    vert = data.SectI.Size[0];
                    horz = data.SectI.Size[1];
                    break;
                case "C":
                case "H":
                    vert = data.SectI.Size[0];
                    // The width is the larger of Size[1] and Size[4]. Example: Size[0] = 400,
                    // Size[1] = 200 and Size[4] = 250 give horz 250 and vert 400, so the box spans
                    // x -125 to 125 and y -200 to 200.
                    horz = (data.SectI.Size[4] > data.SectI.Size[1]) ? data.SectI.Size[4] : data.SectI.Size[1];
                    break;
                case "P":
                case "SR":
                case "SPSF":
                    vert = data.SectI.Size[0];
                    horz = data.SectI.Size[0];
                    break;
                case "2L":
                case "CL":
                case "2C":
                    vert = data.SectI.Size[0];
                    // The width is two Size[1] widths plus Size[4]; for example 100, 100 and 10
                    // give horz 210.
                    horz = data.SectI.Size[1] * 2 + (data.SectI.Size[4]);
                    break;
                case "URIB":
                    vert = data.SectI.Size[0];
                    horz = (data.SectI.Size[2] > data.SectI.Size[1]) ? data.SectI.Size[2] : data.SectI.Size[1];
                    break;
                case "UDT":
                    vert = data.SectI.Size[0];
                    horz = (data.SectI.Size[1] + data.SectI.Size[2] + data.SectI.Size[3]);
                    break;
                case "RBO":
                case "RBC":
                case "RPO":
                case "RPC":
                case "EBC":
                case "RHB":
                case "RH2T":
                case "RHT":
                    vert = data.SectJ.Size[0];
                    horz = data.SectJ.Size[1];
                    break;

                case "CBO":
                case "CBC":
                case "CPO":
                case "CPC":
                case "EPC":
                case "CHB":
                    vert = data.SectJ.Size[0];
                    horz = data.SectJ.Size[0];
                    break;

                default:
                    return false;
            }
            maxX = horz * 0.5;
            maxY = vert * 0.5;
            minX = horz * -0.5;
            minY = vert * -0.5;

            return true;
        }

        /// <summary>
        /// Takes ex from Cyp or the negated Cym, and ey from Czp or the negated Czm, with 0 on the
        /// centre row and column; it then negates both. An OffsetPoint outside 1 to 9 keeps the
        /// caller's values, which are then negated.
        /// </summary>
        public void GetOffset_Old(S_Section_K key, ref double ex, ref double ey)
        {
            S_Section_D sect = new S_Section_D();
            C_Section cSection = new C_Section();
            cSection.Get(key, ref sect);

            //TOP_RIGHT = 1,    TOP_CENTER = 2,    TOP_LEFT = 3,
            //CEN_RIGHT = 4,    CEN_CENTER = 5,    CEN_LEFT = 6,
            //BOT_RIGHT = 7,    BOT_CENTER = 8,    BOT_LEFT = 9
            switch (sect.OffsetPoint)
            {
                case 1:
                    ex = sect.SectI.Stiffness.Cyp;
                    ey = sect.SectI.Stiffness.Czp;
                    break;
                case 2:
                    ex = 0;
                    ey = sect.SectI.Stiffness.Czp;
                    break;
                case 3:
                    ex = sect.SectI.Stiffness.Cym * -1;
                    ey = sect.SectI.Stiffness.Czp;
                    break;
                case 4:
                    ex = sect.SectI.Stiffness.Cyp;
                    ey = 0;
                    break;
                case 5:
                    ex = 0;
                    ey = 0;
                    break;
                case 6:
                    ex = sect.SectI.Stiffness.Cym * -1;
                    ey = 0;
                    break;
                case 7:
                    ex = sect.SectI.Stiffness.Cyp;
                    ey = sect.SectI.Stiffness.Czm * -1;
                    break;
                case 8:
                    ex = 0;
                    ey = sect.SectI.Stiffness.Czm * -1;
                    break;
                case 9:
                    ex = sect.SectI.Stiffness.Cym * -1;
                    ey = sect.SectI.Stiffness.Czm * -1;
                    break;
            }
            // Example: OffsetPoint 3 with Cym = 120 and Czp = 200 gives ex = -120 and ey = 200
            // from the switch, then 120 and -200 after this step.
            ex *= -1;
            ey *= -1;
            // A user offset replaces the computed value instead of adding to it: sgn is -1 for
            // OffsetPoint 3, 6 or 9, which gives ex = UserDefOffsetY[0], and every other point
            // gives its negation.
            if (sect.HorzOffsetOpt == 1)
            {
                var sgn = (sect.OffsetPoint == 3 || sect.OffsetPoint == 6 || sect.OffsetPoint == 9) ? -1 : 1;
                ex = -sect.UserDefOffsetY[0] * sgn;
            }
            // OffsetPoint 7, 8 and 9 give ey = UserDefOffsetZ[0]; every other point gives its
            // negation.
            if (sect.VertOffsetOpt == 1)
            {
                var sgn = (sect.OffsetPoint == 7 || sect.OffsetPoint == 8 || sect.OffsetPoint == 9) ? -1 : 1;
                ey = -sect.UserDefOffsetZ[0] * sgn;
            }
        }

        /// <summary>
        /// Returns Czp or Size[0] * 0.5 when the reduced angle is within ±45 degrees, and Cyp or
        /// Size[1] * 0.5 otherwise. The shapes in the last two groups use Size[0] * 0.5 at every
        /// angle.
        /// </summary>
        public double GetOffsetLengthCenterTop(S_Section_K key, double betaAngle)
        {
            S_Section_D sect = new S_Section_D();
            C_Section cSection = new C_Section();
            cSection.Get(key, ref sect);
            // Angles are reduced first by % 360, which keeps the sign. Any magnitude above 90 then
            // becomes 180 - |a|, so 135 becomes 45 and -135 also becomes 45.
            betaAngle %= 360;
            // Example: 200 stays 200 after % 360 and then becomes -20, which is within ±45; -270
            // becomes -90, which falls outside.
            betaAngle = (Math.Abs(betaAngle) <= 90) ? betaAngle : 180 - Math.Abs(betaAngle);
            double maxLength = 0;
            // Any SType other than 2 reads the stiffness values. SType 2 reads the shape sizes,
            // and a shape not listed below returns 0.
            if (sect.SType != 2)
            {
                if (betaAngle <= 45.0 && betaAngle >= -45.0)
                    maxLength = sect.SectI.Stiffness.Czp;
                else
                    maxLength = sect.SectI.Stiffness.Cyp;
            }
            else
            {
                switch (sect.Shape)
                {
                    case "RBO":
                    case "RBC":
                    case "RPO":
                    case "RPC":
                    case "RHB":
                    case "RH2T":
                    case "RHT":
                        if (betaAngle <= 45.0 && betaAngle >= -45.0)
                            maxLength = sect.SectJ.Size[0] * 0.5;
                        else
                            maxLength = sect.SectJ.Size[1] * 0.5;
                        break;
                    case "EBC":
                    case "SBSF":
                        if (betaAngle <= 45.0 && betaAngle >= -45.0)
                            maxLength = sect.SectI.Size[0] * 0.5;
                        else
                            maxLength = sect.SectI.Size[1] * 0.5;
                        break;
                    case "CBO":
                    case "CBC":
                    case "CPO":
                    case "CPC":
                    case "CHB":
                        maxLength = sect.SectJ.Size[0] * 0.5;
                        break;
                    case "EPC":
                    case "SPSF":
                        maxLength = sect.SectI.Size[0] * 0.5;
                        break;
                }
            }
            return maxLength;
        }

        public bool Delete(S_Section_K key)
        {
            return Delete((Object)key);
        }

        public bool Delete(S_Section_K key, bool force)
        {
            return Delete((Object)key);
        }

        public bool Modify(S_Section_K key, S_Section_D data)
        {
            return Modify((Object)key,(Object) data);
        }

        public bool Contain(S_Section_K key, S_Section_D data)
        {
            return Contain((Object)key, (Object)data);
        }

        public bool Exist(S_Section_K key)
        {
            return Exist((Object)key);
        }

        /// <summary>
        /// Only wraps the id in a key and does not check that a section exists.
        /// </summary>
        public S_Section_K GetKey(uint id)
        {
            return new S_Section_K(id);
        }
    }
}
