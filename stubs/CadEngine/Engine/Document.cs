// Stands in for the CAD engine (its .NET document): the whole drawing in memory - tables, layouts,
// selections, active settings, modes, events, undo history and the command strings sent to it.
// Save and open use the stand-in's own plain text file (MiviTro.Serialize.DrawingFile).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Render;

namespace MiviTro.Professional.vdObjects
{
    public class vdDocument
    {
        public delegate void PromptEventHandler(object sender, ref string promptstr);
        public delegate void ActionFinishEventHandler(object sender, object action);
        public delegate void GripSelectionModifiedEventHandler(object sender, vdLayout layout, vdSelection gripSelection);
        public delegate void BeforeModifyObjectEventHandler(object sender, string propertyname, object newvalue, ref bool cancel);
        public delegate void AfterModifyObjectEventHandler(object sender, string propertyname);
        public delegate void ActionDrawEventHandler(object sender, object action, bool isHideMode, ref bool cancel);

        public event PromptEventHandler OnPrompt;
        public event ActionFinishEventHandler ActionFinish;
        public event GripSelectionModifiedEventHandler GripSelectionModified;
        public event BeforeModifyObjectEventHandler OnBeforeModifyObject;
        public event AfterModifyObjectEventHandler OnAfterModifyObject;
        public event ActionDrawEventHandler OnActionDraw;

        vdLayer activeLayer;
        vdLayout activeLayout;
        bool ortho, snap, grid, osnapOn = true;

        public vdDocument()
        {
            Layers = new vdLayers(this); Blocks = new vdBlocks(this); TextStyles = new vdTextstyles(this); DimStyles = new vdDimstyles(this);
            LineTypes = new vdLineTypes(this); HatchPatterns = new vdHatchPatterns(this); Selections = new vdSelections(this);
            UndoHistory = new vdUndoHistory(this); CommandAction = new vdCommandAction(this);
            Selections.Add("VDRAW_PREVIOUS_SELSET"); Selections.Add("VDRAW_GRIP_SELSET");
            New();
        }

        public vdLayers Layers { get; }
        public vdBlocks Blocks { get; }
        public vdTextstyles TextStyles { get; }
        public vdDimstyles DimStyles { get; }
        public vdLineTypes LineTypes { get; }
        public vdHatchPatterns HatchPatterns { get; }
        public vdSelections Selections { get; }
        public List<vdLayout> LayOuts { get; } = new List<vdLayout>();
        public vdLayout Model { get { return LayOuts[0]; } }
        public vdUndoHistory UndoHistory { get; }
        public vdCommandAction CommandAction { get; }
        public vdPalette Palette { get; } = new vdPalette();
        public GlobalRenderProperties GlobalRenderProperties { get; } = new GlobalRenderProperties();

        public vdLayout ActiveLayOut { get { return activeLayout ?? Model; } set { activeLayout = value; } }
        public vdLayer ActiveLayer { get { return activeLayer ?? Layers.FindOrAdd("0"); } set { if (value != null) activeLayer = value; } }
        public vdTextstyle ActiveTextStyle { get; set; }
        public vdDimstyle ActiveDimStyle { get; set; }
        public vdLineType ActiveLineType { get; set; }
        public vdColor ActivePenColor { get; set; } = new vdColor();
        public VdConstLineWeight ActiveLineWeight { get; set; } = VdConstLineWeight.LW_BYLAYER;

        public string FileName { get; set; } = "";
        public Control ActionControl { get; set; }
        /// <summary>Every command string sent to the document, oldest first.</summary>
        public List<string> CommandLog { get; } = new List<string>();

