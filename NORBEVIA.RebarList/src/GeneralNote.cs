/*
 * Draws a general-notes table into a CAD drawing through a VCadDrawTool: a titled heading box, an
 * optional numbered list of checked code references and an optional per-floor material table. One
 * shared instance holds base sizes read from the parameter manager together with scaled copies of
 * them. XferParams fills and scales those values, so it has to run before the section methods, and
 * Draw calls it first. Draw then makes two passes: with bDraw false the section methods only
 * return their heights, which are summed to find the top edge, and with bDraw true they draw
 * downward from that edge. Every line and text goes through DrawLine or DrawText, which switch to
 * the configured layer for that one entity and then restore the previous layer.
 */
using System;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;
using NORBEVIA.Display;
using NORBEVIA.Resource;

namespace NORBEVIA.RebarList 
{
	public class GeneralNote
	{
		/// <summary>
		/// Holds the property group name for the current Draw call: it is taken from the parameter
		/// manager, made unique by the drawing tool, then opened with BeginXProp_MembKind.
		/// </summary>
		private string myGroupName;

		/// <summary>
		/// Created on first read of Instance and reused afterwards, so the sizes and style names
		/// below carry over between Draw calls until XferParams overwrites them.
		/// </summary>
		private static GeneralNote generalNote_;

		/// <summary>
		/// Fields ending in an underscore hold base sizes from the style settings, and the same
		/// names without it hold those sizes times scale (see SetScale). a[0] to a[2] are the
		/// widths of the number, title and body columns, a[3] is the heading padding, a[4] the row
		/// padding, and a[5] the inset of body content from the body column's left edge.
		/// </summary>
		protected int      aNum;
		protected double[] a_;
		protected double   scale;
		protected double[] a;
		protected double   hTxt0_;
		protected double   hTxt_;
		protected double   hTxt0;
		protected double   hTxt;
		protected int      wNum;
		/// <summary>
		/// Eight column widths of the material table. The base values are fixed in XferParams and
		/// add up to 400 before scaling.
		/// </summary>
		protected double[] wMat_;
		protected double[] wMat;
		/// <summary>
		/// Text style names for the heading (the 0 variant) and for list text, both set in
		/// XferParams.
		/// </summary>
		protected string   strTxtStyleName0;
		protected string   strTxtStyleName;

		/// <summary>
		/// Only sizes the arrays, so every length stays zero until XferParams runs.
		/// </summary>
		private GeneralNote()  
		{
			aNum = 6;
			a_ = new double[aNum];
			a  = new double[aNum];
			
			wNum  = 8;
			wMat_ = new double[wNum];
			wMat  = new double[wNum];
		}
		public static GeneralNote Instance 
		{
			get {
				if (generalNote_ == null) {
					generalNote_ = new GeneralNote();
				}
				return generalNote_;
			}
		}

		// -------------------------------------------------------------------------------------
		public void Draw(DrawLib.VCadDrawTool DA, string strDrawingName, double dSecScale, double dPlanScale,
			double x0, double y0, double dScale)
		{		     
			// The group is opened here and closed by EndXProp_MembKind near the end, so every
			// entity drawn in between belongs to it.
			myGroupName = ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
			DA.GetUniqueXPropName(ref myGroupName);
			ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(myGroupName);
			DA.BeginXProp_MembKind(myGroupName);

			// Saved here and restored at the end because each DrawLine and DrawText call switches
			// layers.
			string strLayerName = DA.GetActiveLayer();

			// The scale is recomputed as the reciprocal of the tool's drawing scale, so text
			// heights and table sizes follow the drawing rather than the value passed in.
			dScale = 1 / DA.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);
			XferParams(DA, dScale);

			// Measuring pass: with bDraw false and origin 0,0, each section only returns its
			// height. The heights are independent of x and y, so they match the drawing pass.
			double lenHeading = DrawHeading(DA, 0, 0, false, string.Empty);     MgrMediator.INSTANCE.Manager.SetStatusBarProgress(1);
			// Row numbers follow the enabled sections in order. Codes gets 1 when shown, and
			// materials gets 2 after codes or 1 when codes is off.
			int iRowNum = 1;
			int iIndexCode = 0;
			if (ParaManager.Instance.GeneralNotes.m_bCodes) {
				iIndexCode = iRowNum;
				iRowNum++;
				lenHeading += DrawCodes(DA, 0, 0, 0, false);                MgrMediator.INSTANCE.Manager.SetStatusBarProgress(10);
			}
			int iIndexMaterial = 0;
			if (ParaManager.Instance.GeneralNotes.m_bMaterials) {
				iIndexMaterial = iRowNum;
				iRowNum++;
				lenHeading += DrawMaterial(DA, 0, 0, 0, false);             MgrMediator.INSTANCE.Manager.SetStatusBarProgress(15);
			}

