/*
 * Holds one set of printer settings as plain fields behind get/set properties, with the
 * constructor filling in defaults. The array and pen-list properties hand out and take the same
 * references, so a caller that edits an element changes this object's settings directly.
 */
using System.Collections;
namespace NORBEVIA.UIProcess.Base {
    public class Printer {
        private string deviceName;
        private string portName;
        private string paper;
        private double[] paperSize;
        private short copies;
        private int orientation;
        private double[] printScale;
        private double[] printWindow;
        private int regionOption;
        private double[] margins;
        private bool isScaleToFit;
        private bool BandW;
        private bool isApplyColorWidth; // 진하게 인쇄
        private ArrayList pens;
        // Get/Set-------------------------
        public string DeviceName { get { return deviceName; } set { deviceName = value; } }
        public string PortName { get { return portName; } set { portName = value; } }
        public string Paper { get { return paper; } set { paper = value; } }
        /// <summary>
        /// None of the setters validate: an array of any length, or null, is stored as given, so
        /// the lengths set by the constructor are not guaranteed afterwards.
        /// </summary>
        public double[] PaperSize { get { return paperSize; } set { paperSize = value; } }
        public short Copies { get { return copies; } set { copies = value; } }
        public int Orientation { get { return orientation; } set { orientation = value; } }
        public double[] PrintScale { get { return printScale; } set { printScale = value; } }
        public double[] PrintWindow { get { return printWindow; } set { printWindow = value; } }
        public int RegionOption { get { return regionOption; } set { regionOption = value; } }
        public double[] Margins { get { return margins; } set { margins = value; } }
        public bool IsScaleToFit { get { return isScaleToFit; } set { isScaleToFit = value; } }
        public bool BW { get { return BandW; } set { BandW = value; } }
        public bool isColorWidth { get { return isApplyColorWidth; } set { isApplyColorWidth = value; } }
        /// <summary>
        /// ArrayList is untyped, so any kind of object can be added to the pen list.
        /// </summary>
        public ArrayList Pens { get { return pens; } set { pens = value; } }
        public Printer() {
            deviceName = "";
            portName = "";
            paper = "";
            // Starts as a two-element pair.
            paperSize = new double[] { 100, 100 };
            copies = 1;
            orientation = 1;	// Landscape
            printScale = new double[] { 1000, 100 };
            // The print window and the margins both start as four zeros, and every printer gets
            // its own arrays.
            printWindow = new double[4];
            regionOption = 3;	// UserSelect
            margins = new double[4];
            isScaleToFit = true;
            BandW = true;
            isApplyColorWidth = false;
            // The pen list starts empty rather than null.
            pens = new ArrayList();
        }
    } // end class
}
