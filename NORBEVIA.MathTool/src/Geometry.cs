namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Class representing a Geometry.
	/// Geometry is represented by the points confining its boundaries.
	/// </summary>
	public abstract class Geometry
	{
		/// <summary>
		/// The tolerance
		/// </summary>
		protected const double tolerance = 0.000001;

        /// <summary>
        /// Stays null until a derived constructor assigns it.
        /// </summary>
        private Plane3D plane;

		/// <summary>
		/// Gets the outline
		/// </summary>
		public abstract Point3DList Outline
		{
			get;
		}

		/// <summary>
		/// 이 geometry가 위치한 plane
		/// </summary>
		public Plane3D Plane
		{
			get
			{
                // A null plane only shows a message box and is still returned, so callers must
                // check for null themselves.
                if (plane == null)
                    System.Windows.Forms.MessageBox.Show("Error : Plane is null");
				return plane;
			}

			set
			{
				plane = value;
			}
		}

	}
}
