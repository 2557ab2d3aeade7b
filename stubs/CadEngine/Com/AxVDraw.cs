// Stands in for the CAD engine's ActiveX control, as the program creates it (AxVDrawLib5.AxVDraw).
// A plain Windows Forms control (Mono cannot host ActiveX): it holds one engine document, shows
// nothing, and raises the control events (mouse, keys, prompts, drag and drop, timer) from its
// own input; a left click also answers a point action waiting in its engine document. Its objects
// implement the 005 interfaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxVDrawLib5.Com;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using E = MiviTro.Professional.vdFigures;

namespace AxVDrawLib5
{
    public class AxVDraw : Control, ISupportInitialize
    {
        readonly Dictionary<int, System.Windows.Forms.Timer> timers = new Dictionary<int, System.Windows.Forms.Timer>();
        VDrawI5.VdConstMouse mousePointer;
        int freezeDraw;

        public event _DVdrawEvents_KeyDownEventHandler KeyDownEvent;
        public event _DVdrawEvents_MouseDownEventHandler MouseDownEvent;
        public event _DVdrawEvents_MouseMoveEventHandler MouseMoveEvent;
        public event EventHandler DblClick;
        public event _DVdrawEvents_JobPromptEventHandler JobPrompt;
        public event _DVdrawEvents_JobEndEventHandler JobEnd;
        public event _DVdrawEvents_VDDragOverExEventHandler VDDragOverEx;
        public event _DVdrawEvents_VDDragDropExEventHandler VDDragDropEx;
        public event _DVdrawEvents_CommandActionDrawEventHandler CommandActionDraw;
        public event _DVdrawEvents_TimerEventHandler Timer;

        public AxVDraw()
        {
            vdDocument doc = new vdDocument { ActionControl = this };
            Document = new ComDocument(doc, this);
            Input = new Input(this);
            CommandAction = new ComCommand(this);
            Utility = new ComUtility(this);
            Render = new ComRender(this);
            AllowDrop = true;
        }

        internal ComDocument Document { get; }
        internal Input Input { get; }

        /// <summary>Accepted and ignored: the stand-in has no ActiveX state.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public VDrawI5.vdDocument ActiveDocument { get { return Document; } }
        public VDrawI5.vdCommand CommandAction { get; set; }
        public VDrawI5.vdUtility Utility { get; }
        public VDrawI5.vdActions Actions { get; } = new ComActions();
        public VDrawI5.vdRender Render { get; }

        public int ActionValidates { get; set; }
        public string DwgCodePage { get; set; } = "ansi_1252";
        public short PickSize { get; set; } = 3;
        public short OSnapSize { get; set; } = 5;
        public short CrossSize { get; set; } = 5;
        public short GripSize { get; set; } = 5;
        public int CurveResolution { get; set; } = 500;
        public bool EnableProgressBar { get; set; }
        public bool StatusBar { get; set; }
        public bool UndoMode { get; set; }
        public string VdrawRes { get; set; } = "";
        public string MouseIconFile { get; set; } = "";
        public bool DrawEventsFrozen { get { return freezeDraw > 0; } }

        /// <summary>The last mouse position, in drawing units (double[3]).</summary>
        public object CursorPos { get; set; } = new double[3];

        public VDrawI5.VdConstMouse MousePointer
        {
            get { return mousePointer; }
            set
            {
                mousePointer = value;
                Cursor = value == VDrawI5.VdConstMouse.VDIDC_CROSS ? Cursors.Cross : value == VDrawI5.VdConstMouse.VDIDC_WAIT ? Cursors.WaitCursor
                    : value == VDrawI5.VdConstMouse.VDIDC_IBEAM ? Cursors.IBeam : value == VDrawI5.VdConstMouse.VDIDC_SIZEALL ? Cursors.SizeAll : Cursors.Default;
            }
        }

        /// <summary>Keeps the command string in the document's log and gives it to a waiting request.</summary>
        public bool PostCommandString(string text)
        {
            Document.D.SendCommandActionString(text);
            Input.Give(text ?? "");
            return true;
        }

        /// <summary>Makes an object of the interop's kind, not yet added to the drawing.</summary>
        public object CreateInstance(VDrawI5.VdConstObjectType type)
        {
            vdDocument d = Document.D;
            Func<MiviTro.Professional.vdPrimaries.vdFigure, object> fig = f => { f.SetUnRegisterDocument(d); f.setDocumentDefaults(); return Cv.Fig(f); };
            switch (type)
            {
                case VDrawI5.VdConstObjectType.OBJ_LINE: return fig(new E.vdLine());
                case VDrawI5.VdConstObjectType.OBJ_POLYLINE: return fig(new E.vdPolyline());
                case VDrawI5.VdConstObjectType.OBJ_ARC: return fig(new E.vdArc());
                case VDrawI5.VdConstObjectType.OBJ_CIRCLE: return fig(new E.vdCircle());
                case VDrawI5.VdConstObjectType.OBJ_TEXT: return fig(new E.vdText());
                case VDrawI5.VdConstObjectType.OBJ_ATTRIB: return fig(new E.vdAttrib());
                case VDrawI5.VdConstObjectType.OBJ_ELLIPSE: return fig(new E.vdEllipse());
                case VDrawI5.VdConstObjectType.OBJ_RECT: return fig(new E.vdRect());
                case VDrawI5.VdConstObjectType.OBJ_DIMENSION: return fig(new E.vdDimension());
                case VDrawI5.VdConstObjectType.OBJ_POINT: return fig(new E.vdPoint());
                case VDrawI5.VdConstObjectType.OBJ_POLYHATCH: return fig(new E.vdPolyhatch());
                case VDrawI5.VdConstObjectType.OBJ_INSERT: return fig(new E.vdInsert());
                case VDrawI5.VdConstObjectType.OBJ_XYZ: return new ComXyz();
                case VDrawI5.VdConstObjectType.OBJ_XYZLIST: return new ComXyzList();
                case VDrawI5.VdConstObjectType.OBJ_MATRIX: return new ComMatrix();
                case VDrawI5.VdConstObjectType.OBJ_VDCOLOR: return new ComColor(new vdColor());
                case VDrawI5.VdConstObjectType.OBJ_VDRENDER: return Render;
            }
            return null;
        }