			// Raises the start point by the total height so that drawing downward ends at the
			// caller's y0. Example: with heading 9 and codes 14.5, y0 = 100 starts at 123.5 and
			// finishes at 100.
			y0 += lenHeading;
			// Each section returns its height, and subtracting it leaves y0 at the top edge of the
			// next section.
			y0 -= DrawHeading (DA, x0, y0, true, strDrawingName);           MgrMediator.INSTANCE.Manager.SetStatusBarProgress(40);
			if (ParaManager.Instance.GeneralNotes.m_bCodes) {
				y0 -= DrawCodes   (DA, x0, y0, iIndexCode, true);           MgrMediator.INSTANCE.Manager.SetStatusBarProgress(50);
			}
			if (ParaManager.Instance.GeneralNotes.m_bMaterials) {
				y0 -= DrawMaterial(DA, x0, y0, iIndexMaterial, true);       MgrMediator.INSTANCE.Manager.SetStatusBarProgress(55);
			}

			DA.EndXProp_MembKind();
			DA.SetActiveLayer(strLayerName);
			
			MgrMediator.INSTANCE.Manager.SetStatusBarProgressComplete();
			MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();
		}

		// -------------------------------------------------------------------------------------
		public bool SetScale(double dScale)
		{
			// A zero or negative scale is refused and leaves the scaled values from the previous
			// call unchanged.
			if (dScale <= 0)
				return false;

			scale = dScale;
             
			// Example: a_[4] = 1.5 at scale 2 gives a[4] = 3.
			for (int i=0; i < aNum; i++)
				a[i] = a_[i] * scale;

			hTxt0 = hTxt0_ * scale;
			hTxt  = hTxt_  * scale;

			for (int i=0; i < wNum; i++)
				wMat[i] = wMat_[i] * scale;

			return true;
		}
		
		// -------------------------------------------------------------------------------------
		public void XferParams(DrawLib.VCadDrawTool DA, double dScale)
		{
			// Copies the six layout lengths from the general-note list style into the base array,
			// in the order A to F.
			a_[0] = ParaManager.Instance.GeneralNoteListStyle.A;
			a_[1] = ParaManager.Instance.GeneralNoteListStyle.B;
			a_[2] = ParaManager.Instance.GeneralNoteListStyle.C;
			a_[3] = ParaManager.Instance.GeneralNoteListStyle.D;
			a_[4] = ParaManager.Instance.GeneralNoteListStyle.E;
			a_[5] = ParaManager.Instance.GeneralNoteListStyle.F;

			TextStyle textStyle_0  = ParaManager.Instance.TextStyle_GenNote[(int)GenNoteTextStyleEnum.HeadingText];
			TextStyle textStyle    = ParaManager.Instance.TextStyle_GenNote[(int)GenNoteTextStyleEnum.ListText];
			
			// Registers both text styles with heights already multiplied by dScale, which matches
			// the hTxt0 and hTxt values SetScale produces from the same heights.
			DA.AddTextStyle(textStyle_0.Name, textStyle_0.Font, textStyle_0.Height * dScale, textStyle_0.Underline, textStyle_0.Bold, textStyle_0.Italic);
			DA.AddTextStyle(textStyle.Name,   textStyle.Font,   textStyle.Height   * dScale, textStyle.Underline,   textStyle.Bold,   textStyle.Italic);
			
			hTxt0_          = textStyle_0.Height;
			hTxt_           = textStyle.Height;

			strTxtStyleName0 = textStyle_0.Name;
			strTxtStyleName  = textStyle.Name;
			
			// The table's column widths are fixed here rather than read from settings, and
			// SetScale scales them like the other lengths.
			wMat_[0] = 40;	wMat_[1] = 60;	wMat_[2] = 40;	wMat_[3] = 40;	wMat_[4] = 60;	wMat_[5] = 60;	wMat_[6] = 40;	wMat_[7] = 60;
			
			// SetScale turns every base value into the scaled copy that the drawing methods read.
			SetScale(dScale);
		}

