namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// CAD의 동작 속도 향상을 위해 한번에 picking하는 갯수를 set.
    /// </summary>
    public class ConstClass
    {
        /// <summary>
        /// Fixed batch sizes; the instance field drawEntityLimit is separate from DRAWENTITYCOUNT
        /// and starts at 500.
        /// </summary>
        public const int SELECTCOUNT = 10000;
        public const int DRAWENTITYCOUNT = 300;
        public const int SELECTGRIPCOUNT = 500;

        static ConstClass con;

        //화면에 그릴 수 있는 개체의 숫자. 모델(MDB)의 개체 숫자가 아님. 500이상 속도 떨어짐.
        public int drawEntityLimit = 500;

        private ConstClass()
        { }

        public static ConstClass getInstance()
        {
            // Lazy creation with no lock, so it is meant to be called from the UI thread only.
            if (con == null)
            {
                con = new ConstClass();
            }

            return con;
        }
    }
}
