/*
 * Holds fixed slot indices for diameter entries and a lazily created single instance; each index
 * constant is derived from its count constant.
 */
namespace DBMS.AppDB.DataClass.Codes
{
	using System.Xml.Schema;
	using System.Xml.Serialization;

	public class MultipleDiaStructHelper
	{
		public const int DiaNumber = 3;
		/// <summary>
		/// Derived from DiaNumber, so the indices run 0, 1, 2; changing DiaNumber shifts all three
		/// together.
		/// </summary>
		public const int Dia1 = MultipleDiaStructHelper.DiaNumber - 3;
		public const int Dia2 = MultipleDiaStructHelper.DiaNumber - 2;
		public const int Dia3 = MultipleDiaStructHelper.DiaNumber - 1;

		public const int BeamDiaNumber = 4;
		/// <summary>
		/// Likewise runs 0 to 3 from BeamDiaNumber.
		/// </summary>
		public const int BeamDiaCorner = MultipleDiaStructHelper.BeamDiaNumber - 4;
		public const int BeamDiaMiddle = MultipleDiaStructHelper.BeamDiaNumber - 3;
		public const int BeamDiaRest = MultipleDiaStructHelper.BeamDiaNumber - 2;
		public const int BeamDiaStrriup = MultipleDiaStructHelper.BeamDiaNumber - 1;

		// singleton pattern
		private static MultipleDiaStructHelper m_instance = null;
		
		private MultipleDiaStructHelper() { }

		/// <summary>
		/// Creates the instance on the first call and returns that same object afterwards.
		/// </summary>
		public static MultipleDiaStructHelper INST()
		{
			if (m_instance == null)
			{
				m_instance = new MultipleDiaStructHelper();
			}
			return m_instance;
		}

	}
}
