/*
 * Wraps a Janus UIPanelManager bound to one owner form and builds dockable panels on it, each
 * holding one caller-supplied control inside an inner container. The constructor creates the
 * manager and three lists, then turns on tabbed MDI and styles the selected tab. NewPanel makes a
 * new group holding one panel, and InsertPanel adds a panel to a group the caller already holds,
 * such as one NewPanel returned. Both derive Ids and names from the list counts and append to the
 * lists only at their end. The layout methods save or restore the manager's arrangement through a
 * stream.
 */
using System;
using System.Collections;
using Janus.Windows.UI.Dock;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ComponentModel;

namespace NORBEVIA.UIProcess.Base
{
	public class Panel : IPanel
	{
		#region Member
		UIPanelManager _uiPanelManager;
		/// <summary>
		/// Every NewPanel or InsertPanel call appends one entry to each of the three lists, so
		/// their counts stay equal and give the index for the next names and Ids.
		/// </summary>
		ArrayList _uiPanelGroupList;
		ArrayList _uiPanelInnerContainerList;
		ArrayList _uiPanelList;
		#endregion

		Form owner;

		public Panel(Form form)
		{
			owner = form;
			_uiPanelManager = new UIPanelManager(owner.Container);
			_uiPanelGroupList = new ArrayList();
			_uiPanelInnerContainerList = new ArrayList();
			_uiPanelList = new ArrayList();

			InitializeComponent(); 
		}

		#region DesignDemo
		/// <summary>
		/// Between BeginInit and EndInit the manager takes its settings as one batch; selected MDI
		/// tabs are drawn bold italic on a light green background.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(_uiPanelManager)).BeginInit();
			
			_uiPanelManager.ContainerControl = owner;
			_uiPanelManager.TabbedMdi = true;

