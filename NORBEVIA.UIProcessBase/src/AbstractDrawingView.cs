using System;
using System.ComponentModel;
using NORBEVIA.MathLib;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Base of the views that draw (CAD drawing view, floor view, model views). Menu commands
	/// reach a view through these members; every hook is empty here and a view overrides the ones
	/// it supports. CAD commands are raised as CadCmdEvent through OnCadCommand.
	/// </summary>
	public class AbstractDrawingView : AbstractView
	{
		/// <summary>CAD command raised by OnCadCommand; the view subscribes its command loop.</summary>
		public event CadCmdEventHandler CadCmdEvent;

		/// <summary>Object snap mask the CAD commands read and set for this view.</summary>
		public int OsnapValue { get; set; }

		/// <summary>Set once the view's print settings were prepared.</summary>
		public bool IsInitPrint { get; set; }

		/// <summary>Set once the colour combo of the menu bar was filled for this view.</summary>
		public bool IsInitColorCombo { get; set; }

		/// <summary>Size the view keeps for its entity list window (LIST).</summary>
		public System.Drawing.Size ListSize { get; set; }

		public AbstractDrawingView() : base()
		{
		}

		/// <summary>Passes a CAD command to the subscribers of CadCmdEvent.</summary>
		public virtual void OnCadCommand(CadCmdEventArgs e)
		{
			CadCmdEventHandler handler = CadCmdEvent;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>A view that is busy may refuse to close.</summary>
		protected virtual bool IsClosingViewCancel() { return false; }

		protected override void OnClosing(CancelEventArgs e)
		{
			if (IsClosingViewCancel())
				e.Cancel = true;
			base.OnClosing(e);
		}

		/// <summary>
		/// Orders the two picked corners (double[] x, y, z) into the lower-left and upper-right
		/// corners of the window.
		/// </summary>
		public void SelectWindowPick(object corner1, object corner2, ref object lowLeft, ref object upRight)
		{
			double[] p1 = corner1 as double[];
			double[] p2 = corner2 as double[];
			if (p1 == null || p2 == null)
				return;
			int n = Math.Min(p1.Length, p2.Length);
			double[] ll = new double[n];
			double[] ur = new double[n];
			for (int i = 0; i < n; i++)
			{
				ll[i] = Math.Min(p1[i], p2[i]);
				ur[i] = Math.Max(p1[i], p2[i]);
			}
			lowLeft = ll;
			upRight = ur;
		}

		/// <summary>
		/// Lets the user pick a window on the view; returns { lower-left, upper-right } or null
		/// when the pick was cancelled.
		/// </summary>
		public object[] GetBoundPoint()
		{
			object lowLeft = null;
			object upRight = null;
			bool isPick = false;
			PickWindow(ref lowLeft, ref upRight, ref isPick);
			if (lowLeft == null || upRight == null)
				return null;
			return new object[] { lowLeft, upRight };
		}

		#region View commands
		public virtual void OnZoom() {}
		public virtual void OnZoom(VIEWSELECTOPTION zoom) {}
		public virtual void OnPan(bool isRun) {}
		public virtual void OnRedraw() {}
		public virtual void OnRegen() {}
		public virtual void OnRender() {}
		public virtual void OnShade() {}
		public virtual void OnHide() {}
		public virtual void OnWire() {}
		public virtual void On3DDynamicView() {}
		public virtual void ViewTop() {}
		public virtual void ViewBottom() {}
		public virtual void ViewLeft() {}
		public virtual void ViewRight() {}
		public virtual void ViewFront() {}
		public virtual void ViewBack() {}
		public virtual void ViewIsoSW() {}
		public virtual void ViewIsoSE() {}
		public virtual void ViewIsoNE() {}
		public virtual void ViewIsoNW() {}
		public virtual void OnSelectAll() {}
		public virtual void OnUnselectAll() {}
		public virtual void OnSelectLast() {}
		public virtual void SetMouseIcon(short mouseID) {}
		public virtual void CancelVDrawCommand() {}
		public virtual void MemberHighlight(int membKey, bool highlightOnOff) {}
		public virtual int? GetViewID() { return null; }
		public virtual void ApplyDisplayOption() {}
		#endregion

		#region CAD commands
		public virtual void SetOSnap() {}
		public virtual void OnOsnap(string opt) {}
		public virtual void OnPurge() {}
		public virtual void OnLTScale() {}
		public virtual void OnList() {}
		public virtual void OnChange() {}
		public virtual void OnClipCut() {}
		public virtual void OnClipCopy() {}
		public virtual void OnClipPaste() {}
		public virtual void OnCadSelectAll() {}
		public virtual void OnEditFind() {}
		public virtual void OnDsViewer() {}
		public virtual void OnFormatLayer() {}
		public virtual void OnFmtColorSelectOff() {}
		public virtual void OnFmtColorExceptOff() {}
		public virtual void OnFmtColorSelectOn() {}
		public virtual void OnFmtLayerFreeze() {}
		public virtual void OnFmtLayerExceptFreeze() {}
		public virtual void OnFmtLayerThaw() {}
		public virtual void OnFmtLayerLock() {}
		public virtual void OnFmtLayerUnlock() {}
		public virtual void OnFmtLayerMove() {}
		public virtual void OnFmtLayerCopy() {}
		public virtual void OnFmtColorMove() {}
		public virtual void OnFmtColorCopy() {}
		public virtual void ChangeObjectColor() {}
		public virtual void ChangeObjectLineType() {}
		public virtual void ChangeObjectLineWeight() {}
		public virtual void SetInitColorCombo() {}
		public virtual void RegenDimension() {}
		#endregion

		#region Drawing files and forms
		public virtual bool OpenDrawingFile(string openFileName) { return false; }
		public virtual bool OpenVDF(string openFileName) { return false; }
		public virtual bool SaveAsVDF(string savedFileName) { return false; }
		public virtual void FindDwgFormFile() {}
		public virtual RectProperty InsertDWGForms() { return new RectProperty(); }
		public virtual RectProperty InsertDWGForms(Point3D insertPnt, int rowNum, int colNum, int totalCount) { return new RectProperty(); }
		#endregion

		#region Print
		public virtual void OnPrint() {}
		public virtual Printer OnPrintSetting() { return null; }
		public virtual void DefaultPrinter() {}
		public virtual void SetPrinter(Printer prt) {}
		public virtual Printer GetPrinter() { return null; }
		public virtual void SetPrintProp(string propKey, object propValue) {}
		public virtual Printer GetPrintProp(string propKey) { return null; }
		public virtual void PickWindow(ref object lowLeft, ref object upRight, ref bool isPick) {}
		#endregion
	}
}
