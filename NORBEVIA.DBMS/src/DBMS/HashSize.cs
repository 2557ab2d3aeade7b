namespace DBMS
{
	/// <summary>
	/// Summary description for HashSize.
	/// </summary>
	public class HashSize
	{
		public HashSize()
		{
		}
		//static
		public static int D_DB_MAX_CMD_NUM = 65535;
		/// <summary>
		/// Both hash sizes are primes, 101 and 1021.
		/// </summary>
		public static int D_HASH_SIZE_DATA_CLASS = 101;
		public static int D_HASH_SIZE_CLASS_CMD = 1021;
	}
}
