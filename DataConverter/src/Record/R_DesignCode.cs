/*
 * Fills a design-code record with a key, five code names and two fixed reference tables, one of
 * rebar grades and one of rebar sizes. Only the RC code, footing code and rebar material code come
 * from the caller.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using DBMS.AppDB.DataClass.Parameters;

namespace DataConverter.Record
{
    public class R_DesignCode : RecordBase
    {
        public S_DesignCode_K Key = new S_DesignCode_K();
        public S_DesignCode_D Data = new S_DesignCode_D();

        public void SetData(uint keyVal, string rcCode, string ftCode, string rcMatlCode)
        {
            this.Key.Value = keyVal;

            // The steel and SRC codes are fixed strings, whatever the arguments are.
            this.Data.DesignSteelCode = "KCI-USD99";
            this.Data.DesignRCCode = rcCode;
            this.Data.DesignSRCCode = "SSRC79";
            this.Data.DesignFootingCode = ftCode;
            this.Data.RebarMaterialCode = rcMatlCode;

            // Five grades in rising order of the fy column; all five share the same Es and DENS
            // values.
            S_REBARMATL_D[] rebmetlList = new S_REBARMATL_D[5];
            //                   Type      fy           Es           DENS
            rebmetlList[0].Set("SD24",   2400.0, 2000000.0, 0.7850E-02);
            rebmetlList[1].Set("SD30",   3000.0, 2000000.0, 0.7850E-02);
            rebmetlList[2].Set("SD35",   3500.0, 2000000.0, 0.7850E-02);
            rebmetlList[3].Set("SD40",   4000.0, 2000000.0, 0.7850E-02);
            rebmetlList[4].Set("SD50",   5000.0, 2000000.0, 0.7850E-02);

            this.Data.RebarMatlList = rebmetlList;

            // Thirteen sizes listed by rising ø and As; every entry uses the same Dgap and Ecrk
            // values. Both arrays are rebuilt on every call, replacing any earlier tables.
            S_REBAR_D[] rebarList = new S_REBAR_D[13];
		    //                 Name	ø	 As	  Dgap  Ecrk
		    rebarList[0].Set("D6",		 6,	0.249,	0.635,	0.3167);
		    rebarList[1].Set("D10",	10,	0.560,	0.635,	0.3167);
		    rebarList[2].Set("D13",	13,	0.995,	0.635,	0.3167);
		    rebarList[3].Set("D16",	16,	1.560,	0.635,	0.3167);
		    rebarList[4].Set("D19",	19,	2.250,	0.635,	0.3167);
		    rebarList[5].Set("D22",	22,	3.040,	0.635,	0.3167);
		    rebarList[6].Set("D25",	25,	3.980,	0.635,	0.3167);
		    rebarList[7].Set("D29",	29,	5.040,	0.635,	0.3167);
		    rebarList[8].Set("D32",	32,	6.230,	0.635,	0.3167);
		    rebarList[9].Set("D35",	35,	7.510,	0.635,	0.3167);
		    rebarList[10].Set("D38",	38,	8.950,	0.635,	0.3167);
		    rebarList[11].Set("D41",	41,	10.500,	0.635,	0.3167);
		    rebarList[12].Set("D51",	51,	15.900,	0.635,	0.3167);

            this.Data.RebarList = rebarList;
        }
    }
}
