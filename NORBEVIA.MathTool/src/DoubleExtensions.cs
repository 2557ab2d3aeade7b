/*
 * Each method passes its value, plus baseValue where it takes one, straight to the Constants
 * method of the same name, so the tolerance and the result are exactly those of Constants.
 */
namespace NORBEVIA.MathLib
{
	/// <summary>
	/// The tolerance comparisons of Constants, called on the value itself (x.EqualsZero()).
	/// </summary>
	public static class DoubleExtensions
	{
		public static bool EqualsZero(this double value) { return Constants.EqualsZero(value); }
		public static bool LessthanZero(this double value) { return Constants.LessthanZero(value); }
		public static bool GreaterthanZero(this double value) { return Constants.GreaterthanZero(value); }
		public static bool EqualLessthan(this double value, double baseValue) { return Constants.EqualLessthan(value, baseValue); }
		public static bool EqualGreaterthan(this double value, double baseValue) { return Constants.EqualGreaterthan(value, baseValue); }
	}
}
