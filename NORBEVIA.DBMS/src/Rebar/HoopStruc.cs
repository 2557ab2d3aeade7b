using System;
using System.IO;
using DBMS.AppDB.File;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Settings;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class HoopStruc
    {
        #region Public Class Properties
        /// <summary>
        /// Grade holds a material name. The Dia fields are keys into ParaManager.Instance.Rebars,
        /// and a key not found there makes the matching area 0. The Space fields are the divisors
        /// in the area formulas.
        /// </summary>
        public string Grade;
        public string Dia;
        public string Dia_EndI;
        public string Dia_EndJ;
        public string Dia_Jnt;
        public int Space;
        public int Space_EndI;
        public int Space_EndJ;
        public int Space_Jnt;

        private double _length_EndI;
        /// <summary>
        /// Read sets the end lengths only for files at or above the newer version threshold; for
        /// older files they keep their current value.
        /// </summary>
        public double Length_EndI
        {
            get { return _length_EndI; }
            set { _length_EndI = value; }
        }
        private double _length_EndJ;
        public double Length_EndJ
        {
            get { return _length_EndJ; }
            set { _length_EndJ = value; }
        }
        #endregion Public Class Properties

        #region Constructor/Destructor
        /// <summary>
        /// Needs ParaManager.Instance already loaded. The current rebar material code picks the
        /// RebarRefMap entry, except that the kRebarIS size code forces key 6, and Grade becomes
        /// the name of that entry's first material. Every HoopStruc1 built with its parameterless
        /// constructor runs this too.
        /// </summary>
        public HoopStruc()
        {
            int sCode = (int)(ParaManager.Instance.CurrentRebarMaterialCode);
            if (ParaManager.Instance.CurrentRebarSizeCode == RebarSizeCode.kRebarIS) sCode = 6;
            RebarReference refRebar = ParaManager.Instance.RebarRefMap[sCode];
            this.Grade = refRebar.RebarMatls[0].Name;
            this.Dia = string.Empty;
            this.Dia_EndI = string.Empty;
            this.Dia_EndJ = string.Empty;
            this.Space = 0;
            this.Space_EndI = 0;
            this.Space_EndJ = 0;
            this.Dia_Jnt = string.Empty;
            this.Space_Jnt = 0;
            this.Length_EndI = 0;
            this.Length_EndJ = 0;
        }

        /// <summary>
        /// One diameter and spacing are copied to every region, so EqualHoopThroughout is true for
        /// the result; the lengths keep their default 0.
        /// </summary>
        public HoopStruc(string grade, string dia, int space)
        {
            this.Grade = grade;
            this.Dia = dia;

            this.Dia_EndI = dia;
            this.Dia_EndJ = dia;
            this.Dia_Jnt = dia;

            this.Space = space;
            this.Space_EndI = space;
            this.Space_EndJ = space;
            this.Space_Jnt = space;
        }

        /// <summary>
        /// Both ends share dia_end and space_end. The joint fields are not set here, so Dia_Jnt
        /// stays null and Space_Jnt stays 0.
        /// </summary>
        public HoopStruc(string grade, string dia, string dia_end, int space, int space_end)
        {
            this.Grade = grade;
            this.Dia = dia;

            this.Dia_EndI = dia_end;
            this.Dia_EndJ = dia_end;

            this.Space = space;
            this.Space_EndI = space_end;
            this.Space_EndJ = space_end;
        }

        public HoopStruc(string grade, string dia, string dia_endI, string dia_endJ, int space, int space_endI, int space_endJ)
        {
            this.Grade = grade;
            this.Dia = dia;

            this.Dia_EndI = dia_endI;
            this.Dia_EndJ = dia_endJ;
            
            this.Space = space;
            this.Space_EndI = space_endI;
            this.Space_EndJ = space_endJ;
        }

        /// <summary>
        /// Full constructor that the copy constructor and Clone funnel into; it sets all nine
        /// grade, diameter and spacing fields but not the end lengths.
        /// </summary>
        public HoopStruc(string grade, string dia, string dia_endI, string dia_endJ, string dia_jnt, int space, int space_endI, int space_endJ, int space_jnt)
        {
            this.Grade = grade;
            this.Dia = dia;

            this.Dia_EndI = dia_endI;
            this.Dia_EndJ = dia_endJ;
            this.Dia_Jnt = dia_jnt;

            this.Space = space;
            this.Space_EndI = space_endI;
            this.Space_EndJ = space_endJ;
            this.Space_Jnt = space_jnt;
        }

        /// <summary>
        /// Copies through the full constructor, so a change there also changes what Clone produces.
        /// </summary>
        public HoopStruc(HoopStruc stl) :
            this(stl.Grade, stl.Dia, stl.Dia_EndI, stl.Dia_EndJ, stl.Dia_Jnt, stl.Space, stl.Space_EndI, stl.Space_EndJ, stl.Space_Jnt)
		{
        }
        #endregion Constructor/Destructor

        #region Public Methods
        /// <summary>
        /// Virtual, so a HoopStruc1 clones as a HoopStruc1 with its legs even when called through
        /// the base type.
        /// </summary>
        public virtual HoopStruc Clone()
        {
            return new HoopStruc(this);
        }
        /// <summary>
        /// The base versions do nothing; HoopStruc1 overrides them to copy one region's fields into
        /// the hoop passed in.
        /// </summary>
        public virtual void GetHoopStruc(ref HoopStruc hoop)
        {
            return;
        }
        public virtual void GetHoopStruc_Jnt(ref HoopStruc hoop)
        {
            return;
        }
        public virtual void GetHoopStruc_EndI(ref HoopStruc hoop)
        {
            return ;
        }

        public virtual void GetHoopStruc_EndJ(ref HoopStruc hoop)
        {
            return;
        }

        #region HoopStruc의 "==" 연산자 재정의, HashTable 생성위해 필요한것들
        //HoopStruc1 == HoopStruc2 의 검사
        public override bool Equals(object o)
        {
            // Null returns false; otherwise o must be a HoopStruc for the cast. Grade, middle and
            // both ends are compared, but not the joint fields.
            if (o == null) return false;
            if (((HoopStruc)o).Grade == this.Grade
                && ((HoopStruc)o).Dia == this.Dia
                && ((HoopStruc)o).Dia_EndI == this.Dia_EndI
                && ((HoopStruc)o).Dia_EndJ == this.Dia_EndJ
                && ((HoopStruc)o).Space == this.Space
                && ((HoopStruc)o).Space_EndI == this.Space_EndI
                && ((HoopStruc)o).Space_EndJ == this.Space_EndJ)
                return true;
            return false;
        }

        /// <summary>
        /// True when both ends repeat the middle diameter and spacing; grade, joint and lengths are
        /// ignored.
        /// </summary>
        public bool EqualHoopInClearDepth()
        {
            bool retBool = this.Dia_EndI == this.Dia && this.Dia_EndJ == this.Dia && this.Space_EndI == this.Space && this.Space_EndJ == this.Space;
            return retBool;
        }

        /// <summary>
        /// Like EqualHoopInClearDepth, but the joint diameter and spacing must also equal the
        /// middle ones.
        /// </summary>
        public bool EqualHoopThroughout()
        {
            bool retBool = this.Dia_EndI == this.Dia && this.Dia_EndJ == this.Dia && this.Dia_Jnt == this.Dia && this.Space_EndI == this.Space && this.Space_EndJ == this.Space && this.Space_Jnt == this.Space;
            return retBool;
        }

        public virtual bool Equals_Square(object o, double thisBetaAngle, double compBetaAngle)
        {
            // Only HoopStruc1 supplies an orientation-aware comparison; the base never reports a
            // match.
            return false;
        }

        public virtual void ChageBH()
        {
            // The base has no leg counts to swap, so there is nothing to do.
            return;
        }

        //HashTable에 들어가기 위한  재정의
        public override int GetHashCode()
        {
            // Hashes the ToString text. Every field in that text is also compared by Equals, so
            // objects that are Equal always get the same code.
            return (ToString()).GetHashCode();
        }
        #endregion HoopStruc의 "==" 연산자 재정의, HashTable 생성위해 필요한것들

        //HoopStruc의 ToString(역 파서 용도)
        public override string ToString()
        {
            string retStr = string.Empty;
            // Example: Dia "13", Space 200 and both ends "10" at 150 give "D13@200/10@150/10@150".
            // Grade, joint fields and lengths are not included.
            retStr = string.Format("D{0}@{1}/{2}@{3}/{4}@{5}", this.Dia, this.Space, this.Dia_EndI, this.Space_EndI, this.Dia_EndJ, this.Space_EndJ);
            return retStr;
        }

        public virtual double GetHoopArea()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia)) return 0;
            // Gives bars per 1000 length units times one bar's area: Space 200 with As 71 gives 5
            // × 71 = 355. The double cast keeps 1000/Space from truncating; a Space of 0 yields
            // infinity rather than an exception.
            return (double)1000 / Space * ParaManager.Instance.Rebars[Dia].As;
        }

        public virtual double GetHoopArea_Jnt()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia_Jnt)) return 0;
            // Same formula as GetHoopArea, applied to the joint diameter and spacing.
            return (double)1000 / Space_Jnt * ParaManager.Instance.Rebars[Dia_Jnt].As;
        }

        public virtual double GetHoopArea_EndI()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia_EndI)) return 0;
            // Same formula as GetHoopArea, applied to the I-end diameter and spacing.
            return (double)1000 / Space_EndI * ParaManager.Instance.Rebars[Dia_EndI].As;
        }

        public virtual double GetHoopArea_EndJ()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia_EndJ)) return 0;
            // Same formula as GetHoopArea, applied to the J-end diameter and spacing.
            return (double)1000 / Space_EndJ * ParaManager.Instance.Rebars[Dia_EndJ].As;
        }

        public virtual void Read(BinaryReader myBinaryReader)
        {
            // The field order must mirror Write: grade, middle diameter, I-end diameter, joint
            // diameter, middle spacing, I-end spacing, joint spacing, then J-end diameter and
            // spacing and the two lengths.
            this.Grade = myBinaryReader.ReadString();
            this.Dia = myBinaryReader.ReadString();
            // Held in a local because in older files this single value serves both ends; the
            // version test below decides which.
            string dia_end = myBinaryReader.ReadString();
            // Files below this threshold carry no joint diameter or spacing, so those fields keep
            // their current values.
            if (MGDFile.INST.FileHeader.FileVersion >= 2006120500)
                this.Dia_Jnt = myBinaryReader.ReadString();
            this.Space = myBinaryReader.ReadInt32();
            int space_end = myBinaryReader.ReadInt32();
            if (MGDFile.INST.FileHeader.FileVersion >= 2006120500)
                this.Space_Jnt = myBinaryReader.ReadInt32();
            // Files at or above this newer threshold add separate J-end values and both lengths.
            // Older files copy the single end value to both ends and leave the lengths unchanged.
            if (MGDFile.INST.FileHeader.FileVersion >= 2014040300)
            {
                this.Dia_EndI = dia_end;
                this.Dia_EndJ = myBinaryReader.ReadString();
                this.Space_EndI = space_end;
                this.Space_EndJ = myBinaryReader.ReadInt32();
                this.Length_EndI = myBinaryReader.ReadDouble();
                this.Length_EndJ = myBinaryReader.ReadDouble();
            }
            else
            {
                this.Dia_EndI = dia_end;
                this.Dia_EndJ = dia_end;
                this.Space_EndI = space_end;
                this.Space_EndJ = space_end;
            }
        }

        public virtual void Write(BinaryWriter myBinaryWriter)
        {
            // Always emits the newest layout; Read only parses it back correctly when the file
            // header version is at or above the newer threshold.
            myBinaryWriter.Write(this.Grade);
            myBinaryWriter.Write(this.Dia);
            myBinaryWriter.Write(this.Dia_EndI);
            myBinaryWriter.Write(this.Dia_Jnt);
            myBinaryWriter.Write(this.Space);
            myBinaryWriter.Write(this.Space_EndI);
            myBinaryWriter.Write(this.Space_Jnt);
            myBinaryWriter.Write(this.Dia_EndJ);
            myBinaryWriter.Write(this.Space_EndJ);
            myBinaryWriter.Write(this.Length_EndI);
            myBinaryWriter.Write(this.Length_EndJ);
        }
        #endregion Public Methods
    }

    /// <summary>
    /// Adds B and H leg counts for each of the four regions. These multiply into the area formulas
    /// and take part in equality, orientation-aware comparison, swapping and streaming.
    /// </summary>
    public class HoopStruc1 : HoopStruc
    {
        #region Public Class Properties
        public int Legs_B;
        public int Legs_H;
        public int Legs_B_EndI;
        public int Legs_B_EndJ;
        public int Legs_H_EndI;
        public int Legs_H_EndJ;
        public int Legs_B_Jnt;
        public int Legs_H_Jnt;
        #endregion Public Class Properties

        #region Constructor/Destructor
        /// <summary>
        /// Implicitly runs the base parameterless constructor, so ParaManager.Instance must be
        /// ready; all legs start at 0.
        /// </summary>
        public HoopStruc1()
        {
            Legs_B = 0;
            Legs_H = 0;
            Legs_B_EndI = 0;
            Legs_H_EndI = 0;
            Legs_B_EndJ = 0;
            Legs_H_EndJ = 0;
            Legs_B_Jnt = 0;
            Legs_H_Jnt = 0;
        }

        /// <summary>
        /// Legs are copied to both ends. The joint legs stay 0 even though the base has set the
        /// joint diameter and spacing to the middle values.
        /// </summary>
        public HoopStruc1(string grade, string dia, int space, int legs_b, int legs_h)
            : base(grade, dia, space)
        {
            this.Legs_B = legs_b;
            this.Legs_H = legs_h;
            this.Legs_B_EndI = legs_b;
            this.Legs_H_EndI = legs_h;
            this.Legs_B_EndJ = legs_b;
            this.Legs_H_EndJ = legs_h;

        }

        public HoopStruc1(string grade, string dia, string dia_end, int space, int space_end, int legs_b, int legs_h, int legs_b_end, int legs_h_end)
            : base(grade, dia, dia_end, space, space_end)
        {
            this.Legs_B = legs_b;
            this.Legs_H = legs_h;
            this.Legs_B_EndI = legs_b_end;
            this.Legs_H_EndI = legs_h_end;
            this.Legs_B_EndJ = legs_b_end;
            this.Legs_H_EndJ = legs_h_end;
        }

        /// <summary>
        /// dia_end and space_end are passed twice to the base so both ends share them, while the
        /// joint values are set separately.
        /// </summary>
        public HoopStruc1(string grade, string dia, string dia_end, string dia_jnt, int space, int space_end, int space_jnt, int legs_b, int legs_h, int legs_b_end, int legs_h_end, int legs_b_jnt, int legs_h_jnt)
            : base(grade, dia, dia_end, dia_end, dia_jnt, space, space_end, space_end, space_jnt)
        {
            this.Legs_B = legs_b;
            this.Legs_H = legs_h;
            this.Legs_B_EndI = legs_b_end;
            this.Legs_H_EndI = legs_h_end;
            this.Legs_B_EndJ = legs_b_end;
            this.Legs_H_EndJ = legs_h_end;
            this.Legs_B_Jnt = legs_b_jnt;
            this.Legs_H_Jnt = legs_h_jnt;
        }

        public HoopStruc1(string grade, string dia, string dia_endI, string dia_endJ, string dia_jnt, int space, int space_endI, int space_endJ, int space_jnt, 
                            int legs_b, int legs_h, int legs_b_endI, int legs_h_endI, int legs_b_endJ, int legs_h_endJ, int legs_b_jnt, int legs_h_jnt)
            : base(grade, dia, dia_endI, dia_endJ, dia_jnt, space, space_endI, space_endJ, space_jnt)
        {
            this.Legs_B = legs_b;
            this.Legs_H = legs_h;
            this.Legs_B_EndI = legs_b_endI;
            this.Legs_H_EndI = legs_h_endI;
            this.Legs_B_EndJ = legs_b_endJ;
            this.Legs_H_EndJ = legs_h_endJ;
            this.Legs_B_Jnt = legs_b_jnt;
            this.Legs_H_Jnt = legs_h_jnt;
        }

        /// <summary>
        /// Passes all seventeen constructor values and then copies the two end lengths, so Clone
        /// keeps every field.
        /// </summary>
        public HoopStruc1(HoopStruc1 stl) :
            this(stl.Grade, stl.Dia, stl.Dia_EndI, stl.Dia_EndJ, stl.Dia_Jnt, stl.Space, stl.Space_EndI, stl.Space_EndJ, stl.Space_Jnt,
                    stl.Legs_B, stl.Legs_H, stl.Legs_B_EndI, stl.Legs_H_EndI, stl.Legs_B_EndJ, stl.Legs_H_EndJ, stl.Legs_B_Jnt, stl.Legs_H_Jnt)
        {
            Length_EndI = stl.Length_EndI;
            Length_EndJ = stl.Length_EndJ;
        }
        #endregion Constructor/Destructor

        #region Public Methods
        //가로, 세로 배치 문제가 발생한다..(깊이전체 가로->세로 인데 중앙에서는 안바뀌는 사진)
        //Delta_Beta를 넘겨주어서 베타의 차이에 따라서 가로, 세로를 바꾸어 비교하도록 한다.
        
        public override HoopStruc Clone()
        {
            return new HoopStruc1(this);
        }
        #region HoopStruc의 "==" 연산자 재정의, HashTable 생성위해 필요한것들
        //HoopStruc1 == HoopStruc2 의 검사
        public override bool Equals(object o)
        {
            // o must be a HoopStruc1 for the cast. Unlike the base, the joint fields and all eight
            // leg counts are compared.
            if (o == null) return false;
            if (((HoopStruc1)o).Grade == this.Grade
                && ((HoopStruc1)o).Dia == this.Dia
                && ((HoopStruc1)o).Dia_EndI == this.Dia_EndI
                && ((HoopStruc1)o).Dia_EndJ == this.Dia_EndJ
                && ((HoopStruc1)o).Dia_Jnt == this.Dia_Jnt
                && ((HoopStruc1)o).Space == this.Space
                && ((HoopStruc1)o).Space_EndI == this.Space_EndI
                && ((HoopStruc1)o).Space_EndJ == this.Space_EndJ
                && ((HoopStruc1)o).Space_Jnt == this.Space_Jnt
                && ((HoopStruc1)o).Legs_B == this.Legs_B
                && ((HoopStruc1)o).Legs_H == this.Legs_H
                && ((HoopStruc1)o).Legs_B_EndI == this.Legs_B_EndI
                && ((HoopStruc1)o).Legs_H_EndI == this.Legs_H_EndI
                && ((HoopStruc1)o).Legs_B_EndJ == this.Legs_B_EndJ
                && ((HoopStruc1)o).Legs_H_EndJ == this.Legs_H_EndJ
                && ((HoopStruc1)o).Legs_B_Jnt == this.Legs_B_Jnt
                && ((HoopStruc1)o).Legs_H_Jnt == this.Legs_H_Jnt)
                return true;
            return false;
        }

        /// <summary>
        /// Compares like Equals, but first maps each object's legs into one orientation using its
        /// own beta angle. Example: this at 90 with B=2, H=3 and the other at 0 with B=3, H=2
        /// match, because this side becomes 3 and 2.
        /// </summary>
        public override bool Equals_Square(object o, double thisBetaAngle, double compBetaAngle)
        {

            if (o == null) return false;
            HoopStruc1 compStruc = (HoopStruc1)o;

            int[] thisLegs = new int[4];
            int[] thisLegs_height = new int[4];

            int[] compLegs = new int[4];
            int[] compLegs_height = new int[4];

            double betaMin = 45.0;
            double betaMax = 135.0;

            // The bounds are inclusive, so an angle of exactly 45 or 135 keeps B as the first
            // count; angles strictly between them swap B and H.
            if (thisBetaAngle <= betaMin || thisBetaAngle >= betaMax)
            {
                thisLegs[0] = this.Legs_B;
                thisLegs[1] = this.Legs_B_EndI;
                thisLegs[2] = this.Legs_B_EndJ;
                thisLegs[3] = this.Legs_B_Jnt;
                
                thisLegs_height[0] = this.Legs_H;
                thisLegs_height[1] = this.Legs_H_EndI;
                thisLegs_height[2] = this.Legs_H_EndJ;
                thisLegs_height[3] = this.Legs_H_Jnt;
            }
            else
            {
                thisLegs[0] = this.Legs_H;
                thisLegs[1] = this.Legs_H_EndI;
                thisLegs[2] = this.Legs_H_EndJ;
                thisLegs[3] = this.Legs_H_Jnt;

                thisLegs_height[0] = this.Legs_B;
                thisLegs_height[1] = this.Legs_B_EndI;
                thisLegs_height[2] = this.Legs_B_EndJ;
                thisLegs_height[3] = this.Legs_B_Jnt;
            }

            if (compBetaAngle <= betaMin || compBetaAngle >= betaMax)
            {
                compLegs[0] = compStruc.Legs_B;
                compLegs[1] = compStruc.Legs_B_EndI;
                compLegs[2] = compStruc.Legs_B_EndJ;
                compLegs[3] = compStruc.Legs_B_Jnt;

                compLegs_height[0] = compStruc.Legs_H;
                compLegs_height[1] = compStruc.Legs_H_EndI;
                compLegs_height[2] = compStruc.Legs_H_EndJ;
                compLegs_height[3] = compStruc.Legs_H_Jnt;
            }
            else
            {
                compLegs[0] = compStruc.Legs_H;
                compLegs[1] = compStruc.Legs_H_EndI;
                compLegs[2] = compStruc.Legs_H_EndJ;
                compLegs[3] = compStruc.Legs_H_Jnt;

                compLegs_height[0] = compStruc.Legs_B;
                compLegs_height[1] = compStruc.Legs_B_EndI;
                compLegs_height[2] = compStruc.Legs_B_EndJ;
                compLegs_height[3] = compStruc.Legs_B_Jnt;
            }

            // Grade, diameters and spacings must match directly; only the legs go through the
            // orientation mapping.
            if (compStruc.Grade == this.Grade
                && compStruc.Dia == this.Dia
                && compStruc.Dia_EndI == this.Dia_EndI
                && compStruc.Dia_EndJ == this.Dia_EndJ
                && compStruc.Dia_Jnt == this.Dia_Jnt
                && compStruc.Space == this.Space
                && compStruc.Space_EndI == this.Space_EndI
                && compStruc.Space_EndJ == this.Space_EndJ
                && compStruc.Space_Jnt == this.Space_Jnt
                && compLegs[0] == thisLegs[0]
                && compLegs_height[0] == thisLegs_height[0]
                && compLegs[1] == thisLegs[1]
                && compLegs_height[1] == thisLegs_height[1]
                && compLegs[2] == thisLegs[2]
                && compLegs_height[2] == thisLegs_height[2]
                && compLegs[3] == thisLegs[3]
                && compLegs_height[3] == thisLegs_height[3])
                return true;
            return false;
        }

        /// <summary>
        /// Swaps the B and H leg counts in place in all four regions; calling it twice restores the
        /// original.
        /// </summary>
        public override void ChageBH()
        {
            int temp = this.Legs_B;
            this.Legs_B = this.Legs_H;
            this.Legs_H = temp;

            temp = this.Legs_B_EndI;
            this.Legs_B_EndI = this.Legs_H_EndI;
            this.Legs_H_EndI = temp;

            temp = this.Legs_B_EndJ;
            this.Legs_B_EndJ = this.Legs_H_EndJ;
            this.Legs_H_EndJ = temp;

            temp = this.Legs_B_Jnt;
            this.Legs_B_Jnt = this.Legs_H_Jnt;
            this.Legs_H_Jnt = temp;
        }

        //HashTable에 들어가기 위한  재정의
        public override int GetHashCode()
        {
            // ToString ignores legs, so hoops that differ only in legs share a hash code, but
            // Equals still tells them apart.
            return (ToString()).GetHashCode();
        }
        #endregion HoopStruc의 "==" 연산자 재정의, HashTable 생성위해 필요한것들

        //HoopStruc의 ToString(역 파서 용도)
        public override string ToString()
        {
            string retStr = string.Empty;
            // Legs are not part of the text, so two HoopStruc1 objects with different legs print
            // the same.
            retStr = base.ToString();
            return retStr;
        }

        #region Get/Set (다른 HoopStruc1과의 교류)
        /// <summary>
        /// Copies this object's middle diameter, spacing and legs into hoop. hoop must refer to a
        /// HoopStruc1, since the as-cast otherwise gives null and the first assignment throws;
        /// grade and other regions are untouched.
        /// </summary>
        public override void GetHoopStruc(ref HoopStruc hoop)
        {
            HoopStruc1 tempHoopStruc = hoop as HoopStruc1;
            tempHoopStruc.Dia = this.Dia;
            tempHoopStruc.Space = this.Space;
            tempHoopStruc.Legs_B = this.Legs_B;
            tempHoopStruc.Legs_H = this.Legs_H;
        }

        public override void GetHoopStruc_Jnt(ref HoopStruc hoop)
        {
            // Same as GetHoopStruc, but for the joint fields.
            HoopStruc1 tempHoopStruc = hoop as HoopStruc1;
            tempHoopStruc.Dia_Jnt = this.Dia_Jnt;
            tempHoopStruc.Space_Jnt = this.Space_Jnt;
            tempHoopStruc.Legs_B_Jnt = this.Legs_B_Jnt;
            tempHoopStruc.Legs_H_Jnt = this.Legs_H_Jnt;
        }

        public override void GetHoopStruc_EndI(ref HoopStruc hoop)
        {
            // Same as GetHoopStruc, but for the I-end fields.
            HoopStruc1 tempHoopStruc = hoop as HoopStruc1;
            tempHoopStruc.Dia_EndI = this.Dia_EndI;
            tempHoopStruc.Space_EndI = this.Space_EndI;
            tempHoopStruc.Legs_B_EndI = this.Legs_B_EndI;
            tempHoopStruc.Legs_H_EndI = this.Legs_H_EndI;
        }

        public override void GetHoopStruc_EndJ(ref HoopStruc hoop)
        {
            // Same as GetHoopStruc, but for the J-end fields.
            HoopStruc1 tempHoopStruc = hoop as HoopStruc1;
            tempHoopStruc.Dia_EndJ = this.Dia_EndJ;
            tempHoopStruc.Space_EndJ = this.Space_EndJ;
            tempHoopStruc.Legs_B_EndJ = this.Legs_B_EndJ;
            tempHoopStruc.Legs_H_EndJ = this.Legs_H_EndJ;
        }
        #endregion Get/Set (다른 HoopStruc1과의 교류)

        public override double GetHoopArea()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia)) return 0;
            // Bar area times the legs in both directions: Space 150 with 2 + 2 legs and As 78.5
            // gives 1000/150 × 4 × 78.5 ≈ 2093.3.
            return (double)1000 / Space * (Legs_B + Legs_H) * ParaManager.Instance.Rebars[Dia].As;
        }

        public override double GetHoopArea_Jnt()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia_Jnt)) return 0;
            // Same formula using the joint diameter, spacing and legs.
            return (double)1000 / Space_Jnt * (Legs_B_Jnt + Legs_H_Jnt) * ParaManager.Instance.Rebars[Dia_Jnt].As;
        }

        public override double GetHoopArea_EndI()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia_EndI)) return 0;
            // Same formula using the I-end diameter, spacing and legs.
            return (double)1000 / Space_EndI * (Legs_B_EndI + Legs_H_EndI) * ParaManager.Instance.Rebars[Dia_EndI].As;
        }

        public override double GetHoopArea_EndJ()
        {
            if (!ParaManager.Instance.Rebars.Contains(Dia_EndJ)) return 0;
            // Same formula using the J-end diameter, spacing and legs.
            return (double)1000 / Space_EndJ * (Legs_B_EndJ + Legs_H_EndJ) * ParaManager.Instance.Rebars[Dia_EndJ].As;
        }

        /// <summary>
        /// Leg fields are read after all base fields; joint legs from 2006120500 and J-end legs
        /// from 2014040300. In older files the J-end legs copy the I-end legs.
        /// </summary>
        public override void Read(BinaryReader myBinaryReader)
        {
            // Base fields come first in the stream, so the legs start right after whatever the
            // base read for this file version.
            base.Read(myBinaryReader);

            this.Legs_B = myBinaryReader.ReadInt32();
            this.Legs_H = myBinaryReader.ReadInt32();
            this.Legs_B_EndI = myBinaryReader.ReadInt32();
            this.Legs_H_EndI = myBinaryReader.ReadInt32();
            if (MGDFile.INST.FileHeader.FileVersion >= 2006120500)
            {
                this.Legs_B_Jnt = myBinaryReader.ReadInt32();
                this.Legs_H_Jnt = myBinaryReader.ReadInt32();
            }
            if (MGDFile.INST.FileHeader.FileVersion >= 2014040300)
            {
                this.Legs_B_EndJ = myBinaryReader.ReadInt32();
                this.Legs_H_EndJ = myBinaryReader.ReadInt32();
            }
            else
            {
                this.Legs_B_EndJ = this.Legs_B_EndI;
                this.Legs_H_EndJ = this.Legs_H_EndI;
            }
        }

        public override void Write(BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);

            myBinaryWriter.Write(this.Legs_B);
            myBinaryWriter.Write(this.Legs_H);
            myBinaryWriter.Write(this.Legs_B_EndI);
            myBinaryWriter.Write(this.Legs_H_EndI);
            myBinaryWriter.Write(this.Legs_B_Jnt);
            myBinaryWriter.Write(this.Legs_H_Jnt);
            myBinaryWriter.Write(this.Legs_B_EndJ);
            myBinaryWriter.Write(this.Legs_H_EndJ);
        }
        #endregion Public Methods
    }
}
