/*
 * Holds one shared mediator that gives every CAD menu command the connected menu manager. The host
 * must call ConnectMenuManager before any command runs, because the commands read
 * MenuManager.Manager directly.
 */
using NORBEVIA.UICommandPre;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CadCommandMediator
    {
        private static CadCommandMediator _cadCommandMediator;

        private IMenuManager _imenuMgr;

        private CadCommandMediator()
        {
        }

        /// <summary>
        /// The instance is created on first access, and every later read returns that same object.
        /// </summary>
        public static CadCommandMediator INSTANCE
        {
            get
            {
                if (_cadCommandMediator == null)
                    _cadCommandMediator = new CadCommandMediator();

                return _cadCommandMediator;
            }
        }
        public void ConnectMenuManager(IMenuManager iMgr)
        {
            _imenuMgr = iMgr;            
        }

        public IMenuManager MenuManager
        {
            get { return _imenuMgr; }
        }

    }


}