			_uiPanelManager.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			_uiPanelManager.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			_uiPanelManager.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.FontItalic = Janus.Windows.UI.TriState.True;
			_uiPanelManager.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).EndInit();
		}
		#endregion

		#region IPanel 멤버

		#region POID_1 Panel 정보를 생성 및 리턴 한다.
		/// <summary>
		/// Returns the new group so the caller can pass it to InsertPanel to add further panels to
		/// the same group.
		/// </summary>
		public UIPanelGroup NewPanel(string panelName, PanelGroupStyle groupStyle, PanelDockStyle dockStyle, System.Windows.Forms.Control control)
		{
			UIPanelGroup uiPanelGroup = new UIPanelGroup();
			UIPanel uiPanel = new UIPanel();
			UIPanelInnerContainer uiPanelInnerContainer = new UIPanelInnerContainer();

			((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(uiPanelGroup)).BeginInit();
			// Layout stays suspended on all three objects until every property is set, and is
			// resumed at the end without forcing a layout pass.
			uiPanelGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(uiPanel)).BeginInit();
			uiPanel.SuspendLayout();
			uiPanelInnerContainer.SuspendLayout();

			// The count before this call sets the Id apart from the other calls' and keeps it the
			// same from run to run, so that a saved layout finds its group and panel again.
			uiPanelGroup.Id = new System.Guid(string.Format("{0:x8}-7742-42a1-8250-6e932d775ddf", 0x7e20db49 + _uiPanelGroupList.Count));
			// With no earlier panels this Id begins 1d511250; on the third call, with a count of
			// 2, it begins 1d511252.
			uiPanel.Id = new Guid(string.Format("{0:x8}-2862-4094-bacf-23235aae4f51", 0x1d511250 + _uiPanelList.Count));
			uiPanelGroup.Panels.Add(uiPanel);
			_uiPanelManager.Panels.Add(uiPanelGroup);
			
			uiPanelGroup.GroupStyle = groupStyle;
			uiPanelGroup.Location = new System.Drawing.Point(0, 0);
			// Names use the same counts, so the first call gives uiPanelGroup0, uiPanel0 and
			// uiPanelContainer0.
			uiPanelGroup.Name = "uiPanelGroup"+_uiPanelGroupList.Count;
			uiPanelGroup.Size = new System.Drawing.Size(250, 216);
			uiPanelGroup.StaticGroup = false;
			uiPanelGroup.TabIndex = 0;

			//트리 뷰 Ui Panel
			uiPanel.InnerContainer = uiPanelInnerContainer;
			uiPanel.Location = new System.Drawing.Point(0, 0);
			uiPanel.Name = "uiPanel"+_uiPanelList.Count;
			uiPanel.Size = new System.Drawing.Size(140, 417);
			uiPanel.TabIndex = 0;
			uiPanel.Text = panelName;

			uiPanelInnerContainer.Location = new System.Drawing.Point(1, 23);
			uiPanelInnerContainer.Controls.Add(control);
			uiPanelInnerContainer.Name = "uiPanelContainer" + _uiPanelInnerContainerList.Count;
			uiPanelInnerContainer.Size = new System.Drawing.Size(138, 394);
			uiPanelInnerContainer.TabIndex = 0;

			control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom |AnchorStyles.Left | AnchorStyles.Right;
			control.Location = new System.Drawing.Point(1, 32);
			control.Name = "treeViewCommand";
			// The size follows the panel's 140x417, giving 136x410, and the four anchors keep the
			// control stretching as the panel resizes.
			control.Size = new System.Drawing.Size(uiPanel.Size.Width - 4, uiPanel.Size.Height - 7);
			control.TabIndex = 0;

			((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(uiPanelGroup)).EndInit();
			uiPanelGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(uiPanel)).EndInit();
			uiPanel.ResumeLayout(false);
			uiPanelInnerContainer.ResumeLayout(false);

			#region Member에 추가
			// Appending only after the objects are built keeps the counts read above equal to
			// those before this call.
			_uiPanelGroupList.Add(uiPanelGroup);
			_uiPanelList.Add(uiPanel);
			_uiPanelInnerContainerList.Add(uiPanelInnerContainer);
			#endregion

			return uiPanelGroup;
		}
		#endregion

		#region POID_2 Panel 정보를 삽입 한다.
		/// <summary>
		/// Panel 을 UIPanelGroup 에 넣어서 dock 한다.
		/// </summary>
		/// <param name="panelName"></param>
		/// <param name="panelGroup"></param>
		/// <param name="control"></param>
		public void InsertPanel(string panelName, UIPanelGroup panelGroup, System.Windows.Forms.Control control)
		{
			// The given group keeps its style, location and size; only its Id is set again from
			// the current group count, and it is added to the manager's Panels and to the group
			// list on each call.
			UIPanel uiPanel = new UIPanel();
			UIPanelInnerContainer uiPanelInnerContainer = new UIPanelInnerContainer();

			((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelGroup)).BeginInit();
			panelGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(uiPanel)).BeginInit();
			uiPanel.SuspendLayout();
			uiPanelInnerContainer.SuspendLayout();

			// The fixed parts end in dde and f52 rather than NewPanel's ddf and f51, so Ids from
			// the two methods differ even at equal counts.
			panelGroup.Id = new System.Guid(string.Format("{0:x8}-7742-42a1-8250-6e932d775dde", 0x7e20db49 + _uiPanelGroupList.Count));
			uiPanel.Id = new Guid(string.Format("{0:x8}-2862-4094-bacf-23235aae4f52", 0x1d511250 + _uiPanelList.Count));
			panelGroup.Panels.Add(uiPanel);
			_uiPanelManager.Panels.Add(panelGroup);

			uiPanel.InnerContainer = uiPanelInnerContainer;
			uiPanel.Location = new System.Drawing.Point(0, 0);
			uiPanel.Name = "uiPanel" + _uiPanelList.Count;
			uiPanel.Size = new System.Drawing.Size(140, 417);
			uiPanel.TabIndex = 0;
			uiPanel.Text = panelName;

			uiPanelInnerContainer.Location = new System.Drawing.Point(1, 23);
			uiPanelInnerContainer.Controls.Add(control);
			uiPanelInnerContainer.Name = "uiPanelContainer" + _uiPanelInnerContainerList.Count;
			uiPanelInnerContainer.Size = new System.Drawing.Size(138, 394);
			uiPanelInnerContainer.TabIndex = 0;

			control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			control.Location = new System.Drawing.Point(1, 32);
			control.Name = "attach ctrl";
			control.Size = new System.Drawing.Size(uiPanel.Size.Width - 4, uiPanel.Size.Height - 7);
			control.TabIndex = 0;

			((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(panelGroup)).EndInit();
			panelGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(uiPanel)).EndInit();
			uiPanel.ResumeLayout(false);
			uiPanelInnerContainer.ResumeLayout(false);

			#region Member에 추가
			_uiPanelGroupList.Add(panelGroup);
			_uiPanelList.Add(uiPanel);
			_uiPanelInnerContainerList.Add(uiPanelInnerContainer);
			#endregion
		}
		#endregion

		/// <summary>
		/// Manager and PanelName always return null and IsPreMode false; Initialize stores none of
		/// its arguments.
		/// </summary>
		public IPanelManager Manager
		{
			get { return null; }
		}

		public string PanelName
		{
			get { return null; }
		}

		public bool IsPreMode
		{
			get { return false; }
		}

		public void Enable(bool enabled)
		{

		}

		public void UpdateData(object sender, D_UIUPDATE uiUpdate, object data)
		{

		}

		public void Initialize(IDialogManager manager, string name, bool mode)
		{

		}

		/// <summary>
		/// A later LoadLayoutFile can match this layout only to panels with the same Ids, which the
		/// same sequence of NewPanel and InsertPanel calls recreates.
		/// </summary>
		public void SaveLayoutFile(Stream stream)
		{
			_uiPanelManager.SaveLayoutFile(stream);
		}

		public void LoadLayoutFile(Stream stream)
		{
			_uiPanelManager.LoadLayoutFile(stream);
		}
		#endregion
	}
}
