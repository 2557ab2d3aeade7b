/*
 * Lazily created singleton with no state or members beyond its Instance accessor.
 */
namespace NORBEVIA.DB.Core
{
	public sealed class UnitManager
	{
		static UnitManager unitManager;
		public static UnitManager Instance
		{
			get
			{
				if (unitManager == null)
				{
					unitManager = new UnitManager();
				}
				return unitManager;
			}
		}

		private UnitManager()
		{
		}
	}
}
