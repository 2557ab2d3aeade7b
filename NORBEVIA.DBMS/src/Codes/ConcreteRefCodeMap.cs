/*
 * Builds a lookup from a standard's code number to a table of concrete grades for that standard.
 * Init empties the map, walks a fixed list of eight ConcreteCode constants, and for each one
 * creates a fresh Concretes, fills its Datas with ConcreteStruc entries keyed by grade name, then
 * adds it under the code. Each ConcreteStruc receives a text shared by its case, the grade name,
 * and a number that, for every code except UI, is the first number written in the grade name. The
 * map is empty until Init runs, and calling Init again rebuilds the same content.
 */
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Codes
{
    /// <summary>
    /// 混凝土标准对照表 
    /// </summary>
    public class ConcreteRefCodeMap:Dictionary<int,Concretes>
    {
        /// <summary>
        /// 混凝土对照表初始化 
        /// </summary>
        public void Init()
        {
            // Clearing first lets Init run more than once; without it, a second pass would call
            // Dictionary.Add with keys already present and throw ArgumentException.
            this.Clear();
            // This list fixes which codes get built. Case labels must be distinct constants, so
            // the eight values differ, each matches a case below, and none collides when added to
            // the map.
            List<int> Code = new List<int>();
            Code.Add(ConcreteCode.ASTM);
            Code.Add(ConcreteCode.BS);
            Code.Add(ConcreteCode.EC);
            Code.Add(ConcreteCode.EC2004);
            Code.Add(ConcreteCode.IS);
            Code.Add(ConcreteCode.NTC2008);
            Code.Add(ConcreteCode.NTC2018);
            Code.Add(ConcreteCode.UI);
            Concretes oneLayer;
            ConcreteStruc oneColume;
            //遍历容器
            foreach (int oneCode in Code)
            {
                // A new Concretes is made for every code, so no two map entries share a grade
                // table and later edits to one leave the others unchanged.
                oneLayer = new Concretes();

                // Every case assigns this before using it; the reset only matters for a code that
                // falls through to default, where it is never read.
                oneColume = null;
                // Each case adds its grades in ascending order and then breaks to the Add below.
                // The grade name is passed twice, once to ConcreteStruc and once as the Datas key,
                // so the two must be edited together.
                switch (oneCode)
                {             
                    // ASTM: 11 grades from Grade C2500 to Grade C10000, stepping by 500 up to
                    // 5000; the number is the digits after C, so Grade C4500 carries 4500.
                    case ConcreteCode.ASTM:
                        // The first argument is the same text for every entry in this case, the
                        // second repeats the Datas key, and the third is the number.
                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C2500",2500);
                        oneLayer.Datas.Add("Grade C2500", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)","Grade C3000",3000);
                        oneLayer.Datas.Add("Grade C3000", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C3500", 3500);
                        oneLayer.Datas.Add("Grade C3500", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)","Grade C4000",4000);
                        oneLayer.Datas.Add("Grade C4000", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C4500", 4500);
                        oneLayer.Datas.Add("Grade C4500", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)","Grade C5000",5000);
                        oneLayer.Datas.Add("Grade C5000", oneColume);

                        // Above 5000 the step widens to 1000, so there is no Grade C5500 or Grade
                        // C6500 in this table.
                        oneColume = new ConcreteStruc("ASTM(RC)","Grade C6000",6000);
                        oneLayer.Datas.Add("Grade C6000", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C7000", 7000);
                        oneLayer.Datas.Add("Grade C7000", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C8000", 8000);
                        oneLayer.Datas.Add("Grade C8000", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C9000", 9000);
                        oneLayer.Datas.Add("Grade C9000", oneColume);

                        oneColume = new ConcreteStruc("ASTM(RC)", "Grade C10000", 10000);
                        oneLayer.Datas.Add("Grade C10000", oneColume);

                        break;                 
                    // BS: 10 grades from C15 to C60 in steps of 5, each carrying the number after
                    // C, so C35 carries 35.
                    case ConcreteCode.BS:
                        oneColume = new ConcreteStruc("BS(RC)", "C15", 15);
                        oneLayer.Datas.Add("C15", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C20", 20);
                        oneLayer.Datas.Add("C20", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C25", 25);
                        oneLayer.Datas.Add("C25", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C30", 30);
                        oneLayer.Datas.Add("C30", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C35", 35);
                        oneLayer.Datas.Add("C35", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C40", 40);
                        oneLayer.Datas.Add("C40", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C45", 45);
                        oneLayer.Datas.Add("C45", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C50", 50);
                        oneLayer.Datas.Add("C50", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C55", 55);
                        oneLayer.Datas.Add("C55", oneColume);

                        oneColume = new ConcreteStruc("BS(RC)", "C60", 60);
                        oneLayer.Datas.Add("C60", oneColume);

                        break;
                    // EC: nine grades from C12/15 to C50/60 under the text EN(RC); the number is
                    // the value before the slash, so C30/37 carries 30.
                    case ConcreteCode.EC:
                        oneColume = new ConcreteStruc("EN(RC)", "C12/15", 12);
                        oneLayer.Datas.Add("C12/15", oneColume);

                        oneColume = new ConcreteStruc("EN(RC)", "C16/20", 16);
                        oneLayer.Datas.Add("C16/20", oneColume);

                        oneColume = new ConcreteStruc("EN(RC)", "C20/25", 20);
                        oneLayer.Datas.Add("C20/25", oneColume);

                        oneColume = new ConcreteStruc("EN(RC)", "C25/30", 25);
                        oneLayer.Datas.Add("C25/30", oneColume);
                        
                        oneColume = new ConcreteStruc("EN(RC)", "C30/37", 30);
                        oneLayer.Datas.Add("C30/37", oneColume);

                        oneColume = new ConcreteStruc("EN(RC)", "C35/45", 35);
                        oneLayer.Datas.Add("C35/45", oneColume);

                        oneColume = new ConcreteStruc("EN(RC)", "C40/50", 40);
                        oneLayer.Datas.Add("C40/50", oneColume);

                        oneColume = new ConcreteStruc("EN(RC)", "C45/55", 45);
                        oneLayer.Datas.Add("C45/55", oneColume);

                        // C50/60 is the highest EC grade; classes above it appear only in the
                        // EC2004 and NTC tables.
                        oneColume = new ConcreteStruc("EN(RC)", "C50/60", 50);
                        oneLayer.Datas.Add("C50/60", oneColume);

                        break;
                    // EC2004 repeats the nine EC grades under EN04(RC) and extends past C50/60 to
                    // C90/105, giving 14 entries. The two tables are built separately, so a change
                    // to one list does not carry over to the other.
                    case ConcreteCode.EC2004:
                        oneColume = new ConcreteStruc("EN04(RC)", "C12/15", 12);
                        oneLayer.Datas.Add("C12/15", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C16/20", 16);
                        oneLayer.Datas.Add("C16/20", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C20/25", 20);
                        oneLayer.Datas.Add("C20/25", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C25/30", 25);
                        oneLayer.Datas.Add("C25/30", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C30/37", 30);
                        oneLayer.Datas.Add("C30/37", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C35/45", 35);
                        oneLayer.Datas.Add("C35/45", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C40/50", 40);
                        oneLayer.Datas.Add("C40/50", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C45/55", 45);
                        oneLayer.Datas.Add("C45/55", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C50/60", 50);
                        oneLayer.Datas.Add("C50/60", oneColume);

                        // From here on the grades exist only in the EC2004 table: steps of 5 up to
                        // C60/75, then steps of 10, so C70/85 carries 70 and C90/105 carries 90.
                        oneColume = new ConcreteStruc("EN04(RC)", "C55/67", 55);
                        oneLayer.Datas.Add("C55/67", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C60/75", 60);
                        oneLayer.Datas.Add("C60/75", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C70/85", 70);
                        oneLayer.Datas.Add("C70/85", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C80/95", 80);
                        oneLayer.Datas.Add("C80/95", oneColume);

                        oneColume = new ConcreteStruc("EN04(RC)", "C90/105", 90);
                        oneLayer.Datas.Add("C90/105", oneColume);

                        break;
                    // IS: 15 grades from M10 to M80 in steps of 5, each carrying the number after
                    // M, so M25 carries 25.
                    case ConcreteCode.IS:
                        oneColume = new ConcreteStruc("IS(RC)", "M10", 10);
                        oneLayer.Datas.Add("M10", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M15", 15);
                        oneLayer.Datas.Add("M15", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M20", 20);
                        oneLayer.Datas.Add("M20", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M25", 25);
                        oneLayer.Datas.Add("M25", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M30", 30);
                        oneLayer.Datas.Add("M30", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M35", 35);
                        oneLayer.Datas.Add("M35", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M40", 40);
                        oneLayer.Datas.Add("M40", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M45", 45);
                        oneLayer.Datas.Add("M45", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M50", 50);
                        oneLayer.Datas.Add("M50", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M55", 55);
                        oneLayer.Datas.Add("M55", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M60", 60);
                        oneLayer.Datas.Add("M60", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M65", 65);
                        oneLayer.Datas.Add("M65", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M70", 70);
                        oneLayer.Datas.Add("M70", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M75", 75);
                        oneLayer.Datas.Add("M75", oneColume);

                        oneColume = new ConcreteStruc("IS(RC)", "M80", 80);
                        oneLayer.Datas.Add("M80", oneColume);

                        break;

                    // NTC2008: 17 grades from C8/10 to C90/105, which is the EC2004 set plus
                    // C8/10, C28/35 and C32/40; the number is again the value before the slash.
                    case ConcreteCode.NTC2008:
                        oneColume = new ConcreteStruc("NTC08(RC)", "C8/10", 8);
                        oneLayer.Datas.Add("C8/10", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C12/15", 12);
                        oneLayer.Datas.Add("C12/15", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C16/20", 16);
                        oneLayer.Datas.Add("C16/20", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C20/25", 20);
                        oneLayer.Datas.Add("C20/25", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C25/30", 25);
                        oneLayer.Datas.Add("C25/30", oneColume);

                        // C28/35 and C32/40 fall between the usual steps of 5, so the numbers in
                        // this stretch run 25, 28, 30, 32, 35.
                        oneColume = new ConcreteStruc("NTC08(RC)", "C28/35", 28);
                        oneLayer.Datas.Add("C28/35", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C30/37", 30);
                        oneLayer.Datas.Add("C30/37", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C32/40", 32);
                        oneLayer.Datas.Add("C32/40", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C35/45", 35);
                        oneLayer.Datas.Add("C35/45", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C40/50", 40);
                        oneLayer.Datas.Add("C40/50", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C45/55", 45);
                        oneLayer.Datas.Add("C45/55", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C50/60", 50);
                        oneLayer.Datas.Add("C50/60", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C55/67", 55);
                        oneLayer.Datas.Add("C55/67", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C60/75", 60);
                        oneLayer.Datas.Add("C60/75", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C70/85", 70);
                        oneLayer.Datas.Add("C70/85", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C80/95", 80);
                        oneLayer.Datas.Add("C80/95", oneColume);

                        oneColume = new ConcreteStruc("NTC08(RC)", "C90/105", 90);
                        oneLayer.Datas.Add("C90/105", oneColume);

                        break;
                    // NTC2018 builds the same 17 grade names and numbers as NTC2008, and only the
                    // shared first argument differs: NTC18(RC) instead of NTC08(RC). The two lists
                    // are written out separately, so an edit to one must be repeated in the other
                    // to keep them equal.
                    case ConcreteCode.NTC2018:
                        oneColume = new ConcreteStruc("NTC18(RC)", "C8/10", 8);
                        oneLayer.Datas.Add("C8/10", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C12/15", 12);
                        oneLayer.Datas.Add("C12/15", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C16/20", 16);
                        oneLayer.Datas.Add("C16/20", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C20/25", 20);
                        oneLayer.Datas.Add("C20/25", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C25/30", 25);
                        oneLayer.Datas.Add("C25/30", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C28/35", 28);
                        oneLayer.Datas.Add("C28/35", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C30/37", 30);
                        oneLayer.Datas.Add("C30/37", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C32/40", 32);
                        oneLayer.Datas.Add("C32/40", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C35/45", 35);
                        oneLayer.Datas.Add("C35/45", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C40/50", 40);
                        oneLayer.Datas.Add("C40/50", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C45/55", 45);
                        oneLayer.Datas.Add("C45/55", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C50/60", 50);
                        oneLayer.Datas.Add("C50/60", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C55/67", 55);
                        oneLayer.Datas.Add("C55/67", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C60/75", 60);
                        oneLayer.Datas.Add("C60/75", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C70/85", 70);
                        oneLayer.Datas.Add("C70/85", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C80/95", 80);
                        oneLayer.Datas.Add("C80/95", oneColume);

                        oneColume = new ConcreteStruc("NTC18(RC)", "C90/105", 90);
                        oneLayer.Datas.Add("C90/105", oneColume);

                        break;
                    // UI: nine grades from Rck10 to Rck50 in steps of 5, under the text UNI(RC).
                    case ConcreteCode.UI:
                        // Here the number does not follow the grade name. The nine values run 8,
                        // 12, 16, 20, 25, 28, 32, 35, 40, the same numbers the NTC tables give
                        // C8/10 through C40/50 with 30 left out, so Rck10 carries 8 and Rck50
                        // carries 40.
                        oneColume = new ConcreteStruc("UNI(RC)", "Rck10", 8);
                        oneLayer.Datas.Add("Rck10", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck15", 12);
                        oneLayer.Datas.Add("Rck15", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck20", 16);
                        oneLayer.Datas.Add("Rck20", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck25", 20);
                        oneLayer.Datas.Add("Rck25", oneColume);

                        // Rck30 carries 25 and Rck35 carries 28, the same numbers as NTC C25/30
                        // and C28/35.
                        oneColume = new ConcreteStruc("UNI(RC)", "Rck30", 25);
                        oneLayer.Datas.Add("Rck30", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck35", 28);
                        oneLayer.Datas.Add("Rck35", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck40", 32);
                        oneLayer.Datas.Add("Rck40", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck45", 35);
                        oneLayer.Datas.Add("Rck45", oneColume);

                        oneColume = new ConcreteStruc("UNI(RC)", "Rck50", 40);
                        oneLayer.Datas.Add("Rck50", oneColume);

                        break;
                    // Reached only by a listed value that has no case. The continue skips the Add
                    // below, so such a code would be left out of the map entirely instead of being
                    // stored with an empty table.
                    default:
                        continue;
                }

                // Runs once per code, after its case has put every grade in the table, so each
                // value stored in the map is already complete.
                this.Add(oneCode, oneLayer);
            }
            
        }

    }
}