		// -------------------------------------------------------------------------------------
		protected double DrawHeading(DrawLib.VCadDrawTool DA, double x, double y, bool bDraw, string strHeading)
		{
			// The height is the text height plus a[3] of padding above and below. For example,
			// a[3] = 2 and hTxt0 = 5 give 9.
			double dH = a[3] * 2 + hTxt0;

			if (bDraw) {
				double w = a[0] + a[1] + a[2];
			
				DrawLine(DA, x, y, x + w, y);		
				DrawLine(DA, x, y, x, y - dH);		
				DrawLine(DA, x + w, y, x + w, y - dH);  	
				DrawLine(DA, x, y - dH, x + w, y - dH);		
				        
				// The title is centred across the full three-column width and placed a[3] below
				// the top edge.
				DrawText(DA, strHeading, x + w *.5, y - a[3], strTxtStyleName0, hTxt0, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);
			}

			return dH;
		}

		// -------------------------------------------------------------------------------------
		protected double DrawCodes(DrawLib.VCadDrawTool DA, double x, double y, int iRowIndex, bool bDraw)
		{
			// The text column starts past the number and title columns, then a[5] further into the
			// body column.
			double lenNote = x + a[0] + a[1] + a[5];
			double yBase = y - a[4];
			// Each list row is one text height plus a[4] of padding above and below. For example,
			// a[4] = 1 and hTxt = 2.5 give 4.5.
			double hTxtLine = a[4] * 2 + hTxt;
			int i, j, iNum = ParaManager.Instance.GeneralNotes.listCodeItems.Count;

			// Finds the widest reference text over all items, checked or not, so the comment
			// column lines up the same whatever is selected.
			double module_Cap = 0;
			double tempModule;
			for(i = 0; i < iNum; ++i)
			{
				tempModule = DA.GetTextWidth(ParaManager.Instance.GeneralNotes.listCodeItems[i].ReferenceBook, hTxt); 
				if(tempModule > module_Cap) module_Cap = tempModule;
			}
			
			// Example: lenNote = 50, widest reference 30 and hTxt = 2.5 put comments at 50 + 30 +
			// 12.5 = 92.5.
			double lenCom = lenNote + module_Cap + 5.0 * hTxt;

			string sN;
			j = 0;
			
			for (i=0; i < iNum; i++)
			{
				if (ParaManager.Instance.GeneralNotes.listCodeItems[i].Checked)
				{
					if (bDraw) {
						sN = string.Empty;
						// The intro line is drawn only when item 0 itself is checked. If item 0 is
						// unchecked, the list starts directly with the first numbered item.
						if (i == 0)
						{
							sN = TC._K("RL_GNOTE_CODE_NOTE");
							DrawText(DA, sN, lenNote, yBase, strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleLeft);
							yBase -= hTxtLine;
						}
						// j counts only checked items, so items checked at positions 0, 2 and 5
						// are printed as (1), (2) and (3).
						j++;
						sN = string.Format("({0}) {1}", j, ParaManager.Instance.GeneralNotes.listCodeItems[i].ReferenceBook);
						DrawText(DA, sN, lenNote, yBase, strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleLeft);

						sN = string.Format("{0}", ParaManager.Instance.GeneralNotes.listCodeItems[i].Comment);
						DrawText(DA, sN, lenCom, yBase, strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleLeft);
					} // if (bDraw)
					
					// The row step happens outside the bDraw test, so both passes give the same
					// height. The intro line is also counted when measuring, so the measuring pass
					// matches the drawn height whenever item 0 is checked.
					if (i == 0 && !bDraw) yBase -= hTxtLine;
					yBase -= hTxtLine;
				}
			}
			// The height is the top padding plus one row per checked item, plus the intro row when
			// item 0 is checked. For example, a[4] = 1, hTxtLine = 4.5 and two checked items
			// including item 0 give 1 + 3 × 4.5 = 14.5, and no checked items give just a[4].
			double dH = y - yBase;

			if (bDraw) {
				string strHeading = TC._K("RL_GNOTE_CODE");	
				// The frame is drawn after the contents, since it needs the final height for its
				// vertical edges.
				DrawFrame(DA, iRowIndex, strHeading, x, y, dH);
			}

			return dH;
		}
		
