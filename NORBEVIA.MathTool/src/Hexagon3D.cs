namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Class representing a Hexagon on a Plane3D.
	/// Hexagon is represented by the boundary points .
	/// </summary>
	public class Hexagon3D : Geometry
	{
		private Point3DList outline;

		/// <summary>
		/// Returns the outline
		/// </summary>
		public override Point3DList Outline
		{
			// Returns a copy so callers cannot change the stored boundary.
			get{return outline.Clone();}
		}

		/// <summary>
		/// Constructs an Hexagon on a Plane.
		/// </summary>
		/// <param name="hexaPnts">Points confining Hexagon</param>
		public Hexagon3D(Point3D[] hexaPnts)
		{
			// Anything other than exactly six points shows a message and throws.
			if(hexaPnts == null || hexaPnts.Length != 6)
			{
                System.Windows.Forms.MessageBox.Show("Error : Hexagon을 생성하기 위해서는 6개의 점이 필요합니다.");
				throw new System.ArgumentException("Six points are needed.", "hexaPnts");
			}
			try
			{
				// The first three points define the plane, so they must not be collinear; the
				// catch below handles the case where a plane cannot be built.
				Plane3D plane = new Plane3D(hexaPnts[0], hexaPnts[1], hexaPnts[2]);
				
				// The remaining three points must lie on that plane, otherwise a message is shown
				// and an exception thrown.
				if( !plane.Contain(hexaPnts[3]) 
					|| !plane.Contain(hexaPnts[4]) 
					|| !plane.Contain(hexaPnts[5]))
				{
                    System.Windows.Forms.MessageBox.Show("Error : 6개의 점이 같은 Plane에 존재하지 않습니다.");
					throw new System.ArgumentException("The points do not lie on one plane.", "hexaPnts");
				}
				else
				{
					this.Plane = plane;
					outline	= new Point3DList(hexaPnts);
				}
			}
			catch (System.Exception ex) when ((ex as System.ArgumentException)?.ParamName != "hexaPnts")
			{
                // Any other failure inside the try shows a message box and is passed on.
                System.Windows.Forms.MessageBox.Show("Error : Plane을 생성할 수 없습니다.");
                throw;
			}
		}

		/// <summary>
		/// Constructs an Hexagon on a Plane.
		/// </summary>
		/// <param name="hexaPnts">Points confining Hexagon</param>
		public Hexagon3D(Point3DList hexaPnts) : this(hexaPnts.ExtractToPoint3DArray())
		{
		}
	}
}
