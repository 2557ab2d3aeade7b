/*
 * Holds a named thickness value and saves it to a binary stream; Read expects exactly the field
 * order that Write produces.
 */
namespace DBMS.AppDB.DataClass.Section
{
	using System.IO; 
	
	public class Thickness 
	{
		protected double m_dData ;
		protected string m_strName;
        
		public Thickness()
		{
            Initialize ();
        }

		public void Initialize()
		{
			m_dData = 0 ;
			m_strName = string.Empty ;
		}

		public double Data
		{
			get { return m_dData; }
			set { m_dData = value; }
		}

		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

        /// <summary>
        /// The width is the thickness value itself.
        /// </summary>
        public double GetMaxWidth()
        {
            return m_dData;
        }

		public override string ToString()
		{
			return string.Format("Name = '{0}', Thickness = {1}"
								, m_strName
								, m_dData);
		}


		/// <summary>
		/// Equal only when the other object's exact type is Thickness and the thickness values
		/// match; names are ignored, and subclass instances never compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			return obj.GetType() == typeof(Thickness) && m_dData == ((Thickness)obj).m_dData;
		}

		#region Read, Write Binary
		/// <summary>
		/// Reads the double first, then the string, matching Write; changing either order would
		/// misread the stream.
		/// </summary>
		public static Thickness Read(BinaryReader myBinaryReader)
		{
			Thickness job = new Thickness();
			job.m_dData = myBinaryReader.ReadDouble ();
            job.m_strName = myBinaryReader.ReadString();
			return job;
		}
        public void Write(BinaryWriter myBinaryWriter)
        {
			myBinaryWriter.Write(m_dData) ;
            myBinaryWriter.Write (m_strName);
        }
		#endregion
	}
}
