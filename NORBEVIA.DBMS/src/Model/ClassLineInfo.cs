/*
 * Tells the class registry how to build Line storage: a new DataPoolLine as the pool,
 * DEF_LINE.D_HASH_SIZE_LINE as the pool size, and a new ClassLine as the class instance. ClassLine
 * registers one instance of this during its static initialisation.
 */
using System.Windows.Forms;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassLineInfo : CBaseClassInfo
    {
        #region 생성자
        public ClassLineInfo()
        {
        }//ClassLineInfo().....
        #endregion

        #region 클래스 Pool, Size....
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolLine();
        } //CreateDataPool().....

        public override int GetDataPoolSize()
        {
            return DEF_LINE.D_HASH_SIZE_LINE;
        }//GetDataPoolSize().....

        public override CBaseClass CreateClassInst()
        {
            return new ClassLine();
        } //CreateClassInst().....
        #endregion
    }//class ClassLineInfo()....     
}//namespace