        public bool OrthoMode { get { return ortho; } set { if (ortho != value && Modify("OnOffOrthoMode", value)) ortho = value; } }
        public bool SnapMode { get { return snap; } set { if (snap != value && Modify("OnOffSnapMode", value)) snap = value; } }
        public bool GridMode { get { return grid; } set { if (grid != value && Modify("OnOffGridMode", value)) grid = value; } }
        public bool OsnapModePreserve { get { return osnapOn; } set { if (osnapOn != value && Modify("OnOffOsnapMode", value)) osnapOn = value; } }
        public int OsnapMode { get; set; }
        public double SnapSpaceX { get; set; } = 10;
        public double SnapSpaceY { get; set; } = 10;
        public bool EnableAutoFocus { get; set; }
        public bool EnableAutoGripOn { get; set; }
        public bool FreezeActions { get; set; }
        public bool FreezeGridEvents { get; set; }
        public Stack<bool> FreezeEntityDrawEvents { get; } = new Stack<bool>();
        public vdRender.Mode RenderMode { get; set; } = vdRender.Mode.Wire2d;
        public vdRender.RenderingQualityMode RenderingQuality { get; set; }
        public Matrix World2UserMatrix { get; set; } = new Matrix();
        public Matrix User2WorldMatrix { get; set; } = new Matrix();

        /// <summary>Empties the drawing and sets up layer "0", the standard styles and the model layout.</summary>
        public void New()
        {
            Layers.RemoveAll(); Blocks.RemoveAll(); TextStyles.RemoveAll(); DimStyles.RemoveAll(); LineTypes.RemoveAll(); HatchPatterns.RemoveAll();
            ResetLayouts(new[] { "Model" }); activeLayer = null;
            ActiveLayer = Layers.FindOrAdd("0");
            ActiveLineType = LineTypes.FindOrAdd("ByLayer"); LineTypes.FindOrAdd("ByBlock"); LineTypes.FindOrAdd("CONTINUOUS");
            ActiveTextStyle = TextStyles.FindOrAdd("STANDARD");
            ActiveDimStyle = DimStyles.FindOrAdd("STANDARD");
            ActivePenColor = new vdColor();
            FileName = "";
            UndoHistory.Clear();
        }
        /// <summary>
        /// Leaves exactly the named layouts, emptied. A layout already there is kept as the same object,
        /// so views that hold on to its entity list keep working after New, Open and Undo.
        /// </summary>
        internal void ResetLayouts(IEnumerable<string> names)
        {
            List<vdLayout> old = new List<vdLayout>(LayOuts);
            LayOuts.Clear(); activeLayout = null;
            foreach (string n in names)
            {
                vdLayout l = old.Find(o => o.Name == n) ?? new vdLayout { Name = n, Document = this };
                l.Entities.RemoveAll(); l.Actions.Clear();
                LayOuts.Add(l);
            }
            foreach (vdSelection s in Selections) s.RemoveAll();
        }
        /// <summary>
        /// The file extension is ignored and the stub's plain text format is always written, where
        /// the engine picks the format from the extension.
        /// </summary>
        public bool SaveAs(string fileName) { Serialize.DrawingFile.Save(this, fileName); FileName = fileName; return true; }
        public bool Open(string fileName)
        {
            if (!Serialize.DrawingFile.Load(this, fileName)) return false;
            FileName = fileName; UndoHistory.Clear();
            return true;
        }

        /// <summary>
        /// The command string is only appended to CommandLog; nothing is parsed or run, unlike the
        /// engine, which executes the command.
        /// </summary>
        public void SendCommandActionString(string command) { CommandLog.Add(command); }
        public void ActionAdd(BaseAction action) { action.Document = this; ActiveLayOut.Actions.Add(action); }
        public void ActionRemoveLast(bool cancel)
        {
            List<BaseAction> a = ActiveLayOut.Actions;
            if (a.Count > 0) FinishAction(a[a.Count - 1], cancel);
        }
        internal void FinishAction(BaseAction action, bool cancel)
        {
            if (!ActiveLayOut.Actions.Remove(action)) return;
            action.Cancelled = cancel;
            ActionFinish?.Invoke(this, action);
        }

        /// <summary>Asks the listeners of OnBeforeModifyObject; false when one cancels.</summary>
        public bool RaiseOnBeforeModify(string propertyName, object newValue)
        {
            bool cancel = false;
            OnBeforeModifyObject?.Invoke(this, propertyName, newValue, ref cancel);
            return !cancel;
        }
        bool Modify(string name, object value)
        {
            if (!RaiseOnBeforeModify(name, value)) return false;
            OnAfterModifyObject?.Invoke(this, name);
            return true;
        }
        internal void RaisePrompt(string text) { OnPrompt?.Invoke(this, ref text); }
    }
}
