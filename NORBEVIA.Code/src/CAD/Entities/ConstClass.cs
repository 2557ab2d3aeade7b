namespace NORBEVIA.CAD.Entities
{
    public class ConstClass
    {

        //전역변수대신 사용하는 클래스 03.02.01..
        public const int SELECTCOUNT = 10000;//한번 11110 - 10000 범위내 읽기..    0->1e+06 2007.8.27.
        public const int DRAWENTITYCOUNT = 300;
        public const int SELECTGRIPCOUNT = 500;

        private static ConstClass con = null;
        private ConstClass()
        {
        }

        /// <summary>
        /// The shared instance is created lazily without a lock, and the constants are reached
        /// through the type.
        /// </summary>
        public static ConstClass getInstance()
        {
            if (con == null)
                con = new ConstClass();
            return con;
        }

        //화면에 출력 되는 entity 갯수
        public int drawEntityLimit = 500;
    }
}
