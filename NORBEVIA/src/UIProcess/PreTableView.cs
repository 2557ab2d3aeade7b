/*
 * A Windows Forms view that creates an HTML browser control and a seven-item context menu for
 * copy, paste, find, sorting, style and edit toggling. The constructor builds the controls and
 * then sends the browser to a fixed page. Of the two, only the browser is added to the form's
 * controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// TableView에 대한 요약 설명입니다.
	/// </summary>
	public class PreTableView : NORBEVIA.UIProcess.Base.AbstractView
	{
		#region V4.0 변경사항 - Complete TableView
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.Windows.Forms.MenuItem menuItemPaste;
		private System.Windows.Forms.MenuItem menuItemFind;
		private System.Windows.Forms.MenuItem menuItemSortingDialog;
		private System.Windows.Forms.MenuItem menuItemStyleDialog;
		private System.Windows.Forms.MenuItem menuItemEnableEdit;
		private System.Windows.Forms.MenuItem menuItemDisableEdit;

		private NORBEVIA.UIProcess.Base.Control.HtmlBrowserCtrl htmlBrowserCtrl1;
		#endregion
		
		private System.ComponentModel.IContainer components = null;

		#region 생성자
		public PreTableView()
		{
			InitializeComponent();	// 이 호출은 Windows Form 디자이너에 필요합니다.

			#region V4.0 변경사항 - Complete TableView
			// This must follow InitializeComponent, because SetBrowser uses htmlBrowserCtrl1,
			// which is null until the designer code creates it.
			SetBrowser();
			#endregion
		}
		#endregion


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Nothing in this class assigns components, so it stays null and this check skips
				// the dispose call.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer에서 생성된 코드

		private void InitializeComponent()
		{
			#region V4.0 변경사항 - Complete TableView
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.menuItemPaste = new System.Windows.Forms.MenuItem();
			this.menuItemFind = new System.Windows.Forms.MenuItem();
			this.menuItemSortingDialog = new System.Windows.Forms.MenuItem();
			this.menuItemStyleDialog = new System.Windows.Forms.MenuItem();
			
			this.menuItemEnableEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDisableEdit = new System.Windows.Forms.MenuItem();

			this.htmlBrowserCtrl1 = new NORBEVIA.UIProcess.Base.Control.HtmlBrowserCtrl();
			this.SuspendLayout();

			this.contextMenu.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.menuItemCopy,
														this.menuItemPaste,
														this.menuItemFind,
														this.menuItemSortingDialog,
														this.menuItemStyleDialog,
														this.menuItemEnableEdit,
														this.menuItemDisableEdit});
			
			this.menuItemCopy.Index = 0;
			this.menuItemCopy.Text = "Copy                 Ctrl+C";
			this.menuItemPaste.Index = 1;
			this.menuItemPaste.Text = "Paste                 Ctrl+V";
			this.menuItemFind.Index = 2;
			this.menuItemFind.Text = "Find...";
			this.menuItemSortingDialog.Index = 3;
			this.menuItemSortingDialog.Text = "Sorting Dialog...";
			this.menuItemStyleDialog.Index = 4;
			this.menuItemStyleDialog.Text = "Style Dialog...";
			this.menuItemEnableEdit.Index = 5;
			this.menuItemEnableEdit.Text = "Enable Edit";
			this.menuItemDisableEdit.Index = 6;
			this.menuItemDisableEdit.Text = "Disable Edit";
			
			this.htmlBrowserCtrl1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.htmlBrowserCtrl1.Location = new System.Drawing.Point(0, 208);
			this.htmlBrowserCtrl1.Name = "htmlBrowserCtrl1";
			this.htmlBrowserCtrl1.Size = new System.Drawing.Size(672, 296);
			this.htmlBrowserCtrl1.TabIndex = 0;
			
			#endregion

			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);

            this.ClientSize = new System.Drawing.Size(672, 501);

			#region V4.0 변경사항 - Complete TableView
			this.Controls.Add( this.htmlBrowserCtrl1 );
			#endregion
			
			this.Name = "PreTableView";
			this.Text = "Table";
			this.ViewName = "Table";
			this.ResumeLayout(false);
		}
		

		#endregion
		


		#region V4.0 변경사항 - Complete TableView
		/// <summary>
		/// Each call sets the browser's address to the same fixed page.
		/// </summary>
		protected void SetBrowser()
		{
			htmlBrowserCtrl1.Browser.Url = "http://japan.example";
		}
		#endregion
	}
}
