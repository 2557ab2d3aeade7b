namespace NORBEVIA.MathLib
{
  /// <summary>
  /// Summary description for cmpDouble.
  /// </summary>
  public struct cmpDouble
  {
    private double _value;
    public double Value
    {
      get { return this._value; }
      set { this._value = value; }
    }
	
    public cmpDouble(double val)
    {
      this._value = val;
    }

	/// <summary>
	/// Equality uses a 0.05 tolerance, so GetHashCode returns a constant. Two values that
	/// compare equal therefore always hash alike.
	/// </summary>
	public override bool Equals(object obj)
	{
		return Constants.EqualWithinTolerance(this._value, ((cmpDouble)obj)._value, 0.05); 
	}
	
	public override int GetHashCode()
	{
		return 0;
	}
  }
}
