using System;
using System.Windows.Forms;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace DataConverter.Simulate
{
    /// <summary>
    /// Builds a model without an import: asks for the model number and runs
    /// ModelBuilder.Build(number) (an empty "MGD_DB" with the generated members).
    /// </summary>
    public class SimulateDialog : Form
    {
        private readonly IUIManager _manager;
        /// <summary>
        /// NumericUpDown keeps its default range of 0 to 100 with no decimal places, so the value
        /// cast to int for Build is a whole number in that range.
        /// </summary>
        private readonly NumericUpDown _model = new NumericUpDown();

        public SimulateDialog(IUIManager manager)
        {
            _manager = manager;
            Text = TC._K("Simulate");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(240, 80);
            _model.SetBounds(12, 12, 216, 24);
            Button ok = new Button { Text = TC._K("OK"), DialogResult = DialogResult.OK };
            ok.SetBounds(72, 44, 75, 26);
            Button cancel = new Button { Text = TC._K("Cancel"), DialogResult = DialogResult.Cancel };
            cancel.SetBounds(153, 44, 75, 26);
            // Build runs on the UI thread before Close, so the dialog stays open until the model
            // has been generated.
            ok.Click += (s, e) => { ModelBuilder.Instance.Build((int)_model.Value); Close(); };
            cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { _model, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
