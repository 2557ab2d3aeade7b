/*
 * Shows Windows Forms message boxes through LogManager.Instance, so every displayed dialog is
 * recorded and dialogs can be suppressed. Each public method forwards to a private _MIT
 * counterpart. The plain Show overloads reach a Show_MIT that checks IsRunPlayer. The error,
 * warning and information helpers fix the caption, buttons or icon and then call back into the
 * public Show. Before display, the text passes through Validate, which turns the two-character
 * sequence backslash-n into a line break. LogManager.Instance.IsMsgBoxOn is true while a dialog is
 * open and is cleared after the result has been logged.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Base
{
    public class MessageBoxEx2
    {
        public MessageBoxEx2()
        {
        }

        /// <summary>
        /// When LogManager.Instance.IsRunPlayer is true, no dialog appears, nothing is logged and
        /// OK is returned whatever buttons were requested; otherwise the dialog is shown modally
        /// and its result is logged and returned.
        /// </summary>
        private static DialogResult Show_MIT(string text)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                // Set before MessageBox.Show blocks, so IsMsgBoxOn stays true for the whole time
                // the modal dialog waits for the user.
                LogManager.Instance.IsMsgBoxOn = true;

                // Validate runs on the text first, so a null text throws NullReferenceException
                // here, before any dialog appears.
                DialogResult result = MessageBox.Show(Validate(text));

                // The record keeps the unconverted text with real line breaks replaced by a
                // vertical bar, so Line1, newline, Line2 is logged as Line1|Line2 on one line,
                // next to the DialogResult name such as OK or Cancel.
                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// The overloads taking win pass it to MessageBox.Show as the owner window; their
        /// IsRunPlayer, IsMsgBoxOn and logging steps match the ownerless overloads.
        /// </summary>
        private static DialogResult Show_MIT(IWin32Window win, string text)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(win, Validate(text));

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// The caption only titles the dialog and is not written to the log record.
        /// </summary>
        private static DialogResult Show_MIT(string text, string caption)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(Validate(text), caption);

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        private static DialogResult Show_MIT(IWin32Window win, string text, string caption)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(win, Validate(text), caption);

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        private static DialogResult Show_MIT(string text, string caption, MessageBoxButtons buttons)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(Validate(text), caption, buttons);

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                // With YesNo or YesNoCancel buttons this OK matches none of the shown buttons, so
                // a caller testing for Yes or No gets false.
                return DialogResult.OK;
            }
        }

        private static DialogResult Show_MIT(IWin32Window win, string text, string caption, MessageBoxButtons buttons)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(win, Validate(text), caption, buttons);

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Like the caption, the buttons and icon only shape the dialog and are not logged.
        /// </summary>
        private static DialogResult Show_MIT(string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(Validate(text), caption, buttons, icon);

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        private static DialogResult Show_MIT(IWin32Window win, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            if (!LogManager.Instance.IsRunPlayer)
            {
                LogManager.Instance.IsMsgBoxOn = true;

                DialogResult result = MessageBox.Show(win, Validate(text), caption, buttons, icon);

                LogManager.Instance.WriteRecord("MessageBoxEx2", "Show", text.Replace("\n", "|"), result.ToString());

                LogManager.Instance.IsMsgBoxOn = false;

                return result;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Shows an OK-only box with the Hand icon and the caption that TC._K returns for the key
        /// ERROR.
        /// </summary>
        private static DialogResult ShowError_MIT(string errorMsg)
        {
            return Show(errorMsg, NORBEVIA.Resource.TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Uses the caption TC._K returns for WARNING and the Warning icon with only an OK button;
        /// the overload below lets the caller pick the buttons.
        /// </summary>
        private static DialogResult ShowWarning_MIT(string warningMsg)
        {
            return Show(warningMsg, NORBEVIA.Resource.TC._K("WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static DialogResult ShowWarning_MIT(string warningMsg, MessageBoxButtons buttons)
        {
            return Show(warningMsg, NORBEVIA.Resource.TC._K("WARNING"), buttons, MessageBoxIcon.Warning);
        }

        private static DialogResult ShowInfomation_MIT(string text, string caption)
        {
            // With no buttons given, the information box offers Yes, No and Cancel rather than
            // just OK, so callers must handle three answers.
            return Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
        }

        private static DialogResult ShowInfomation_MIT(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Offers Yes and No under the WARNING caption; in IsRunPlayer mode the result is OK, so a
        /// check for DialogResult.Yes and a check for DialogResult.No both come out false.
        /// </summary>
        public static DialogResult ShowWarningAndVerify(string warningMsg)
        {
            return Show(warningMsg, NORBEVIA.Resource.TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Replaces each literal backslash followed by n with a newline character. For example, the
        /// four characters A, backslash, n, B become the three characters A, newline, B, while text
        /// that already holds real line breaks passes through unchanged.
        /// </summary>
        private static string Validate_MIT(string strVal)
        {
            return strVal.Replace("\\n", "\n");
        }

        /// <summary>
        /// The public overloads only forward to the matching private _MIT method, so behaviour
        /// changes belong in the _MIT bodies.
        /// </summary>
        public static System.Windows.Forms.DialogResult Show(string text)
        {
            return Show_MIT(text);
        }

        public static System.Windows.Forms.DialogResult Show(IWin32Window win, string text)
        {
            return Show_MIT(win, text);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption)
        {
            return Show_MIT(text, caption);
        }

        public static System.Windows.Forms.DialogResult Show(IWin32Window win, string text, string caption)
        {
            return Show_MIT(win, text, caption);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return Show_MIT(text, caption, buttons);
        }

        public static System.Windows.Forms.DialogResult Show(IWin32Window win, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return Show_MIT(win, text, caption, buttons);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            return Show_MIT(text, caption, buttons, icon);
        }

        public static System.Windows.Forms.DialogResult Show(IWin32Window win, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            return Show_MIT(win, text, caption, buttons, icon);
        }

        public static System.Windows.Forms.DialogResult ShowError(string errorMsg)
        {
            return ShowError_MIT(errorMsg);
        }

        public static System.Windows.Forms.DialogResult ShowWarning(string warningMsg)
        {
            return ShowWarning_MIT(warningMsg);
        }

        public static System.Windows.Forms.DialogResult ShowWarning(string warningMsg, MessageBoxButtons buttons)
        {
            return ShowWarning_MIT(warningMsg, buttons);
        }

        public static System.Windows.Forms.DialogResult ShowInfomation(string text, string caption)
        {
            return ShowInfomation_MIT(text, caption);
        }

        public static System.Windows.Forms.DialogResult ShowInfomation(string text, string caption, MessageBoxButtons buttons)
        {
            return ShowInfomation_MIT(text, caption, buttons);
        }

        /// <summary>
        /// Exposes the same conversion applied before every dialog; unlike Show, it does not touch
        /// LogManager.
        /// </summary>
        public static string Validate(string strVal)
        {
            return Validate_MIT(strVal);
        }
    }
}
