/*
 * Tells the class registry how to build the beam text pool, its size D_HASH_SIZE_BEAMGENTEXT, and
 * new ClassBeamGenText instances.
 */
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// 概略计算文本数据信息
    /// </summary>
	internal class ClassBeamGenTextInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBeamGenText();
		}

		public override int GetDataPoolSize()
		{
			return DEF_BEAMGENTEXT.D_HASH_SIZE_BEAMGENTEXT;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassBeamGenText();
		}
	}

}
