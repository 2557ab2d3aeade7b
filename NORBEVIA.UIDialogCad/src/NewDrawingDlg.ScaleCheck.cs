/*
 * Keeps the new-drawing dialog's per-folder scale column in step with the beam section ratio and
 * checks the user's scale input. The column update and the scale check run only when the beam
 * rebar section view style is not OneScale. SetMinScaleTable fills _scaleTable, which gives the
 * minimum scale for each paper or folder key.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using VDrawI5;
using DrawLib;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Dialog
{
	public partial class NewDrawingDlg : AbstractDialog
	{
		#region Clean Up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Only reacts once the form has loaded and the box is not empty, so loading the form or
		/// clearing the box does not rebuild the table.
		/// </summary>
		private void textBoxMSRatioBeamSection_TextChanged(object sender, EventArgs e)
		{
			if (_formLoaded && this.textBoxMSRatioBeamSection.Text.Length > 0)
			{
				UpdateScale();
			}
		}

		/// <summary>
		/// Rebuilds the minimum scale table, then writes "1 / n" into the fourth column of each
		/// row, keyed by the row's first column without its extension. A table value of 50 shows as
		/// "1 / 50". BeginUpdate and EndUpdate keep the list from repainting on every row.
		/// </summary>
		private void UpdateScale()
		{
			SetMinScaleTable();

			listViewFolder.BeginUpdate();

			if (((eBeamRebarSectionViewStyle)ParaManager.Instance.BeamCode.BeamRebarSectViewStyle != eBeamRebarSectionViewStyle.OneScale))
			{
				for (int i = 0; i < listViewFolder.Items.Count; i++)
				{
					ListViewItem viewItem = listViewFolder.Items[i];

					string subFolder = Path.GetFileNameWithoutExtension(viewItem.SubItems[0].Text);
					string scale = string.Format("1 / {0}", _scaleTable[subFolder]);

					viewItem.SubItems[3].Text = scale;
				}
			}

			listViewFolder.EndUpdate();
		}

		/// <summary>
		/// Fails when any of the four scale boxes is empty. When not in OneScale and the boundary
		/// is shown, the beam member scale must reach the minimum for the paper key in grid cell
		/// [2, 2]. A minimum of 100 with an input of 50 shows a message and returns false. A paper
		/// key missing from the table passes.
		/// </summary>
		private bool CheckUserInput()
		{
			if ((this.textBoxDrawingScale.Text.Length == 0) ||
				(this.textBoxLineTypeScale.Text.Length == 0) ||
				(this.textBoxMSRatioBeamSection.Text.Length == 0) ||
				(this.textBoxMSScaleBeamMember.Text.Length == 0)
				)
			{
				return false;
			}

			if ((eBeamRebarSectionViewStyle)ParaManager.Instance.BeamCode.BeamRebarSectViewStyle != eBeamRebarSectionViewStyle.OneScale)
			{
				string paperKey = gridDrawingSize[2, 2].Text;
				if (_scaleTable.ContainsKey(paperKey) && checkBoxNoBoundary.Checked == false)
				{
					uint minScale = _scaleTable[paperKey];
					uint inputScale = (uint)textBoxMSScaleBeamMember.IntegerValue;

					if (minScale > inputScale)
					{
						MessageBoxEx2.Show(TC._K("OVER_MAX_SCALE"));
						return false;
					}
				}
			}

			return true;
		}
	}
}
