/*
 * Describes rebar sizes and rebar materials for one reference set, along with the unit strings
 * their numbers are in, and derives display names and unit-converted copies from them.
 * RebarReference turns each size's Orb into a display name by prefixing a mark chosen by display
 * type. It caches one name list per type and maps a name in any of those forms back to its index,
 * and from there to another form. RebarRefCodeMap picks the reference that matches the current
 * material and size codes held by ParaManager. IsoFootingListStyle stores isolated footing list
 * dimensions and reads and writes them as a fixed binary record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Parameters
{
	public struct S_REBARMATL_D
	{
		public string	Name;		//Material Name
		public double	Fy;
		public double	Elast;
		public double	Density;

		public void Set(string na, double fy, double e, double den)
		{
			Name    = na;
			Fy      = fy;
			Elast   = e;
			Density = den;
		}
	};
	public struct S_REBAR_D
	{
		public string	Name;			//철근이름
		public int		Orb;			//호칭
		public double	Weight;			//무게
		public double	Dia;			//지름
		public double	Area;			//단면적
		
		public void Set(string na, int orb, double wgt, double dia, double a)
		{
			Name   = na;
			Orb    = orb;
			Weight = wgt;
			Dia    = dia;
			Area   = a;
		}
	};

    public class RebarReference
    {
        string unitSize;
        string unitMatl;
        S_REBAR_D[] rebarSizes;
        S_REBARMATL_D[] rebarMatls;

        /// <summary>
        /// 단위체계 치수 강도
        /// </summary>
        public string UnitSize
        {
            get { return unitSize; }
            set { unitSize = value; }
        }

        /// <summary>
        /// 단위체계 치수
        /// </summary>
        public string UnitSizeLength
        {
            // Expects unitSize as "length,force"; for example "mm,kgf" gives "mm" here, and a
            // string without a comma returns its whole text.
            get { return unitSize.Split(new[] { ',' })[0]; }
        }

        /// <summary>
        /// 단위체계 강도
        /// </summary>
        public string UnitSizeForce
        {
            // Index 1 of the comma split: with no comma in unitSize this throws
            // IndexOutOfRangeException, and a null unitSize throws NullReferenceException.
            get { return unitSize.Split(new[] { ',' })[1]; }
        }

        /// <summary>
        /// 단위체계 재료 강도
        /// </summary>
        public string UnitMatl
        {
            get { return unitMatl; }
            set { unitMatl = value; }
        }
        
        /// <summary>
        /// 철근 정보
        /// </summary>
        public S_REBAR_D[] RebarSizes
        {
            get { return rebarSizes; }
            set { rebarSizes = value; }
        }

        /// <summary>
        /// 단위체계 재료 치수
        /// </summary>
        public string UnitMatlLength
        {
            get { return unitMatl.Split(new[] { ',' })[0]; }
        }

        /// <summary>
        /// 단위체계 재료 강도
        /// </summary>
        public string UnitMatlForce
        {
            get { return unitMatl.Split(new[] { ',' })[1]; }
        }

        /// <summary>
        /// 철근 재료 정보
        /// </summary>
        public S_REBARMATL_D[] RebarMatls
        {
            get { return rebarMatls; }
            set { rebarMatls = value; }
        }

        /// <summary>
        /// Gives the caller new arrays; both element types are structs, so CopyTo copies each entry
        /// by value and editing the returned elements leaves this reference unchanged.
        /// </summary>
        public void Copy(ref S_REBAR_D[] bars, ref S_REBARMATL_D[] matls)
        {
            bars = new S_REBAR_D[rebarSizes.Length];
            matls = new S_REBARMATL_D[rebarMatls.Length];
            rebarSizes.CopyTo(bars, 0);
            rebarMatls.CopyTo(matls, 0);
        }
        /// <summary>
        /// Works like Copy, but converts each bar with factors from UnitReference toward "m" and
        /// "kgf": area scales by the length factor squared, diameter by the length factor and
        /// weight by the force factor. With a length factor of 0.001, an area of 200 becomes 0.0002
        /// and a diameter of 16 becomes 0.016. Materials are copied without any conversion.
        /// </summary>
        public void ConvertUnitCopy(ref S_REBAR_D[] bars, ref S_REBARMATL_D[] matls)
        {
            bars = new S_REBAR_D[rebarSizes.Length];
            matls = new S_REBARMATL_D[rebarMatls.Length];
            double lenFactor = UnitReference.GetLengthFactor(UnitSizeLength, "m");
            double forceFactor = UnitReference.GetForceFactor(UnitSizeForce, "kgf");
            for (int i = 0; i < rebarSizes.Length; i++)
            {
                // This is a struct copy, so the scaling below changes only the new array, not
                // rebarSizes.
                var bar = rebarSizes[i];
                bar.Area *= lenFactor * lenFactor;
                bar.Dia *= lenFactor;
                bar.Weight *= forceFactor;
                bars[i] = bar;
            }
            for (int i = 0; i < rebarMatls.Length; i++)
            {
                matls[i] = rebarMatls[i];
            }
        }

        /// <summary>
        /// Name lists per display type, filled lazily by GetRebarIndexOf. Entry i of each list
        /// comes from rebarSizes[i], so the same index names the same bar in every form.
        /// </summary>
        private List<string> _rebarS;
        private List<string> _rebarP;
        private List<string> _rebarPHI;
        private List<string> _rebarTOR;

        /// <summary>
        /// Converts a name given in any of the four forms into the form for rebarDisplayType. With
        /// Orbs 10 and 13, "P13" is found at index 1, and kRebarPHI then returns "Ø13". Unknown
        /// names, and display types outside the four cases, come back unchanged.
        /// </summary>
        public string GetRebarNameByDisplayType(uint rebarDisplayType, string strRebar)
        {
            var rebarName = strRebar;
            int index = GetRebarIndexOf(strRebar);

            if (index < 0)
                return rebarName;

            switch (rebarDisplayType)
            {
                case (int)RebarNameDisplayType.kRebarS: rebarName = _rebarS[index]; break;
                case (int)RebarNameDisplayType.kRebarP: rebarName = _rebarP[index]; break;
                case (int)RebarNameDisplayType.kRebarPHI: rebarName = _rebarPHI[index]; break;
                case (int)RebarNameDisplayType.kRebarTOR: rebarName = _rebarTOR[index]; break;
                default: break;
            }

            return rebarName;
        }

        /// <summary>
        /// Builds only the lists that are still null and reuses the rest. It then searches the S,
        /// P, PHI and TOR lists in that order; the first hit wins, and -1 means no list holds the
        /// name.
        /// </summary>
        public int GetRebarIndexOf(string rebar)
        {
            if (_rebarS == null)
                GetRebarNameListByDisplayType((uint)RebarNameDisplayType.kRebarS, ref _rebarS);

            if (_rebarP == null)
                GetRebarNameListByDisplayType((uint)RebarNameDisplayType.kRebarP, ref _rebarP);

            if (_rebarPHI == null)
                GetRebarNameListByDisplayType((uint)RebarNameDisplayType.kRebarPHI, ref _rebarPHI);

            if (_rebarTOR == null)
                GetRebarNameListByDisplayType((uint)RebarNameDisplayType.kRebarTOR, ref _rebarTOR);

            int index = _rebarS.IndexOf(rebar);
            if (index < 0)
                index = _rebarP.IndexOf(rebar);
            if (index < 0)
                index = _rebarPHI.IndexOf(rebar);
            if (index < 0)
                index = _rebarTOR.IndexOf(rebar);
            return index;
        }
        
        /// <summary>
        /// Replaces rebarNames with a new list holding mark plus Orb for each size, in rebarSizes
        /// order; for example Orb 13 gives "#13" for kRebarS. For a type outside the four cases the
        /// mark stays null, which string.Format writes as empty, so each name is just the Orb
        /// number.
        /// </summary>
        public void GetRebarNameListByDisplayType(uint rebarDisplayType, ref List<string> rebarNames)
        {
            string markName = null;
            switch (rebarDisplayType)
            {
                case (int) RebarNameDisplayType.kRebarS:
                    markName = "#"; break;
                case (int)RebarNameDisplayType.kRebarP: 
                    markName = "P"; break;
                case (int)RebarNameDisplayType.kRebarPHI: 
                    markName = "Ø"; break;
                case (int)RebarNameDisplayType.kRebarTOR:
                    markName = "Ｒ"; break;
                default: break;
            }

            rebarNames = new List<string>();
            foreach (var rebarSize in rebarSizes)
            {
                var str = string.Format("{0}{1}", markName, rebarSize.Orb);
                rebarNames.Add(str);
            }  
        }

        /// <summary>
        /// 호칭으로 지름명 찾기
        /// </summary>
        public string GetDiaName(int Orb)
        {
            // Returns the Name of the first size whose Orb matches, or an empty string when none
            // does.
            foreach (var rebarSize in rebarSizes)
            {
                if (Orb == rebarSize.Orb)
                {
                    return rebarSize.Name;
                }
            }
            return String.Empty;
        }
    }

    public class RebarRefCodeMap : Dictionary<int, RebarReference>
    {
        /// <summary>
        /// Looks up by the current rebar material code, except that the kRebarIS size code forces
        /// the kHIGH_SUNG manufacturer key. Returns null when the map has no entry for the chosen
        /// key.
        /// </summary>
        public RebarReference GetCurrentRebarRef()
        {
            int key = (int)ParaManager.Instance.CurrentRebarMaterialCode;

            if (ParaManager.Instance.CurrentRebarSizeCode == RebarSizeCode.kRebarIS)
                key = (int)RebarManufacturer.kHIGH_SUNG;

            if (!ContainsKey(key))
                return null;
            return this[key];
        }
    }

    //*******************************************
    // IsolatedFootList
    //*******************************************

    /// <summary>
    /// 독립기초 리스트 스타일 파라메타
    /// </summary>
    public class IsoFootingListStyle
    {
        public double A;    //Step-axis dis.
        /// <summary>
        /// Step dis. to Footing face
        /// </summary>
        public double B;
        /// <summary>
        /// Step Height
        /// </summary>
        public double C;
        /// <summary>
        /// Footing Bottom-Face length
        /// </summary>
        public double D;
        /// <summary>
        /// Footing Center-Hole x length
        /// </summary>
        public double E;
        /// <summary>
        /// Footing Center-Hole y length
        /// </summary>
        public double F;
        /// <summary>
        /// 단면도에 배치하는 지름 요소는 절단도 정도에 따라 상이할 수 있기에 지름 높이를 나타낼 수 있도록 하였다.
        /// </summary>
        public double DiaScale;
        /// <summary>
        /// bar mark list Y level
        /// </summary>
        public int Lists_Y;

        public IsoFootingListStyle()
        {
        }

        public static IsoFootingListStyle Read(BinaryReader myBinaryReader)
        {
            // The read order here must match Write: seven doubles, then the Lists_Y int.
            var aPara = new IsoFootingListStyle
            {
                A = myBinaryReader.ReadDouble(),
                B = myBinaryReader.ReadDouble(),
                C = myBinaryReader.ReadDouble(),
                D = myBinaryReader.ReadDouble(),
                E = myBinaryReader.ReadDouble(),
                F = myBinaryReader.ReadDouble(),
                DiaScale = myBinaryReader.ReadDouble(),
                Lists_Y = myBinaryReader.ReadInt32()
            };
            // Reads and discards the two Int32 values that Write fills with 0, which keeps the
            // stream aligned. The record is 68 bytes in all: seven 8-byte doubles plus three
            // 4-byte ints.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();
            return aPara;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(A);
            myBinaryWriter.Write(B);
            myBinaryWriter.Write(C);
            myBinaryWriter.Write(D);
            myBinaryWriter.Write(E);
            myBinaryWriter.Write(F);
            myBinaryWriter.Write(DiaScale);
            myBinaryWriter.Write(Lists_Y);
            // These two zero ints complete the record Read expects; without them every value read
            // after this style would shift.
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
        }
    }
}
