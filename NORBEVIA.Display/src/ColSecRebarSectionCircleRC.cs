/*
 * Places the main bars of a circular RC section evenly on one circle around the section centre.
 */
using System;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.Display
{
	internal class ColSecRebarSectionCircleRC : ColSecRebarSectionCircle
	{
		public ColSecRebarSectionCircleRC(BarSection barSection,
            ColSecRebarCircle secRebarCircle,
			double dRotateAngle,
			double dEccX,
			double dEccY) : base(barSection, secRebarCircle, dRotateAngle, dEccX, dEccY)
		{
		}

		//overriden
		protected override Point2DList GetMainBarPosition()
		{
			Point2DList ptResult = new Point2DList();
			// With Num 8 the spacing is 45 degrees; the first bar sits on the positive x axis.
			double theta = 2.0 * Math.PI / _secRebarCircle.MainBar.Num;
			double cover = ParaManager.Instance.ColumnCode.Cover_Outer;
			// Radius to the bar centres: for _dB 600, cover 40 and bar diameter 25, r = (600 - 80
			// - 25) / 2 = 247.5.
			double r = (_dB - 2.0 * cover - _dDiaMainBar) * 0.5;

            for (int i = 0; i < _secRebarCircle.MainBar.Num; i++)
            {
                ptResult.Add(new Point2D(r * Math.Cos(theta * i) + _ptSectionCenter.x, r * Math.Sin(theta * i) + _ptSectionCenter.y));
            }
            
            // Subtracting the centre undoes the centre added in the loop, so the points end up
            // relative to the section centre.
            Utils.Offset(ref ptResult, -_ptSectionCenter.x, -_ptSectionCenter.y);

            return ptResult;
		}
	}
}
