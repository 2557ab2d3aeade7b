/*
 * Packs four small numbers into one int, one byte each: Operator(1,0,0,1) gives 16777217.
 */
namespace DBMS.AppDB.File
{
	public struct D_VER
	{
		public static int Operator(int n1, int n2, int n3, int n4)
		{
			return (n1 << 24) + (n2 << 16) + (n3 << 8) + (n4);
		}
	}
}
