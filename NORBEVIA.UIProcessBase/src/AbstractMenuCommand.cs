/*
 * Base for menu commands with do-nothing defaults: the parameterless and event Run overloads
 * return false, and both flags start false.
 */
namespace NORBEVIA.UIProcess.Base
{
    public abstract class AbstractMenuCommand : IMenuCommand
    {
        #region 멤버 변수
        protected bool _isChecked = false;
        protected bool _isEnabled = false;
        #endregion

        #region IMenuCommand의 멤버
        public virtual bool Run()
        {
            return false;
        }

        public virtual bool Run(MEventArgs me)
        {
            return false;
        }

        /// <summary>
        /// Ignores the key and forwards to Run(), so overriding Run() alone also covers keyed
        /// calls.
        /// </summary>
        public virtual bool Run(string cmdKey)
        {
            return this.Run();
        }

        public bool IsChecked
        {
            get { return this._isChecked; }
        }

        public bool Enable
        {
            get { return this._isEnabled; }
            set { this._isEnabled = value; }
        }
        #endregion

        #region 생성자
        protected AbstractMenuCommand()
        {
        }
        #endregion
    }
}
