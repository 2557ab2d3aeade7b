using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 모델 > 작업트리 > 기둥 > 철근정보 > (우클릭) 철근수정
    /// </summary>
    public class ModelColumnModifyRebarCommand : AbstractMenuCommand
    {
        public ModelColumnModifyRebarCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        /// <summary>
        /// Does nothing and always returns false.
        /// </summary>
        public override bool Run()
        {
            return false;
        }
    }
}
