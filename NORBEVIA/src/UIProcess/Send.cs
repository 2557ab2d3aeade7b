/*
 * Mirrors keyboard input from another view into a command-line TextBox by editing its text
 * directly, and scrolls a RichTextBox history so that a given line is shown. SendKeyMessage turns
 * a key code into a character through KeyChar. Only letters, digits, keypad digits, space and a
 * few punctuation keys produce a character. Any other key adds nothing, but the caret still moves
 * to the end.
 */
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Passes a key typed in a view on to the command-line box, and scrolls the command history,
    /// without the window messages of the original (done on the controls themselves).
    /// </summary>
    public class Send
    {
        public void SendKeyMessage(int keyCode, TextBox box)
        {
            Keys key = (Keys)keyCode;
            if (key == Keys.Back)
            {
                // Backspace drops the last character; on an empty box it changes nothing.
                if (box.Text.Length > 0) box.Text = box.Text.Substring(0, box.Text.Length - 1);
            }
            else
            {
                char c = KeyChar(key);
                if (c != '\0') box.AppendText(c.ToString());
            }
            // Putting the caret at the end makes the next key append after the existing text.
            box.SelectionStart = box.Text.Length;
        }

        public void SendScrollPosMessage(int line, RichTextBox box)
        {
            // A negative line stops here before it reaches GetFirstCharIndexFromLine, and a
            // negative index from that call stops too, so the box is never scrolled to an invalid
            // position.
            if (line < 0) return;
            int index = box.GetFirstCharIndexFromLine(line);
            if (index < 0) return;
            box.SelectionStart = index;
            box.ScrollToCaret();
        }

        private static char KeyChar(Keys key)
        {
            // Keys.A to Keys.Z are consecutive codes, so the offset gives the letter: Keys.C is A
            // + 2 and gives 'C'. Only the key code is seen, not Shift, so letters always come out
            // upper case.
            if (key >= Keys.A && key <= Keys.Z) return (char)('A' + (key - Keys.A));
            if (key >= Keys.D0 && key <= Keys.D9) return (char)('0' + (key - Keys.D0));
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return (char)('0' + (key - Keys.NumPad0));
            switch (key)
            {
                case Keys.Space: return ' ';
                case Keys.OemMinus: case Keys.Subtract: return '-';
                case Keys.OemPeriod: case Keys.Decimal: return '.';
                case Keys.Oemcomma: return ',';
                case Keys.Add: return '+';
                case Keys.Multiply: return '*';
                case Keys.Divide: case Keys.OemQuestion: return '/';
                // A '\0' result marks a key with no character, and SendKeyMessage then appends
                // nothing.
                default: return '\0';
            }
        }
    }
}
