/*
 * A single shared instance, created on first use, holds one IUIManager; Manager returns null until
 * ConnectMenuManager is called, and each later call replaces it.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.Display
{
	public class MgrMediator
	{
		static MgrMediator _mgrMediator;
		private MgrMediator()
		{
		}

		public static MgrMediator INSTANCE
		{
			get
			{
				if (_mgrMediator == null)
				{
					_mgrMediator = new MgrMediator();
				}

				return _mgrMediator;
			}
		}

		private IUIManager _iMgr;
		public void ConnectMenuManager(IUIManager iMgr)
		{
			_iMgr = iMgr;
		}

		public IUIManager Manager { get { return _iMgr; } }
	}
}
