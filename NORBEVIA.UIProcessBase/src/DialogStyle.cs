/*
 * Gives dialog controls a shared look: text boxes turn green-yellow while focused and white when
 * focus leaves, and gradient panels get a borderless diagonal gradient from the window color to
 * the control color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;

namespace NORBEVIA.UIProcess.Base
{
    public class DialogStyle
    {
        /// <summary>
        /// Each call attaches one more pair of the static handlers, so calling it twice on the same
        /// box attaches both twice.
        /// </summary>
        public static void SetTextBoxStyle(TextBox textBox)
        {
            textBox.Enter += new EventHandler(textBox_Enter);
            textBox.Leave += new EventHandler(textBox_Leave);
        }

        private static void textBox_Enter(object sender, EventArgs e)
        {
            // The cast relies on the sender being a TextBox, which holds because only
            // SetTextBoxStyle attaches these handlers.
            TextBox tb = sender as TextBox;
            tb.BackColor = Color.GreenYellow;
        }

        private static void textBox_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.BackColor = Color.White;
        }

        public static void SetDialogBackGround(GradientPanel gPanel)
        {
            gPanel.BackgroundColor = new BrushInfo(GradientStyle.BackwardDiagonal, SystemColors.Window, SystemColors.Control);
            gPanel.BorderStyle = BorderStyle.None;
        }
    }
}
