// Stands in for the CAD engine (its .NET actions namespace): user actions added to a layout.
// An action keeps the mouse location, its value and its state; ending or cancelling it removes it
// from its layout and raises the document's ActionFinish.
using System.Windows.Forms;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Render;

namespace MiviTro.Actions
{
    public enum ValuePointCoordinateSystem { UserCS, WorldCS }

    public class BaseAction
    {
        public enum valueType { vdAny, vdPoint, vdDistance, vdString, vdSelection }

        object value;
        public vdDocument Document { get; internal set; }
        public gPoint MouseLocation { get; set; }
        public vdRender Render { get; set; } = new vdRender();
        public virtual object Value { get { return value; } set { this.value = value; } }
        public bool IsParsed { get; set; }
        public bool Cancelled { get; set; }

        /// <summary>Escape cancels the action.</summary>
        public virtual void KeyDown(KeyEventArgs e) { if (e.KeyCode == Keys.Escape && Document != null) Document.FinishAction(this, true); }
        public virtual void End() { if (Document != null) Document.FinishAction(this, false); }
    }

    public class ActionGetPoint : BaseAction
    {
        protected bool m_Started;
        public virtual bool RefreshGraphicsImage { get { return false; } }
        public virtual ValuePointCoordinateSystem ValuePointCS { get { return ValuePointCoordinateSystem.UserCS; } }
        public bool HasPointZValue { get; set; }
        /// <summary>The mouse point (no ortho constraint is kept by the stand-in).</summary>
        public gPoint OrthoPoint { get { return MouseLocation ?? new gPoint(); } }
        protected virtual void PureDraw(bool hide) { }
        public virtual void OnIdle() { }
        public virtual void Show() { m_Started = true; PureDraw(false); }
        public virtual void Hide() { PureDraw(true); }
    }

    /// <summary>The permanent action a view keeps in its layout; it takes no value.</summary>
    public class ActionManagerEx : BaseAction
    {
        public vdLayout Layout { get; }
        public ActionManagerEx(vdLayout layout) { Layout = layout; }
    }
}
