namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// 바인딩컨트롤 인터페이스
    /// </summary>
    public interface IBindingCtrl
    {
        /// <summary>
        /// data is typed as object, so receivers must check its runtime type.
        /// </summary>
        void SendSelectedData(object data);
        void UnSelectAll();
    }
}
