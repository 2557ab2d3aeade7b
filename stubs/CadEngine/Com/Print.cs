// Stands in for the CAD engine's ActiveX printer object, on .NET's own printing (System.Drawing.Printing):
// the printer and paper settings, the scale that fits the drawing on the paper, and the print and its
// preview sent through a PrintDocument. Nothing is rendered, so the pages stay blank.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using MiviTro.Geometry;

namespace AxVDrawLib5.Com
{
    internal partial class ComPrint
    {
        readonly PrinterSettings settings = new PrinterSettings();

        public string PrinterName { get { return settings.PrinterName; } set { settings.PrinterName = value; } }

        /// <summary>The printer's paper; with no printer installed, A4. Sizes in hundredths of an inch.</summary>
        PaperSize PaperOf() { return settings.IsValid ? settings.DefaultPageSettings.PaperSize : new PaperSize("A4", 827, 1169); }
        bool Landscape { get { return Orientation == VDrawI5.VdConstPrintOrient.VD_ORIENT_LANDSCAPE; } }
        /// <summary>The page as oriented, in hundredths of an inch.</summary>
        Size Page() { PaperSize p = PaperOf(); return Landscape ? new Size(p.Height, p.Width) : new Size(p.Width, p.Height); }
        /// <summary>Margins: left, top, right, bottom in millimetres.</summary>
        double[] MarginsMM() { double[] m = Margins as double[]; return m != null && m.Length >= 4 ? m : new double[4]; }

        public void GetPrinterInfo(ref string DriverName, ref string DeviceName, ref string PortName, ref int WidthInMM, ref int HeightInMM, ref int WindthInPixels, ref int HeightInRasterLines)
        {
            Size page = Page();
            DriverName = ""; DeviceName = settings.PrinterName; PortName = settings.PrintToFile ? "FILE:" : "";
            WidthInMM = (int)Math.Round(page.Width * 0.254); HeightInMM = (int)Math.Round(page.Height * 0.254);
            WindthInPixels = page.Width; HeightInRasterLines = page.Height;
        }

        /// <summary>
        /// The scale that fits the print window (the drawing's extents when no window is set) into the
        /// paper inside the margins, as { drawing units, paper millimetres }; it becomes the PrintScale.
        /// </summary>
        public object PrintScaleToFit()
        {
            double[] w = PrintWindow as double[], m = MarginsMM();
            Box b = w != null && w.Length >= 4 && w[2] != w[0] && w[3] != w[1] ? new Box(new gPoint(w[0], w[1]), new gPoint(w[2], w[3])) : ComDocument.Extents(d.ActiveLayOut.Entities);
            Size page = Page();
            double pw = page.Width * 0.254 - m[0] - m[2], ph = page.Height * 0.254 - m[1] - m[3];
            double s = b.IsEmpty || (b.Width == 0 && b.Height == 0) ? 1 : Math.Min(b.Width == 0 ? double.MaxValue : pw / b.Width, b.Height == 0 ? double.MaxValue : ph / b.Height);
            PrintScale = new double[] { 1, s };
            return PrintScale;
        }

        /// <summary>The print job of the drawing with these settings.</summary>
        DrawingPrint Job()
        {
            double[] m = MarginsMM();
            int[] mode = Mode as int[];
            if (mode != null && mode.Length > 6 && mode[6] > 0) settings.Copies = (short)mode[6];
            string name = string.IsNullOrEmpty(DocumentName) ? Path.GetFileNameWithoutExtension(d.FileName ?? "") : DocumentName;
            return new DrawingPrint
            {
                DocumentName = string.IsNullOrEmpty(name) ? "Drawing" : name, PrinterSettings = settings, Paper = Page(),
                Margin = new Margins((int)(m[0] / 0.254), (int)(m[2] / 0.254), (int)(m[1] / 0.254), (int)(m[3] / 0.254))
            };
        }

        /// <summary>The printer dialog (printer, copies, print to file); 1 when confirmed. Copies go back into Mode.</summary>
        public short PrinterSetup()
        {
            using (PrintDialog dlg = new PrintDialog { PrinterSettings = settings, AllowPrintToFile = true, UseEXDialog = true })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return 0;
                int[] mode = Mode as int[];
                if (mode != null && mode.Length > 6) mode[6] = settings.Copies;
                return 1;
            }
        }

        /// <summary>Shows the print's pages in the window of that handle.</summary>
        public bool AttachPreview(int WindowHandle)
        {
            Control host = Control.FromHandle(new IntPtr(WindowHandle));
            if (host == null) return false;
            List<Image> pages = Job().Pages();
            host.BackgroundImageLayout = ImageLayout.Zoom;
            host.BackgroundImage = pages[0];
            return true;
        }

        /// <summary>Prints on the printer; with no printer installed, to a file (PrintFileName, else the temp folder), one PNG a page.</summary>
        public void PrintOut()
        {
            DrawingPrint job = Job();
            if (settings.IsValid && !settings.PrintToFile) { job.Print(); return; }
            string file = string.IsNullOrEmpty(settings.PrintFileName) ? Path.Combine(Path.GetTempPath(), job.DocumentName + ".png") : settings.PrintFileName;
            List<Image> pages = job.Pages();
            for (int i = 0; i < pages.Count; i++) pages[i].Save(i == 0 ? file : Path.ChangeExtension(file, null) + "-" + (i + 1) + ".png", ImageFormat.Png);
        }
    }

    /// <summary>A print of the drawing: one page, blank since nothing is rendered.</summary>
    internal class DrawingPrint : PrintDocument
    {
        public Size Paper;
        public Margins Margin;
        protected override void OnPrintPage(PrintPageEventArgs e) { base.OnPrintPage(e); e.HasMorePages = false; }

        /// <summary>The pages drawn on white images of the paper (1/100 inch a pixel), as a preview does, without asking a printer.</summary>
        public List<Image> Pages()
        {
            List<Image> pages = new List<Image>();
            OnBeginPrint(new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                Bitmap b = new Bitmap(Paper.Width, Paper.Height);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.White);
                    Rectangle page = new Rectangle(Point.Empty, Paper);
                    e = new PrintPageEventArgs(g, new Rectangle(Margin.Left, Margin.Top, Paper.Width - Margin.Left - Margin.Right, Paper.Height - Margin.Top - Margin.Bottom), page, DefaultPageSettings);
                    OnPrintPage(e);
                }
                pages.Add(b);
            } while (e.HasMorePages && !e.Cancel);
            OnEndPrint(new PrintEventArgs());
            return pages;
        }
    }
}
