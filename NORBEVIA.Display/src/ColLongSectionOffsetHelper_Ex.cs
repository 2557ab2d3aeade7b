/*
 * Stores four fixed side offsets (left, right, front, back) and checks whether each one's
 * magnitude stays within a shared limit of 75.
 */
using System;

namespace NORBEVIA.Display
    {
	internal class ColLongSectionOffsetHelper_Ex
	{
		/// <summary>
		/// The bound is inclusive and applies to the absolute value, so -75 passes and 75.1 fails.
		/// </summary>
		private const double	_MaxOffset = 75.0;

		private readonly double	_dLeftOffset;
		private readonly double	_dRightOffset;
		private readonly double	_dFrontOffset;
		private readonly double	_dBackOffset;

		public ColLongSectionOffsetHelper_Ex(double dLeftOffset, double dRightOffset, double dFrontOffset, double dbackOffset)
		{
			_dLeftOffset	= dLeftOffset;
			_dRightOffset	= dRightOffset;
			_dFrontOffset	= dFrontOffset;
			_dBackOffset	= dbackOffset;
		}

		public double LeftOffset
		{
			get{ return _dLeftOffset; }
		}
		public double RightOffset
		{
			get{ return _dRightOffset; }
		}
		public double FrontOffset
		{
			get{ return _dFrontOffset; }
		}
		public double BackOffset
		{
			get{ return _dBackOffset; }
		}
		public bool IsLeftWithinMax()
		{
			return (Math.Abs(_dLeftOffset) <= _MaxOffset);
		}
		public bool IsRightWithinMax()
		{
			return (Math.Abs(_dRightOffset) <= _MaxOffset);
		}
		public bool IsFrontWithinMax()
		{
			return (Math.Abs(_dFrontOffset) <= _MaxOffset);
		}
		public bool IsBackWithinMax()
		{
			return (Math.Abs(_dBackOffset) <= _MaxOffset);
		}
		public bool IsAllWithinMax()
		{
			// Short-circuits at the first side that exceeds the limit, so it is true only when all
			// four sides pass.
			return (IsLeftWithinMax()   && 
				    IsRightWithinMax()  &&
					IsFrontWithinMax()  &&
					IsBackWithinMax()
					);
		}
	}
}