		// -------------------------------------------------------------------------------------
		protected double DrawMaterial(DrawLib.VCadDrawTool DA, double x, double y, int iRowIndex, bool bDraw)
		{
			// The table is inset a[5] into the body column, like the code list.
			double lenNote = x + a[0] + a[1] + a[5];
			double xBase = lenNote;
			double hTxtLine = a[4] + hTxt + a[4];
			// The first row height is left empty above the column header.
			double yBase = y - hTxtLine;
			double w;

			if (bDraw) {
			    // The full table width, 400 times the scale, is used for the header's top edge.
			    w = 0;
			    int i;	            
			    for (i=0; i < wNum; i++)
				    w += wMat[i];
      
			    DrawLine(DA, xBase, yBase, xBase + w, yBase);
			    DrawLine(DA, xBase, yBase, xBase, yBase - hTxtLine);

			    string[] strs = {
				                    TC._K("RL_GNOTE_MATL_FLOOR"),
				                    TC._K("RL_GNOTE_MATL_MAT"), TC._K("RL_GNOTE_MATL_CON"), TC._K("RL_GNOTE_MATL_FC2"), TC._K("RL_GNOTE_MATL_MREBAR"), TC._K("RL_GNOTE_MATL_SREBAR"), TC._K("RL_GNOTE_MATL_STEEL"),
				                    TC._K("RL_GNOTE_MATL_NOTE")
			                    };

			    // Each header cell draws only its own bottom and right edges. Its left edge comes
			    // from the line drawn before this loop or from the previous cell.
			    for (i=0; i < wNum; i++) {
				    DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[i], yBase - hTxtLine);
				    DrawLine(DA, xBase + wMat[i], yBase, xBase + wMat[i], yBase - hTxtLine);

				    DrawText(DA, strs[i], xBase + wMat[i] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
				    xBase = xBase + wMat[i];
			    }
			} // if (bDraw)

		    // Steps past the header in both passes so that the measured height matches the drawn
		    // one.
		    yBase -= hTxtLine;
	
			int iNumFloor, I, iNumSRC, iNumConc, iNumSteel, iNumTotal;

			string str;
			int markerIndex;
			double xFirst;

		    iNumFloor = ParaManager.Instance.GeneralNotes.listMaterialInFloor.Count;
		    for (I = 0; I < iNumFloor; I++) {
			    // Each floor starts back at the table's left edge.
			    xBase = lenNote;
			    iNumSRC = ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSRCMat.Count;
			    iNumConc = ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listConcMat.Count;
			    iNumSteel = ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSteelMat.Count;
			    iNumTotal = iNumSRC + iNumConc + iNumSteel;

				if (bDraw) {
			        // The floor cell in column 0 is as tall as all of that floor's material rows.
			        // A floor with no rows adds no height, but its name is still drawn at the
			        // current row.
			        DrawLine(DA, xBase, yBase, xBase, yBase - hTxtLine * iNumTotal);
			        DrawLine(DA, xBase, yBase - hTxtLine * iNumTotal, xBase + wMat[0], yBase - hTxtLine * iNumTotal);
			        DrawLine(DA, xBase + wMat[0], yBase, xBase + wMat[0], yBase - hTxtLine * iNumTotal);

				    str = ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].strFloor;
				    // When the floor name contains "}}}", only the text after its last occurrence
				    // is shown. A match at position 0 is kept whole, because the test is markerIndex > 0.
				    markerIndex = str.LastIndexOf("}}}");
				    if (markerIndex > 0)
					    str = str.Substring(markerIndex + 3, str.Length - (markerIndex + 3));
		            
			        DrawText(DA, str, xBase + wMat[0] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);
		        } // if (bDraw)
		            
		        xBase += wMat[0];
				// Remembers where column 1 starts, so that every material row can reset to it.
				xFirst = xBase;

				// Each material row draws seven cells, columns 1 to 7. Every cell draws its bottom
				// and right edges, and its top edge is the bottom of the row above.
				for (int II = 0; II < iNumSRC; II++) {				
					if (bDraw) {
		            // 구분
		            xBase = xFirst;
				    int IIx = 1;
		            DrawText(DA, TC._K("SRC2"), xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, 
								(int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 구분
		            IIx++;

				    // 콘크리트강도
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSRCMat[II].Concrete, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 콘크리트강도
		            IIx++;

				    // 기준f'c
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSRCMat[II].Fc, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 기준f'c
		            IIx++;

				    // 주철근
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSRCMat[II].MainRebar, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 주철근
		            IIx++;

				    // 보강근
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSRCMat[II].SubRebar, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 보강근
		            IIx++;

				    // 충격
			        DrawText(DA, "-", xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 충격
		            IIx++;

				    // 비고
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSRCMat[II].Comment, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 비고
					} // if (bDraw)
					
				    // Advancing outside the bDraw test keeps both passes counting the same rows.
				    yBase -= hTxtLine;
				} // for II. SRC
	            
				// Concrete rows use the same seven-cell layout as the rows above and differ only
				// in their label and source list.
				for (int II = 0; II < iNumConc; II++) {
					if (bDraw) {
		            // 구분
		            xBase = xFirst;
				    int IIx = 1;
		            DrawText(DA, TC._K("CONCRETE2"), xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, 
								(int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 구분
		            IIx++;

				    // 콘크리트강도
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listConcMat[II].Concrete, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 콘크리트강도
		            IIx++;

				    // 기준f'c
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listConcMat[II].Fc, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);		
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 기준f'c
		            IIx++;

				    // 주철근
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listConcMat[II].MainRebar, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 주철근
		            IIx++;

				    // 보강근
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listConcMat[II].SubRebar, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 보강근
		            IIx++;

				    // 충격
			        DrawText(DA, "-", xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, 
							    (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 충격
		            IIx++;

				    // 비고
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listConcMat[II].Comment, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 비고
					} // if (bDraw)
					
				    yBase -= hTxtLine;
				} // for II. Concrete

				// Steel rows show a dash in columns 2 to 5, and put the entry's SRC value in
				// column 6 where the other row kinds show a dash.
				for (int II = 0; II < iNumSteel; II++) {
					if (bDraw) {
		            // 구분
		            xBase = xFirst;
				    int IIx = 1;
		            DrawText(DA, TC._K("STEEL"), xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
					DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
					DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 구분
		            IIx++;

				    // 콘크리트강도
			        DrawText(DA, "-", xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 콘크리트강도
		            IIx++;

				    // 기준f'c
			        DrawText(DA, "-", xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 기준f'c
		            IIx++;

				    // 주철근
			        DrawText(DA, "-", xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 주철근
		            IIx++;

				    // 보강근
			        DrawText(DA, "-", xBase + wMat[IIx] * .5, yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 보강근
		            IIx++;

				    // 충격
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSteelMat[II].SRC, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 충격
		            IIx++;

				    // 비고
			        DrawText(DA, ParaManager.Instance.GeneralNotes.listMaterialInFloor[I].listSteelMat[II].Comment, xBase + wMat[IIx] * .5, 
							    yBase - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);	
			        DrawLine(DA, xBase, yBase - hTxtLine, xBase + wMat[IIx], yBase - hTxtLine);
			        DrawLine(DA, xBase + wMat[IIx], yBase - hTxtLine, xBase + wMat[IIx], yBase);
			        xBase += wMat[IIx]; // 비고
					} // if (bDraw)
					
				    yBase -= hTxtLine;
				} // for II. Steel
		    } // for I. floor

			// Adds an empty row below the table. The total is (3 + rows) × hTxtLine, counting the
			// top gap, the header, the material rows and this gap. For example, 3 rows at 4.5 give
			// 27.
			yBase -= hTxtLine;
		    double dH = y - yBase;

			if (bDraw) {
			    string strHeading = TC._K("RL_GNOTE_MATL");	   	
			    DrawFrame(DA, iRowIndex, strHeading, x, y, dH);
			}

		    return dH;
		}

		// -------------------------------------------------------------------------------------
		protected void DrawFrame(DrawLib.VCadDrawTool DA, int iRow, string strTitle, double x, double y, double dH)
		{
			// The top edge spans all three columns, while the number, title and body cells each
			// draw their own sides and bottom at height dH.
			DrawLine(DA, x, y, x + a[0] + a[1] + a[2], y);
			DrawLine(DA, x, y, x,                      y - dH);
			DrawLine(DA, x, y - dH, x + a[0],          y - dH);
			DrawLine(DA, x + a[0], y, x + a[0],        y - dH);

			string str = string.Empty;
			str += string.Format("{0}", iRow);
			// The row number and the title sit a[4] below the top edge rather than centred on the
			// whole height, so they line up with the first body row.
			DrawText(DA, str, x + a[0] * .5, y - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);		
			x = x + a[0];

			DrawLine(DA, x, y, x, y - dH);
			DrawLine(DA, x, y - dH, x + a[1], y - dH);
			DrawLine(DA, x + a[1], y, x + a[1], y - dH);

			DrawText(DA, strTitle, x + a[1] * .5, y - a[4], strTxtStyleName, hTxt, (int)DrawLib.VCadDrawExterns.TextJustify.MiddleCenter);		
			x = x + a[1];

			DrawLine(DA, x, y, x, y - dH);
			DrawLine(DA, x, y - dH, x + a[2], y - dH);
			DrawLine(DA, x + a[2], y, x + a[2], y - dH);
		}

		// -------------------------------------------------------------------------------------
		protected void AddTextLayer(DrawLib.VCadDrawTool DA, GenNoteLayerEnum textLayerType)
		{
			// The layer style is looked up by the enum value used as an index into the
			// general-note text layer table.
			TextLayerStyle textLayerStyle = ParaManager.Instance.TextLayerStyle_GenNote[(int)textLayerType];

			DA.AddLayer(textLayerStyle.Name, textLayerStyle.Color);
		}

		// -------------------------------------------------------------------------------------
		protected void AddLineLayer(DrawLib.VCadDrawTool DA, GenNoteLayerEnum lineLayerType)
		{
			LineLayerStyle lineLayerStyle = ParaManager.Instance.LineLayerStyle_GenNote[(int)lineLayerType];

			DA.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
		}

		// -------------------------------------------------------------------------------------
		protected void DrawText(DrawLib.VCadDrawTool DA, string text, double x, double y, string textStyleName, double textHeight, int justify)
		{
			// Each text switches to the text layer, and RestorePreviousLayerToActiveLayer below
			// switches back.
			AddTextLayer(DA, GenNoteLayerEnum.Text);

			// Any text containing a caret is replaced by the fixed unit label with a half-height
			// "2" written as an exponent; the rest of the input string is not drawn.
			if (text.IndexOf("^") >= 0) {
				double lenTxt_2, lenTxt, xx;

				lenTxt_2 = DA.GetTextWidth("f'c(kgf/cm )", textStyleName);
				lenTxt   = DA.GetTextWidth("f'c(kgf/cm",  textStyleName);

				// x is the label's centre, so this is its left edge plus the width up to the
				// exponent's place, plus a small gap. For example, widths 30 and 26 with height
				// 2.5 give x + 11.375.
				xx = x - lenTxt_2 * .5 + lenTxt + textHeight * .15;

				DA.DrawText("f'c(kgf/cm )", x,  y, textStyleName, textHeight,  0, justify, 1);
				DA.DrawText(         "2",   xx, y, textStyleName, textHeight *.5, 0, justify, 1);
			}
			else
				DA.DrawText(text, x, y, textStyleName, textHeight, 0, justify, 1);
			
			DA.RestorePreviousLayerToActiveLayer();
		}

		// -------------------------------------------------------------------------------------
		protected void DrawLine(DrawLib.VCadDrawTool DA, double x1, double y1, double x2, double y2)
		{
			// Like DrawText, each line switches to the line layer and then restores the previous
			// one.
			AddLineLayer(DA, GenNoteLayerEnum.Line);
			DA.DrawLine(x1, y1, x2, y2);
			DA.RestorePreviousLayerToActiveLayer();
		}

		// -------------------------------------------------------------------------------------
		protected void DrawRebarSection(DrawLib.VCadDrawTool DA, string strDia, double x, double y, double dDiaScale, double dScale)
		{
			// Draws a section through another class's singleton on the line layer and then
			// restores the previous layer.
			AddLineLayer(DA, GenNoteLayerEnum.Line);
	        NORBEVIA.Display.DrawConcSection.Instance.DrawRebarSection(DA, strDia, x, y, dDiaScale, dScale);
			DA.RestorePreviousLayerToActiveLayer();
		}
	}
}
