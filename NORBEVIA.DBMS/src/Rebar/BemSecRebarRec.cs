/*
 * Holds the bars of a section in four lists (corner and middle, top and bottom), plus a side bar,
 * a stirrup, two integer spacing lists and two width-support values, and derives areas, counts and
 * checks from them. Area and validity methods look up each Dia in ParaManager.Instance.Rebars and
 * use its As, and they give 0 or false when a Dia is missing there. The Set methods copy one side
 * or one part from another BemSecRebarRec. Read and Write stream the fields in one fixed order
 * after the base class's data, and Read converts an older layout that has no bottom middle list.
 */
using System;

using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class BemSecRebarRec : BemSecRebar
    {
        #region attributes
        /// <summary>
        /// The four bar lists are treated as parallel by index: Read splits each older bottom
        /// corner entry into a corner entry and a middle entry at the same index, and
        /// CheckProperStirrup takes index 0 of each list as the first layer. Each entry's Num is a
        /// bar count and its Dia is the key into ParaManager.Instance.Rebars.
        /// </summary>
        protected T_RebarStruc_List m_listCornerBar_Top;
        protected T_RebarStruc_List m_listMiddleBar_Top;
        protected T_RebarStruc_List m_listMiddleBar_Bot;
        protected T_RebarStruc_List m_listCornerBar_Bot;
        protected SidebarStruc m_SideBar;
        protected StirrupStruc m_StirrupBar;
        /// <summary>
        /// Integer spacing values for top and bottom. Equals compares them position by position
        /// only up to the shorter list, and SetTopRebar and SetBottomRebar replace them together
        /// with the matching bar lists.
        /// </summary>
        protected T_Int_List m_listTopBarSpace;
        protected T_Int_List m_listBotBarSpace;
        /// <summary>
        /// Stored and streamed, but Equals does not compare these two width-support values.
        /// </summary>
        protected int m_iWidthSupportBarSpace;
        protected string m_WidthSupportBarDia;
        #endregion

        public BemSecRebarRec()
        {
            Initialize();
        }
        /// <summary>
        /// Builds a new RebarStruc, SidebarStruc and StirrupStruc from each of the source's objects
        /// rather than adding the source's objects, and copies the integers one by one. A null
        /// source gives the same result as the default constructor.
        /// </summary>
        public BemSecRebarRec(BemSecRebarRec secRebarRec)
        {
            if (secRebarRec == null)
            {
                Initialize();
                return;
            }

            // Initialize runs first so that every list exists before the loops add to it. Its
            // default width-support values are then overwritten from the source.
            Initialize();
            foreach (RebarStruc rs1 in secRebarRec.m_listCornerBar_Top)
            {
                RebarStruc rs = new RebarStruc(rs1);
                this.m_listCornerBar_Top.Add(rs);
            }
            foreach (RebarStruc rs1 in secRebarRec.m_listMiddleBar_Top)
            {
                RebarStruc rs = new RebarStruc(rs1);
                this.m_listMiddleBar_Top.Add(rs);
            }
            foreach (RebarStruc rs1 in secRebarRec.m_listMiddleBar_Bot)
            {
                RebarStruc rs = new RebarStruc(rs1);
                this.m_listMiddleBar_Bot.Add(rs);
            }
            foreach (RebarStruc rs1 in secRebarRec.m_listCornerBar_Bot)
            {
                RebarStruc rs = new RebarStruc(rs1);
                this.m_listCornerBar_Bot.Add(rs);
            }
            this.m_SideBar = new SidebarStruc(secRebarRec.m_SideBar);
            this.m_StirrupBar = new StirrupStruc(secRebarRec.m_StirrupBar);

            foreach (int iSpace in secRebarRec.m_listTopBarSpace)
            {
                this.m_listTopBarSpace.Add(iSpace);
            }
            foreach (int iSpace in secRebarRec.m_listBotBarSpace)
            {
                this.m_listBotBarSpace.Add(iSpace);
            }
            this.m_WidthSupportBarDia = secRebarRec.m_WidthSupportBarDia;
            this.m_iWidthSupportBarSpace = secRebarRec.m_iWidthSupportBarSpace;
        }


        /// <summary>
        /// Creates only the objects that are still null, so calling it on a filled instance keeps
        /// its bars. It always resets the width-support dia to D10 and the width-support spacing to
        /// 0.
        /// </summary>
        public void Initialize()
        {
            if (m_listCornerBar_Top == null)
            {
                m_listCornerBar_Top = new T_RebarStruc_List();
            }
            if (m_listMiddleBar_Top == null)
            {
                m_listMiddleBar_Top = new T_RebarStruc_List();
            }
            if (m_listMiddleBar_Bot == null)
            {
                m_listMiddleBar_Bot = new T_RebarStruc_List();
            }
            if (m_listCornerBar_Bot == null)
            {
                m_listCornerBar_Bot = new T_RebarStruc_List();
            }
            if (this.m_SideBar == null)
            {
                m_SideBar = new SidebarStruc();
            }
            if (this.m_StirrupBar == null)
            {
                m_StirrupBar = new StirrupStruc();
            }
            if (this.m_listTopBarSpace == null)
            {
                m_listTopBarSpace = new T_Int_List();
            }
            if (this.m_listBotBarSpace == null)
            {
                m_listBotBarSpace = new T_Int_List();
            }
            this.m_WidthSupportBarDia = "D10";
            this.m_iWidthSupportBarSpace = 0;

        }

         
        #region properties
        public T_RebarStruc_List CornerBar_Top
        {
            get { return m_listCornerBar_Top; }
            set { this.m_listCornerBar_Top = value; }
        }

        public T_RebarStruc_List MiddleBar_Top
        {
            get { return this.m_listMiddleBar_Top; }
            set { this.m_listMiddleBar_Top = value; }
        }

        public T_RebarStruc_List MiddleBar_Bot
        {
            get { return this.m_listMiddleBar_Bot; }
            set { this.m_listMiddleBar_Bot = value; }
        }

        public T_RebarStruc_List CornerBar_Bot
        {
            get { return this.m_listCornerBar_Bot; }
            set { this.m_listCornerBar_Bot = value; }
        }

        public SidebarStruc SideBar
        {
            get { return this.m_SideBar; }
            set { this.m_SideBar = value; }
        }

        public T_Int_List TopBarSpace
        {
            get { return this.m_listTopBarSpace; }
            set { this.m_listTopBarSpace = value; }
        }

        public T_Int_List BotBarSpace
        {
            get { return this.m_listBotBarSpace; }
            set { this.m_listBotBarSpace = value; }
        }
        public string WidthSupportBarDia
        {
            get { return this.m_WidthSupportBarDia; }
            set { this.m_WidthSupportBarDia = value; }
        }
        public int WidthSupportBarSpace
        {
            get { return this.m_iWidthSupportBarSpace; }
            set { this.m_iWidthSupportBarSpace = value; }
        }

        public StirrupStruc StirrupBar
        {
            get { return this.m_StirrupBar; }
            set { this.m_StirrupBar = value; }
        }
        #endregion

        public override String ToString()
        {
            return String.Format("CornerBar_Top: {0}; MiddleBar_Top: {1}; CornerBar_Bot: {2}; MiddleBar_Bot: {3}; StirrupBar: {4}; TopBarSpace: {5}; BotBarSpace: {6}; WidthSupportDia = {7}; WidthSupportSupport {8}",
                this.m_listCornerBar_Top.ToString(),
                this.m_listMiddleBar_Top.ToString(),
                this.m_listCornerBar_Bot.ToString(),
                this.m_listMiddleBar_Bot.ToString(),
                this.m_SideBar.ToString(),
                this.m_StirrupBar.ToString(), 
                this.m_listTopBarSpace.ToString(),
                this.m_listBotBarSpace.ToString(), 
                this.m_WidthSupportBarDia,
                this.m_iWidthSupportBarSpace);
        }

        /// <summary>
        /// Two sections are equal when their four bar lists, side bar, stirrup and spacing lists
        /// match under loose rules; the width-support values are not compared. Bar lists of
        /// different lengths still pass if both have the same number of entries with nonzero Num,
        /// and then only the shared prefix is compared entry by entry.
        /// </summary>
        public override bool Equals(object o)
        {
            BemSecRebarRec rebar = (BemSecRebarRec)o;

            // Example: [3 bars, 0 bars] against [3 bars] gives counts 2 and 1, but each side has
            // one nonzero entry, so the check passes and only index 0 is compared below.
            if (this.m_listCornerBar_Top.Count != rebar.m_listCornerBar_Top.Count)
            {
                int nNonZeroBar1 = 0;
                for (int i = 0; i < this.m_listCornerBar_Top.Count; i++)
                {
                    if (this.m_listCornerBar_Top[i].Num != 0)
                        nNonZeroBar1++;
                }

                int nNonZeroBar2 = 0;
                for (int i = 0; i < rebar.m_listCornerBar_Top.Count; i++)
                {
                    if (rebar.m_listCornerBar_Top[i].Num != 0)
                        nNonZeroBar2++;
                }

                if (nNonZeroBar1 != nNonZeroBar2)
                    return false;
            }
            if (this.m_listMiddleBar_Top.Count != rebar.m_listMiddleBar_Top.Count)
            {
                int iSetNum1_1 = 0;
                for (int i = 0; i < this.m_listMiddleBar_Top.Count; i++)
                {
                    if (this.m_listMiddleBar_Top[i].Num != 0)
                        iSetNum1_1++;
                }
                int iSetNum1_2 = 0;
                for (int i = 0; i < rebar.m_listMiddleBar_Top.Count; i++)
                {
                    if (rebar.m_listMiddleBar_Top[i].Num != 0)
                        iSetNum1_2++;
                }
                if (iSetNum1_1 != iSetNum1_2)
                    return false;
            }
            if (this.m_listCornerBar_Bot.Count != rebar.m_listCornerBar_Bot.Count)
            {
                int iSetNum2_1 = 0;
                for (int i = 0; i < this.m_listCornerBar_Bot.Count; i++)
                {
                    if (this.m_listCornerBar_Bot[i].Num != 0)
                        iSetNum2_1++;
                }
                int iSetNum2_2 = 0;
                for (int i = 0; i < rebar.m_listCornerBar_Bot.Count; i++)
                {
                    if (rebar.m_listCornerBar_Bot[i].Num != 0)
                        iSetNum2_2++;
                }
                if (iSetNum2_1 != iSetNum2_2)
                    return false;
            }
            if (this.m_listMiddleBar_Bot.Count != rebar.m_listMiddleBar_Bot.Count)
            {
                int iSetNum2_1 = 0;
                for (int i = 0; i < this.m_listMiddleBar_Bot.Count; i++)
                {
                    if (this.m_listMiddleBar_Bot[i].Num != 0)
                        iSetNum2_1++;
                }
                int iSetNum2_2 = 0;
                for (int i = 0; i < rebar.m_listMiddleBar_Bot.Count; i++)
                {
                    if (rebar.m_listMiddleBar_Bot[i].Num != 0)
                        iSetNum2_2++;
                }
                if (iSetNum2_1 != iSetNum2_2)
                    return false;
            }
            // Runs up to the shorter length, so entries past it are never compared. With equal
            // lengths this covers every entry.
            for (int i = 0; i < Math.Min(this.m_listCornerBar_Top.Count, rebar.m_listCornerBar_Top.Count); i++)
            {
                RebarStruc rs1 = this.m_listCornerBar_Top[i];
                RebarStruc rs2 = rebar.m_listCornerBar_Top[i];
                if (!rs1.Equals(rs2))
                    return false;
            }
            for (int i = 0; i < Math.Min(this.m_listMiddleBar_Top.Count, rebar.m_listMiddleBar_Top.Count); i++)
            {
                RebarStruc rs1 = this.m_listMiddleBar_Top[i];
                RebarStruc rs2 = rebar.m_listMiddleBar_Top[i];
                if (!rs1.Equals(rs2))
                    return false;
            }
            for (int i = 0; i < Math.Min(this.m_listCornerBar_Bot.Count, rebar.m_listCornerBar_Bot.Count); i++)
            {
                RebarStruc rs1 = this.m_listCornerBar_Bot[i];
                RebarStruc rs2 = rebar.m_listCornerBar_Bot[i];
                if (!rs1.Equals(rs2))
                    return false;
            }
            for (int i = 0; i < Math.Min(this.m_listMiddleBar_Bot.Count, rebar.m_listMiddleBar_Bot.Count); i++)
            {
                RebarStruc rs1 = this.m_listMiddleBar_Bot[i];
                RebarStruc rs2 = rebar.m_listMiddleBar_Bot[i];
                if (!rs1.Equals(rs2))
                    return false;
            }

            if (!this.m_SideBar.Equals(rebar.m_SideBar))
                return false;
            if (!this.m_StirrupBar.Equals(rebar.m_StirrupBar))
                return false;

            // Spacing lists get no length or nonzero check, so [100, 150] equals [100].
            for (int i = 0; i < Math.Min(this.m_listTopBarSpace.Count, rebar.m_listTopBarSpace.Count); i++)
            {
                if (this.m_listTopBarSpace[i] != rebar.m_listTopBarSpace[i])
                    return false;
            }
            for (int i = 0; i < Math.Min(this.m_listBotBarSpace.Count, rebar.m_listBotBarSpace.Count); i++)
            {
                if (this.m_listBotBarSpace[i] != rebar.m_listBotBarSpace[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The hash comes from the stirrup alone, which Equals compares exactly; the bar lists are
        /// left out, since Equals ignores trailing zero layers and spacing lengths.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_StirrupBar.GetHashCode();
        }

        /// <summary>
        /// Compares the summed top and bottom bar areas of both sections; equal totals give false.
        /// A side of this section with a Dia missing from the rebar table adds 0.
        /// </summary>
        public override bool MoreThan(BemSecRebar rebar)
        {
            double thisTotal = GetBotBarTotalArea() + GetTopBarTotalArea();
            double moreTotal = rebar.GetBotBarTotalArea() + rebar.GetTopBarTotalArea();
            return thisTotal > moreTotal;
        }

        /// <summary>
        /// Sums Num times the table area As over both top lists. A single Dia missing from
        /// ParaManager.Instance.Rebars makes the whole result 0, not a partial sum. Example: a
        /// corner entry of 2 bars with As 100 and a middle entry of 3 bars with As 200 give 2*100 +
        /// 3*200 = 800. Empty lists give 0.
        /// </summary>
        public override double GetTopBarTotalArea()
        {
            double total = 0;
            for (int i = 0; i < this.CornerBar_Top.Count; i++)
            {
                RebarStruc rs = this.CornerBar_Top[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return 0;
                total += rs.Num * ParaManager.Instance.Rebars[rs.Dia].As;
            }
            for (int i = 0; i < this.MiddleBar_Top.Count; i++)
            {
                RebarStruc rs = this.MiddleBar_Top[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return 0;
                total += rs.Num * ParaManager.Instance.Rebars[rs.Dia].As;
            }
            return total;
        }

        /// <summary>
        /// Uses the same rule as the top total, over the bottom corner and middle lists.
        /// </summary>
        public override double GetBotBarTotalArea()
        {
            double total = 0;
            for (int i = 0; i < this.CornerBar_Bot.Count; i++)
            {
                RebarStruc rs = this.CornerBar_Bot[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return 0;
                total += rs.Num * ParaManager.Instance.Rebars[rs.Dia].As;
            }
            for (int i = 0; i < this.MiddleBar_Bot.Count; i++)
            {
                RebarStruc rs = this.MiddleBar_Bot[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return 0;
                total += rs.Num * ParaManager.Instance.Rebars[rs.Dia].As;
            }
            return total;
        }

        /// <summary>
        /// Multiplies the area of one stirrup set (Legs times As) by 1000 and divides by Space.
        /// Example: 2 legs, As 78.5 and Space 200 give 2*78.5*1000/200 = 785. The 1000.0 makes the
        /// division a double division, so a Space of 0 yields infinity or NaN instead of throwing.
        /// A missing Dia gives 0.
        /// </summary>
        public override double GetStirrupTotalArea()
        {
            double total = 0;
            if (!ParaManager.Instance.Rebars.Contains(this.m_StirrupBar.Dia))
                return 0;
            total += (this.m_StirrupBar.Legs * ParaManager.Instance.Rebars[this.m_StirrupBar.Dia].As) * 1000.0 / this.m_StirrupBar.Space;
            return total;
        }

        /// <summary>
        /// Multiplies the side bar's Num by the table area of its Dia, and gives 0 when the Dia is
        /// missing from the table.
        /// </summary>
        public override double GetTorsionTotalArea()
        {
            double total = 0;
            if (!ParaManager.Instance.Rebars.Contains(this.m_SideBar.Dia))
                return 0;
            total += (this.m_SideBar.Num * ParaManager.Instance.Rebars[this.m_SideBar.Dia].As);
            return total;
        }

        /// <summary>
        /// Replaces this section's top corner list, top middle list and top spacing with the other
        /// section's entries, leaving the bottom, side bar and stirrup as they are. An argument
        /// that is not a BemSecRebarRec, including null, leaves this object unchanged.
        /// </summary>
        public override void SetTopRebar(BemSecRebar rebar)
        {
            BemSecRebarRec bemRebar = rebar as BemSecRebarRec;
            if (bemRebar != null)
            {
                // Each list is cleared first so that no old layers remain. The other section's
                // entries are added as they are, not through the RebarStruc copy constructor that
                // the copy constructor uses.
                this.m_listCornerBar_Top.Clear();
                foreach(RebarStruc rs in bemRebar.m_listCornerBar_Top)
                {
                    this.m_listCornerBar_Top.Add(rs);
                }

                this.m_listMiddleBar_Top.Clear();
                foreach(RebarStruc rs in bemRebar.m_listMiddleBar_Top)
                {
                    this.m_listMiddleBar_Top.Add(rs);
                }

                this.m_listTopBarSpace.Clear();
                foreach (Int32 iSpace in bemRebar.m_listTopBarSpace)
                {
                    this.m_listTopBarSpace.Add(iSpace);
                }
            }
        }

        /// <summary>
        /// Bottom counterpart of SetTopRebar, with the same clearing and the same rule for
        /// arguments that are not a BemSecRebarRec.
        /// </summary>
        public override void SetBottomRebar(BemSecRebar rebar)
        {
            BemSecRebarRec bemRebar = rebar as BemSecRebarRec;
            if (bemRebar != null)
            {
                this.m_listCornerBar_Bot.Clear();
                foreach (RebarStruc rs in bemRebar.m_listCornerBar_Bot)
                {
                    this.m_listCornerBar_Bot.Add(rs);
                }
                this.m_listMiddleBar_Bot.Clear();
                foreach (RebarStruc rs in bemRebar.m_listMiddleBar_Bot)
                {
                    this.m_listMiddleBar_Bot.Add(rs);
                }
                this.m_listBotBarSpace.Clear();
                foreach (Int32 iSpace in bemRebar.m_listBotBarSpace)
                {
                    this.m_listBotBarSpace.Add(iSpace);
                }
            }
        }

        /// <summary>
        /// Copies Dia, Legs and Space into the existing stirrup object instead of replacing it, so
        /// anything holding this section's StirrupBar sees the new values.
        /// </summary>
        public override void SetStirrup(BemSecRebar rebar)
        {
            BemSecRebarRec bemRebar = rebar as BemSecRebarRec;
            if (bemRebar != null)
            {
                this.m_StirrupBar.Dia = bemRebar.m_StirrupBar.Dia;
                this.m_StirrupBar.Legs = bemRebar.m_StirrupBar.Legs;
                this.m_StirrupBar.Space = bemRebar.m_StirrupBar.Space;
            }
        }

        /// <summary>
        /// Copies only Dia and Num of the side bar in place, in the same way as SetStirrup.
        /// </summary>
        public override void SetSideBar(BemSecRebar rebar)
        {
            BemSecRebarRec bemRebar = rebar as BemSecRebarRec;
            if (bemRebar != null)
            {
                this.m_SideBar.Dia = bemRebar.m_SideBar.Dia;
                this.m_SideBar.Num = bemRebar.m_SideBar.Num;
            }
        }

        /// <summary>
        /// Returns true only when every Dia in the four bar lists, the side bar and the stirrup is
        /// found in ParaManager.Instance.Rebars and at least one bar list has an entry. An entry
        /// with Num 0 still counts as an entry here.
        /// </summary>
        public override bool ExistRebar()
        {
            for (int i = 0; i < this.m_listCornerBar_Top.Count; i++)
            {
                RebarStruc rs = this.m_listCornerBar_Top[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return false;
            }
            for (int i = 0; i < this.m_listMiddleBar_Top.Count; i++)
            {
                RebarStruc rs = this.m_listMiddleBar_Top[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return false;
            }
            for (int i = 0; i < this.m_listCornerBar_Bot.Count; i++)
            {
                RebarStruc rs = this.m_listCornerBar_Bot[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return false;
            }
            for (int i = 0; i < this.m_listMiddleBar_Bot.Count; i++)
            {
                RebarStruc rs = this.m_listMiddleBar_Bot[i];
                if (!ParaManager.Instance.Rebars.Contains(rs.Dia))
                    return false;
            }
            if (!ParaManager.Instance.Rebars.Contains(this.m_SideBar.Dia))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(this.m_StirrupBar.Dia))
                return false;
            if (this.m_listCornerBar_Top.Count == 0 && this.m_listMiddleBar_Top.Count == 0 &&
                this.m_listCornerBar_Bot.Count == 0 && this.m_listMiddleBar_Bot.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Adds Num over every entry of both top lists, so all layers count, unlike
        /// CheckProperStirrup, which reads only index 0.
        /// </summary>
        public override int GetTopBarCount()
        {
            Int32 iSum = 0;
            foreach(RebarStruc rs in this.m_listCornerBar_Top)
            {
                iSum += rs.Num;
            }
            foreach (RebarStruc rs in this.m_listMiddleBar_Top)
            {
                iSum += rs.Num;
            }

            return iSum;
        }
        public override int GetBottomBarCount()
        {
            Int32 iSum = 0;
            foreach (RebarStruc rs in this.m_listCornerBar_Bot)
            {
                iSum += rs.Num;
            }
            foreach (RebarStruc rs in this.m_listMiddleBar_Bot)
            {
                iSum += rs.Num;
            }
            return iSum;
        }

        /// <summary>
        /// Fails when the stirrup's Legs exceed the bar count of the first layer (corner index 0
        /// plus middle index 0) on either the top or the bottom. Example: 4 legs with a top first
        /// layer of 2 corner bars and 1 middle bar gives 4 &gt; 3, so the result is false. With
        /// empty lists the layer count is 0, so any positive Legs fails.
        /// </summary>
        public override bool CheckProperStirrup()
        {
            int numOfTopBarLayer = 0;
            if (m_listCornerBar_Top.Count > 0)
                numOfTopBarLayer += m_listCornerBar_Top[0].Num;
            if (m_listMiddleBar_Top.Count > 0)
                numOfTopBarLayer += m_listMiddleBar_Top[0].Num;

            int numOfBotBarLayer = 0;
            if (m_listCornerBar_Bot.Count > 0)
                numOfBotBarLayer += m_listCornerBar_Bot[0].Num;
            if (m_listMiddleBar_Bot.Count > 0)
                numOfBotBarLayer += m_listMiddleBar_Bot[0].Num;

            int iVerNum = m_StirrupBar.Legs;
            bool bUpper = true;
            bool bLower = true;
            if (iVerNum != 1 || numOfTopBarLayer != 2)
            {
                if (iVerNum > numOfTopBarLayer)
                    bUpper = false;
            }

            if (iVerNum != 1 || numOfBotBarLayer != 2)
            {
                if (iVerNum > numOfBotBarLayer)
                    bLower = false;
            }

            if (bUpper == false || bLower == false)
            {
                return false;
            }

            return true;
        }

        #region IO
        /// <summary>
        /// Reads in the order Write writes: base data, top corner, top middle, bottom corner,
        /// bottom middle, side bar, stirrup, both spacing lists, then the width-support spacing and
        /// dia. The bottom middle list is present only when the MGDFile.INST header version is at
        /// or above the threshold below, so that header must be loaded before this method runs.
        /// </summary>
        public override void Read(BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);

            this.m_listCornerBar_Top = T_RebarStruc_List.Read(myBinaryReader);
            this.m_listMiddleBar_Top = T_RebarStruc_List.Read(myBinaryReader);
			this.m_listCornerBar_Bot = T_RebarStruc_List.Read(myBinaryReader);

            if(DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2009101500)
            {
                this.m_listMiddleBar_Bot = T_RebarStruc_List.Read(myBinaryReader);
            }
            else
            {
                // Files below the threshold have no bottom middle list, so each bottom corner
                // entry is split: the corner keeps at most 2 bars and the rest go to a new middle
                // entry with the same Dia and Grade. Example: Num 5 becomes corner 2 and middle 3,
                // Num 1 stays 1 with middle 0, and Num 0 or below becomes 0 and 0. The middle list
                // ends up with one entry per corner entry.
                this.m_listMiddleBar_Bot = new T_RebarStruc_List();
                int iCornerCount = this.m_listCornerBar_Bot.Count;
                for(int i =0; i<iCornerCount; i++)
                {
                    RebarStruc rs = new RebarStruc();
                    rs.Dia = this.m_listCornerBar_Bot[i].Dia;
                    rs.Grade = this.m_listCornerBar_Bot[i].Grade;
                    if (this.m_listCornerBar_Bot[i].Num >= 2)
                    {
                        rs.Num = this.m_listCornerBar_Bot[i].Num - 2;
                        this.m_listCornerBar_Bot[i].Num = 2;
                    }
                    else if (this.m_listCornerBar_Bot[i].Num ==1)
                    {
                        this.m_listCornerBar_Bot[i].Num = 1;
                        rs.Num = 0;
                    }
                    else
                    {
                        this.m_listCornerBar_Bot[i].Num = 0;
                        rs.Num = 0;
                    }
                    this.m_listMiddleBar_Bot.Add(rs);
                }
            }

            // The side bar is read into the existing object, which is created here if missing. The
            // stirrup and both spacing lists are instead replaced by new objects from their static
            // Read methods.
            if(this.m_SideBar == null)
            {
                this.m_SideBar = new SidebarStruc();
            }
            this.m_SideBar.Read(myBinaryReader);

			this.m_StirrupBar = StirrupStruc.Read(myBinaryReader);
			this.m_listTopBarSpace = T_Int_List.Read(myBinaryReader);
			this.m_listBotBarSpace = T_Int_List.Read(myBinaryReader);

			// The width-support spacing is a 4-byte integer, followed by the dia as a
			// length-prefixed BinaryWriter string.
			this.m_iWidthSupportBarSpace = myBinaryReader.ReadInt32();

			this.m_WidthSupportBarDia = myBinaryReader.ReadString();
        }


		/// <summary>
		/// Always writes the bottom middle list, so Read takes this output back only when the file
		/// header version is at or above the threshold checked in Read. The field order here must
		/// stay in step with Read.
		/// </summary>
		public override void Write(BinaryWriter myBinaryWriter)
        {
			base.Write(myBinaryWriter);

			this.m_listCornerBar_Top.Write(myBinaryWriter);
			this.m_listMiddleBar_Top.Write(myBinaryWriter);
			this.m_listCornerBar_Bot.Write(myBinaryWriter);
			this.m_listMiddleBar_Bot.Write(myBinaryWriter);
			this.m_SideBar.Write(myBinaryWriter);
			this.m_StirrupBar.Write(myBinaryWriter);
			this.m_listTopBarSpace.Write(myBinaryWriter);
			this.m_listBotBarSpace.Write(myBinaryWriter);
			myBinaryWriter.Write(this.m_iWidthSupportBarSpace);
			myBinaryWriter.Write(this.m_WidthSupportBarDia);
         }


        #endregion
    }
}
