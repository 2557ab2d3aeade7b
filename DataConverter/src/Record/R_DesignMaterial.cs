/*
 * Builds a design material record: SetData fills the key, type, name, code names and main and sub
 * rebar material names, then resets the nested analysis and design data to fixed defaults.
 */
using System;

using NORBEVIA.DB.Core.Base;

using DataConverter.Struct;

namespace DataConverter.Record
{
	public class R_DesignMaterial : NORBEVIA.DB.Core.Base.RecordBase
	{
		public S_DesignMaterial_K Key = new S_DesignMaterial_K();
		public S_DesignMaterial_D Data = new S_DesignMaterial_D();

		public void SetData(uint keyVal,
							string type,
							string name,
							string codeName, 
							string codeMatlName,
							string main,
							string sub)
		{
			Key.Value = keyVal;
			Data.Type = type;
			Data.Name = name;

			Data.Data1.CodeName = codeName;
			Data.Data1.CodeMatlName = codeMatlName;
			// Passing these fields by ref lets the helpers write straight into Data.Data1.
			DefaultAnalData(ref Data.Data1.Analysis);
			DefaultDgnData(ref Data.Data1.Design);

			Data.MainRebarMatlName = main;
			Data.SubRebarMatlName = sub;
		}

		/// <summary>
		/// 해석용 재료 데이터 초기화하는 함수
		/// </summary>
		/// <param name="anal">해석용 재료 데이터 Record</param>
		private void DefaultAnalData(ref S_MATL_ANALYSIS anal)
		{
			// The same elastic, Poisson and thermal values are set on all three axes, with shear
			// moduli and nIsoOrtho left at 0.
			anal.Elast = 2.3074e+006;
			anal.Poisson = 0.167;
			anal.Thermal = 1e-005;
			anal.Density = 7.850000e+000;
			anal.MassDensity = 0.8005;
			anal.Elast_y = 2.3074e+006;
			anal.Poisson_y = 0.167;
			anal.Thermal_y = 1e-005;
			anal.Elast_z = 2.3074e+006;
			anal.Poisson_z = 0.167;
			anal.Thermal_z = 1e-005;
			anal.ShearModulus = 0;
			anal.ShearModulus_y = 0;
			anal.ShearModulus_z = 0;
			anal.nIsoOrtho = 0;
		}

		/// <summary>
		/// 설계용 재료 데이터 초기화하는 함수
		/// </summary>
		/// <param name="dgn">설계용 재료 데이터 Record</param>
		private void DefaultDgnData(ref S_MATL_DESIGN dgn)
		{
			// Every steel S_ value is zeroed, while C_fc and C_fci get the same value.
			dgn.S_Fu = 0;
			dgn.S_Fy1 = 0;
			dgn.S_Fy2 = 0;
			dgn.S_Fy3 = 0;
			dgn.S_Fy4 = 0;
			dgn.S_Aft = 0;
			dgn.S_Fy = 0;
			dgn.S_Afv = 0;
			dgn.C_fc = 2400;
			dgn.C_fci = 2400;
		}
	}
}
