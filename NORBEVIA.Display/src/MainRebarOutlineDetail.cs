/*
 * Immutable record of how one longitudinal bar is drawn: its outline type, plan position, face
 * tag, start end, diameter, grade and offset to its paired bar.
 */
#define SYNCHRONOUS


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	internal class MainRebarOutlineDetail
	{
		public readonly MainRebarPositionInSection _posInSec;
		public readonly MainRebarStartPosition _posStart;
		public readonly OutlineType _outlineType;
		public readonly Point2D _ptRebarPos;
		public readonly string _sRebarDia;
		public readonly string _sRebarGrade;
		/// <summary>
		/// Eccentricity difference to the paired bar; it is zero for records built without a pair
		/// or where both eccentricities match.
		/// </summary>
		public readonly double _dOffsetDistX;
		public readonly double _dOffsetDistY;

		public MainRebarOutlineDetail(OutlineType outline, 
									Point2D ptRebarPos, 
									MainRebarPositionInSection posInSec, 
									MainRebarStartPosition posStart, 
									string sDia, 
									string sBarGrade,
									double dOffsetDistX,
									double dOffsetDistY)
		{
			_outlineType	= outline;
			_ptRebarPos		= ptRebarPos;
			_sRebarDia		= sDia;
			_posInSec		= posInSec;
			_posStart		= posStart;
			_sRebarGrade	= sBarGrade;
			_dOffsetDistX	= dOffsetDistX;
			_dOffsetDistY	= dOffsetDistY;
		}
	}
}
