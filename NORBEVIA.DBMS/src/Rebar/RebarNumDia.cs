/*
 * Records count and diameter for three bar groups (left, centre, right). Each Exist property is
 * true only when both its count and its diameter are nonzero, so 4 bars of diameter 0 count as
 * absent.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    // 钢筋根数直径记录
    public class RebarNumDia
    {
        public int lbarNum;  // 左边搭接钢筋根数/梁上侧通长钢筋根数
        public int lbarDia;  // 左边搭接钢筋直径/梁上侧通长钢筋直径
        public int cbarNum;  // 梁中侧通长钢筋根数/梁下侧通长钢筋根数
        public int cbarDia;  // 梁中侧通长钢筋直径/梁下侧通长钢筋直径
        public int rbarNum;  // 右边搭接钢筋根数/梁下侧通长钢筋根数
        public int rbarDia;  // 右边搭接钢筋直径/梁下侧通长钢筋直径

        public bool LRebarExist { get { return lbarNum != 0 && lbarDia != 0; } }
        public bool CRebarExist { get { return cbarNum != 0 && cbarDia != 0; } }
        public bool RRebarExist { get { return rbarNum != 0 && rbarDia != 0; } }
    }
}
