/*
 * Holds the hash size constant for the beam rebar pool's key list.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DEF_BEAMREBAR
    {
		//
		// 선언/정의
		//
        public const int D_HASH_SIZE_BEAMREBAR = 20000;

		private DEF_BEAMREBAR()
		{}

    };//class
}//namespace
