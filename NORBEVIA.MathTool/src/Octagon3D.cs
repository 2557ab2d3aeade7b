namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Planar outline kept as a private list; Outline hands out a copy so callers cannot change the
	/// stored points.
	/// </summary>
	public class Octagon3D : Geometry
	{
		private Point3DList outline;
		public override Point3DList Outline
		{
			get { return this.outline.Clone(); }
		}
		public Octagon3D(Point3D[] octaPnts)
		{
		    // Exactly eight points are accepted; any other count shows a message and throws.
		    if (octaPnts == null || octaPnts.Length != 8)
		    {
		        System.Windows.Forms.MessageBox.Show("Error : Hexagon을 생성하기 위해서는 8개의 점이 필요합니다.");
		        throw new System.ArgumentException("Eight points are needed.", "octaPnts");
		    }

			try
			{
			    // The first three points fix the plane; the remaining five must lie on it or a
			    // message is shown and an exception thrown.
			    Plane3D plane = new Plane3D(octaPnts[0], octaPnts[1], octaPnts[2]);

			    if (!plane.Contain(octaPnts[3]) || !plane.Contain(octaPnts[4]) || !plane.Contain(octaPnts[5])
			        || !plane.Contain(octaPnts[6]) || !plane.Contain(octaPnts[7]))
			    {
			        System.Windows.Forms.MessageBox.Show("Error : 8개의 점이 같은 Plane에 존재하지 않습니다.");
                    throw new System.ArgumentException("The points do not lie on one plane.", "octaPnts");
			    }

			    this.Plane = plane;
			    this.outline = new Point3DList(octaPnts);
			}
			catch (System.Exception ex) when ((ex as System.ArgumentException)?.ParamName != "octaPnts")
            {
                System.Windows.Forms.MessageBox.Show("Error : Plane을 생성할 수 없습니다.");
                throw;
            }
		}

		public Octagon3D(Point3DList octaPnts) : this(octaPnts.ExtractToPoint3DArray())
		{
		}
	}
}
