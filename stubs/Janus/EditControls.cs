// Stands in for the Janus UI controls (Janus.Windows.EditControls): UIButton, a real Windows Forms
// button control, a small working replacement.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
    /// <summary>
    /// A push button. It derives from ButtonBase (not Button) and keeps its Click handlers in the
    /// control's Events list under its own static key field EventClick, which callers reach by
    /// reflection (get_Events plus a static EventClick field in the type chain) on any runtime.
    /// </summary>
    public class UIButton : ButtonBase, IButtonControl
    {
        private static readonly object EventClick = new object();
        private readonly UIStateStyles _stateStyles = new UIStateStyles();
        private DialogResult _dialogResult = DialogResult.None;
        private Color _flatBorderColor = SystemColors.ControlText;
        private Size _imageSize = new Size(16, 16);

        public new event EventHandler Click
        {
            add { Events.AddHandler(EventClick, value); }
            remove { Events.RemoveHandler(EventClick, value); }
        }

        public DialogResult DialogResult { get { return _dialogResult; } set { _dialogResult = value; } }

        public bool UseThemes { get; set; }

        public Color FlatBorderColor { get { return _flatBorderColor; } set { _flatBorderColor = value; Invalidate(); } }

        public Size ImageSize { get { return _imageSize; } set { _imageSize = value; } }

        public UIStateStyles StateStyles { get { return _stateStyles; } }

        public void NotifyDefault(bool value)
        {
            IsDefault = value;
        }

        public void PerformClick()
        {
            if (CanSelect) OnClick(EventArgs.Empty);
        }

        /// <summary>Like Button: a set DialogResult is handed to the form, then the Click handlers run.</summary>
        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && _dialogResult != DialogResult.None) form.DialogResult = _dialogResult;
            base.OnClick(e);
            EventHandler handler = Events[EventClick] as EventHandler;
            if (handler != null) handler(this, e);
        }
    }
}
