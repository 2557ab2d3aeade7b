using System;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Licence service of the application. CreateInstance is called once by the main form with
	/// its handle; New and Open project go on only when Check finds a valid licence lock.
	/// </summary>
	public class UIBaseService
	{
		private static UIBaseService _instance = null;

		private readonly gdbAdapter.LockAdapter _lockAdapter;

		private UIBaseService(IntPtr ownerHandle)
		{
			_lockAdapter = new gdbAdapter.LockAdapter(ownerHandle);
		}

		public static void CreateInstance(IntPtr ownerHandle)
		{
			if (_instance == null)
				_instance = new UIBaseService(ownerHandle);
		}

		public static bool ExistInstance()
		{
			return _instance != null;
		}

		/// <summary>Null until CreateInstance has run.</summary>
		public static UIBaseService INSTANCE
		{
			get { return _instance; }
		}

		public gdbAdapter.LockAdapter LockAdapter
		{
			get { return _lockAdapter; }
		}

		/// <summary>True when the licence lock grants the use of the program.</summary>
		public bool Check()
		{
			return _lockAdapter.CheckLock();
		}
	}
}
