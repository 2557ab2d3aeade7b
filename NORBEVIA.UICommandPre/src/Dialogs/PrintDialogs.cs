/*
 * Print dialogs built on PreEditDlg. PrintDlg edits a Printer's settings in the grid, takes a
 * picked window's corners into it and, on OK, gives it to each selected drawing view and prints.
 * PrintPreviewDlg swaps the grid for a picture box and prints its one view. MultiPrintDlg lists
 * the open drawing views as check boxes instead of the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Print settings of the selected drawing view(s). Print sends them to each view; Pick window
    /// closes the dialog with isPicWindow set so the caller lets the user pick the print window.
    /// </summary>
    public class PrintDlg : PreEditDlg
    {
        public object LowerLeft;
        public object UpperRight;
        public bool isPicWindow;
        private AbstractDrawingView _view;
        private AbstractView[] _views;
        /// <summary>
        /// These default settings are used until a view supplies its own printer.
        /// </summary>
        private Printer _printer = new Printer();

        public PrintDlg()
        {
            BtnOK.Text = "Print";
            Button pick = AddTopControl("Print window", new Button { Text = "Pick window" });
            // Retry closes a modal dialog with a result the caller can tell apart from OK and
            // Cancel.
            pick.Click += (s, e) => { isPicWindow = true; DialogResult = DialogResult.Retry; };
        }

        public void SetSelectedView(AbstractDrawingView view)
        {
            _view = view;
            // Reusing the view's own printer means grid edits change that view's settings
            // directly.
            if (view != null && view.GetPrinter() != null) _printer = view.GetPrinter();
            // Clearing first keeps repeated calls from stacking rows.
            Grid.Rows.Clear();
            Grid.AddObject("Printer", _printer);
        }

        public void SetSelectedViews(AbstractView[] views) { _views = views; }

        /// <summary>Hands the settings to the view so its preview shows them.</summary>
        public void SaveForPrintPreview(AbstractDrawingView view)
        {
            Grid.Apply();
            ApplyWindow();
            view.SetPrinter(_printer);
            view.IsInitPrint = true;
        }

        private void ApplyWindow()
        {
            // The window applies only when both corners are double arrays. It is stored as
            // lower-left x and y, then upper-right x and y.
            double[] ll = LowerLeft as double[], ur = UpperRight as double[];
            if (ll == null || ur == null) return;
            _printer.PrintWindow = new[] { ll[0], ll[1], ur[0], ur[1] };
            _printer.RegionOption = 4;
        }

        protected override bool OnApply()
        {
            ApplyWindow();
            // The view list wins over the single view, and views that are not drawing views are
            // skipped.
            AbstractView[] views = _views ?? new AbstractView[] { _view };
            foreach (AbstractView v in views)
            {
                AbstractDrawingView dv = v as AbstractDrawingView;
                if (dv == null) continue;
                dv.SetPrinter(_printer);
                dv.OnPrint();
            }
            return true;
        }
    }

    /// <summary>Preview of a view's print on PicPreview; Print prints it.</summary>
    public class PrintPreviewDlg : PreEditDlg
    {
        public readonly PictureBox PicPreview = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly AbstractDrawingView _view;

        public PrintPreviewDlg(AbstractDrawingView view, PrintDlg printDlg)
        {
            _view = view;
            // The grid is hidden and the picture box is brought to the front, so the picture fills
            // the client area.
            Grid.Visible = false;
            Controls.Add(PicPreview);
            PicPreview.BringToFront();
            BtnOK.Text = "Print";
            BtnCancel.Text = "Close";
        }

        protected override bool OnApply()
        {
            _view.OnPrint();
            return true;
        }
    }

    /// <summary>Picks several open drawing views and prints them with one print setting.</summary>
    public class MultiPrintDlg : PreEditDlg
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        public bool IsPickWindow { get; set; }

        public MultiPrintDlg()
        {
            Grid.Visible = false;
            Controls.Add(_list);
            _list.BringToFront();
            BtnOK.Text = "Print";
            Load += (s, e) => FillViews();
        }

        private void FillViews()
        {
            // Climbs the Owner chain to the top form, whose MDI children are the open views.
            Form main = Owner;
            while (main != null && main.Owner != null) main = main.Owner;
            // The list is filled only once, even if Load fires again, and every drawing view
            // starts checked.
            if (main == null || _list.Items.Count > 0) return;
            foreach (Form f in main.MdiChildren)
                if (f is AbstractDrawingView) _list.Items.Add(f, true);
        }

        public AbstractView[] GetSelectedViews()
        {
            List<AbstractView> views = new List<AbstractView>();
            foreach (object o in _list.CheckedItems) views.Add((AbstractView)o);
            return views.ToArray();
        }

        protected override bool OnApply()
        {
            AbstractView[] views = GetSelectedViews();
            // With nothing checked, returning false keeps the dialog open.
            if (views.Length == 0) return false;
            // Only the first checked view is handed to the print command.
            NORBEVIA.UICommandPre.PrintManage_Commands.INSTANCE.Print((AbstractDrawingView)views[0]);
            return true;
        }
    }
}
