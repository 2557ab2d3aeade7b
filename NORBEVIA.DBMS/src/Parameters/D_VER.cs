/*
 * Packs four numbers into one int, n1 highest: 1,2,3,4 gives 16909060.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
    public struct D_VER
    {
        public static int Operator(int n1, int n2, int n3, int n4)
        {
            return (n1 * 16777216 + n2 * 65536 + n3 * 256 + n4);
        }
    }
}
