/*
 * Holds print and DXF export defaults (a centering flag, a base point, a printer region, pen
 * widths, and find/replace histories) and persists them as an XML file under the application's
 * data folder. Constructing with true loads that file through XmlSerializer into a temporary
 * instance and copies it in with SetData; if the file is absent, it fills in defaults instead.
 * SaveToXMLFile writes the current values back to the same path.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    using NORBEVIA.MathLib;

    /// <summary>
    /// CAD default style class
    /// </summary>
    public class CadDefaultStyle
    {
        #region Data Members for DXF Export
        private bool CenterOfPrinter;	// centering for print
        private double[] Center;
        private int PrinterRegion;
        private DoubleList pens;
        private StringList findHistory;
        private StringList replaceHistory;

        /// <summary>
        /// centering for print
        /// </summary>
        public bool centerOfPrinter { get { return CenterOfPrinter; } set { CenterOfPrinter = value; } }
        /// <summary>
        /// Base point
        /// </summary>
        public double[] center { get { return Center; } set { Center = value; } }
        /// <summary>
        /// Report region
        /// </summary>
        public int printerRegion { get { return PrinterRegion; } set { PrinterRegion = value; } }
        /// <summary>
        /// Pens
        /// </summary>
        public DoubleList Pens { get { return pens; } set { pens = value; } }
        /// <summary>
        /// XmlSerializer writes the public read/write properties, so their names become the XML
        /// element names, and renaming them breaks existing files.
        /// </summary>
        public StringList FindHistory { get { return findHistory; } set { findHistory = value; } }
        public StringList ReplaceHistory { get { return replaceHistory; } set { replaceHistory = value; } }

        #endregion

        //===========================================================
        #region Constructors
        public CadDefaultStyle()
		{
            // Lists are created here so that deserialised instances and SetData always have
            // instances to work with; XmlSerializer also needs this parameterless constructor, and
            // that constructor does not trigger a file load.
            this.pens = new DoubleList();
            this.findHistory = new StringList();
            this.replaceHistory = new StringList();
        }
        public CadDefaultStyle(bool bInitDB) : this()
        {
            if (bInitDB)
                this.LoadFromXMLFile();
        }
		#endregion

        /// <summary>
		/// Copy
		/// </summary>
		public void SetData(CadDefaultStyle data)
		{
			this.CenterOfPrinter = data.CenterOfPrinter;
			// The Center array is assigned, not copied, so both objects share it, while the three
			// lists go through Clone.
			this.Center = data.Center;
			this.PrinterRegion = data.PrinterRegion;

            this.pens = data.pens.Clone();
            this.findHistory = data.findHistory.Clone();
            this.replaceHistory = data.replaceHistory.Clone();
        }
        /// <summary>
        /// Initialize data
        /// </summary>
        /// <param name="type">Create Type</param>
        private void Initialize(int type)
        {
            // Default values apply only when no XML file exists: centering on, base point (0, 0),
            // region 3, and 255 pens each 0.15 wide. These are appended to the empty pens list
            // that the constructor created.
            this.CenterOfPrinter = true;
            this.Center = new double[2];
            this.PrinterRegion = 3;
            for (int i=0; i<255; i++)
                this.pens.Add(0.15);
        }
        /// <summary>
        /// XML 파일에서 Load
        /// </summary>
        private void LoadFromXMLFile()
        {
            FileInfo fileinfo = new FileInfo(m_strXMLFileName);
            if (!fileinfo.Exists)
            {
                this.Initialize(0);
                return;
            }
            MemoryStream memstream = new MemoryStream();
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, external references in the file are not resolved while
            // loading.
            doc.XmlResolver = null;
            doc.Load(m_strXMLFileName);
            doc.Save(memstream);
            memstream.Seek(0, SeekOrigin.Begin);
            XmlSerializer xmlser = new XmlSerializer(typeof(CadDefaultStyle));
            // Deserialising uses the parameterless constructor, so this temporary instance does
            // not load the file again.
            CadDefaultStyle m_Data = (CadDefaultStyle)xmlser.Deserialize(memstream);
            this.SetData(m_Data);
            memstream.Close();
        }

        /// <summary>
        /// XML 파일에 저장한다.
        /// </summary>
        public void SaveToXMLFile()
        {
            DirectoryInfo dirinfo = new FileInfo(m_strXMLFileName).Directory;
            if (!dirinfo.Exists)
            {
                dirinfo.Create();
            }
            MemoryStream memstream = new MemoryStream();
            XmlSerializer xmlser = new XmlSerializer(typeof(CadDefaultStyle));
            xmlser.Serialize( memstream, this);
            memstream.Seek(0, SeekOrigin.Begin);
            FileInfo fileinfo = new FileInfo(m_strXMLFileName);
            if (fileinfo.Exists)
            {
                // An existing read-only file is made writable first; otherwise FileMode.Create
                // could not overwrite it.
                fileinfo.IsReadOnly = false;
            }
            FileStream fstream = new FileStream(m_strXMLFileName, FileMode.Create);
            memstream.WriteTo(fstream);
            fstream.Close();
            memstream.Close();
        }

        /// <summary>
        /// The path is relative to the executable's folder, going up one level into
        /// data\DefaultData. It is set by the field initialiser before any constructor body runs.
        /// </summary>
        private string m_strXMLFileName = Application.StartupPath + "\\..\\data\\DefaultData\\CadDefaultStyle.xml";
    }
}
