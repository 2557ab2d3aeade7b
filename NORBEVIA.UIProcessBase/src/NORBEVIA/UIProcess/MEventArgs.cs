using System;
using System.Windows.Forms;
using NORBEVIA;
namespace NORBEVIA.UIProcess {
    /// <summary>
    /// Event data passed between dialogs and macro recording; every field starts at its default, so
    /// indexes are 0 and strings null until set.
    /// </summary>
    public class MEventArgs : EventArgs {
        private bool isEventOn; // MacroForm 사용시 Dialog Form이나 MacroForm이 다시 사용되려면 false로 바뀌어야 한다.
        private string statusText;
        private int mainIndex; // 첫번째 아이템 인덱스
        private int subIndex; // 두번째 아이템 인덱스
        private string mainString; // mainIndex번째의 String
        /// <summary>
        /// Public field with no property; its runtime type tells the receiver what was sent.
        /// </summary>
        public object senderData; // 보내진 데이터 타입 결정
        // Get/Set --------------------------------------------------
        public bool IsEventOn { get { return isEventOn; } set { isEventOn = value; } }
        public string StatusText { get { return statusText; } set { statusText = value; } }
        public int MainIndex { get { return mainIndex; } set { mainIndex = value; } }
        public int SubIndex { get { return subIndex; } set { subIndex = value; } }
        public string MainString { get { return mainString; } set { mainString = value; } }
    }
}
