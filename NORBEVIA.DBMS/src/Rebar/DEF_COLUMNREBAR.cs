namespace DBMS.AppDB.DataClass.Rebar
{
	/// <summary> 기둥 배근 관련 상수 </summary>
    internal class DEF_COLUMNREBAR
    {
        /// <summary>
        /// Shared as the data pool size and the data list capacity for column rebar.
        /// </summary>
        public const int D_HASH_SIZE_COLUMNREBAR = 20000;

        private DEF_COLUMNREBAR() { }
    }
}