        public void FreezeDrawEvents(short freeze) { freezeDraw = freeze != 0 ? freezeDraw + 1 : Math.Max(0, freezeDraw - 1); }
        /// <summary>The stand-in raises no entity events, so there is nothing to hold back.</summary>
        public void FreezeEntityEvents(short freeze) { }
        /// <summary>Nothing is drawn; the figure is already in the drawing.</summary>
        public bool DrawEntity(object entity, short updateBoundRect) { return entity != null; }
        public void Redraw() { Invalidate(); }

        public void SetTimer(int timerId, int milliseconds)
        {
            System.Windows.Forms.Timer t;
            if (!timers.TryGetValue(timerId, out t))
            {
                t = new System.Windows.Forms.Timer();
                t.Tick += (s, e) => Timer?.Invoke(this, new _DVdrawEvents_TimerEvent(timerId, 0));
                timers[timerId] = t;
            }
            t.Interval = Math.Max(1, milliseconds);
            t.Start();
        }

        /// <summary>The stand-in keeps no user settings, so the default comes back.</summary>
        public string GetUserValue(string section, string defaultValue) { return defaultValue; }
        public bool VdShellExecute(string operation, string application, string parameters, int showCmd)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(application, parameters) { Verb = operation ?? "", UseShellExecute = true });
                return true;
            }
            catch (Exception) { return false; }
        }

        internal void RaiseJobPrompt(string text)
        {
            _DVdrawEvents_JobPromptEvent e = new _DVdrawEvents_JobPromptEvent(0, 0, null, 0);
            e.promptText = text;
            JobPrompt?.Invoke(this, e);
        }
        internal void RaiseJobEnd(int jobId) { JobEnd?.Invoke(this, new _DVdrawEvents_JobEndEvent(jobId, 0, null, 0)); }

        /// <summary>Pixel position on the control to drawing units, through the view centre and size.</summary>
        internal gPoint ToDrawing(Point pixel)
        {
            var lo = Document.D.ActiveLayOut;
            double ps = Document.PixelSize;
            return new gPoint(lo.ViewCenter.x + (pixel.X - Width / 2.0) * ps, lo.ViewCenter.y - (pixel.Y - Height / 2.0) * ps);
        }
        static short Button(MouseButtons b) { return (short)(b == MouseButtons.Left ? 1 : b == MouseButtons.Right ? 2 : b == MouseButtons.Middle ? 4 : 0); }
        static short Shift(Keys k) { return (short)(((k & Keys.Shift) != 0 ? 1 : 0) | ((k & Keys.Control) != 0 ? 2 : 0) | ((k & Keys.Alt) != 0 ? 4 : 0)); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            gPoint p = ToDrawing(e.Location);
            CursorPos = Cv.A(p);
            MouseDownEvent?.Invoke(this, new _DVdrawEvents_MouseDownEvent(Button(e.Button), Shift(ModifierKeys), p.x, p.y));
            if (e.Button == MouseButtons.Left) Input.Give(p);
            // A point action waiting in the engine document takes the picked point and ends.
            if (e.Button == MouseButtons.Left && Document.D.ActiveLayOut.OverAllActiveAction is MiviTro.Actions.ActionGetPoint action) { action.Value = p; action.End(); }
            else if (e.Button == MouseButtons.Right) Input.Give("");
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            gPoint p = ToDrawing(e.Location);
            CursorPos = Cv.A(p);
            MouseMoveEvent?.Invoke(this, new _DVdrawEvents_MouseMoveEvent(Button(e.Button), Shift(ModifierKeys), p.x, p.y));
            if (Input.OpenLoops > 0 && Input.BasePoint != null && !DrawEventsFrozen)
                CommandActionDraw?.Invoke(this, new _DVdrawEvents_CommandActionDrawEvent(Render, VDrawI5.VdConstCmdActions.CMDGETLINE, new ComXyz(Input.BasePoint), new ComXyz(p), 0));
        }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); DblClick?.Invoke(this, e); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDownEvent?.Invoke(this, new _DVdrawEvents_KeyDownEvent((short)e.KeyCode, Shift(e.Modifiers)));
            if (e.KeyCode == Keys.Escape) Input.Cancel();
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space) Input.Give("");
        }
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            gPoint p = ToDrawing(PointToClient(new Point(e.X, e.Y)));
            CursorPos = Cv.A(p);
            e.Effect = DragDropEffects.Copy;
            VDDragOverEx?.Invoke(this, new _DVdrawEvents_VDDragOverExEvent(null, p.x, p.y, 0, default(VDrawI5.VdDropEffect), 0));
        }
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            gPoint p = ToDrawing(PointToClient(new Point(e.X, e.Y)));
            CursorPos = Cv.A(p);
            VDDragDropEx?.Invoke(this, new _DVdrawEvents_VDDragDropExEvent(null, p.x, p.y, 0, default(VDrawI5.VdDropEffect), 0));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (System.Windows.Forms.Timer t in timers.Values) t.Dispose();
            base.Dispose(disposing);
        }
    }
}
