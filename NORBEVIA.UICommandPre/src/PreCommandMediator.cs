/*
 * Lazily created singleton that holds the menu manager, plus the UI manager and view manager read
 * from it, so that command classes can reach the application's managers without being handed them.
 * ConnectMenuManager must run before any command uses these properties; until then every property
 * returns null.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreCommandMediator
    {
        static PreCommandMediator _preCommandMediator;
        IMenuManager _imenuMgr;
        IUIManager _iManager;
        IViewManager _iViewMgr;

        /// <summary>
        /// Singleton Implementation
        /// </summary>
        PreCommandMediator()
        {
        }

        public static PreCommandMediator INSTANCE
        {
            get
            {
                // The first access creates the instance, and every later access returns that same
                // object.
                if (_preCommandMediator == null)
                {
                    _preCommandMediator = new PreCommandMediator();
                }
                return _preCommandMediator;
            }
        }

        /// <summary>
        /// Reads Manager and its ViewMgr once at this call, so the cached fields keep those
        /// references even if the menu manager later returns different ones. A null iMgr throws.
        /// </summary>
        public void ConnectMenuManager(IMenuManager iMgr)
        {
            _imenuMgr = iMgr;
            _iManager = iMgr.Manager;
            _iViewMgr = iMgr.Manager.ViewMgr;
        }

        public IUIManager Manager
        {
            get
            {
                return _iManager;
            }
        }

        public IViewManager ViewManager
        {
            get
            {
                return _iViewMgr;
            }
        }

        public IMenuManager MenuManager
        {
            get
            {
                return _imenuMgr;
            }
        }
    }
}
