namespace NORBEVIA.Display
{
	using DBMS.AppDB.DataClass;
	using DBMS.AppDB.DataClass.Model;
	using DBMS.AppDB.DataClass.Parameters;
	using DrawLib;
	using VDrawI5;

	/// <summary>
	/// Holds the insert point and sheet scale for one slab detail output; a single shared instance
	/// is reused through INST.
	/// </summary>
	public class SlabDraw
	{
		#region Fields and Properties
		private double myX_Insert;
		private double myY_Insert;
		private double myScale_Form;	// 출력도면레이아웃을 결정짓는 스케일
		private string myGroupName;
		#endregion
		
		private static SlabDraw instance = null;
		/// <summary>
		/// A null array or one with fewer than two values leaves the insert point at 0,0.
		/// </summary>
		public SlabDraw(double[] InsertPoint)
		{
			if(InsertPoint != null && InsertPoint.Length >= 2)
			{
				myX_Insert = InsertPoint[0];
				myY_Insert = InsertPoint[1];
			}
		}

		/// <summary>
		/// Creates the shared instance on first call; later calls only move its insert point, and a
		/// short or null array keeps the previous point.
		/// </summary>
		public static SlabDraw INST(double[] InsertPoint)
		{
			if (instance == null)
				instance = new SlabDraw(InsertPoint);
			else if (InsertPoint != null && InsertPoint.Length >= 2)
			{
				instance.myX_Insert = InsertPoint[0];
				instance.myY_Insert = InsertPoint[1];
			}
			return instance;
		}

		public static SlabDraw INST()
		{
			// The third value is ignored; only X and Y are read.
			double[] InsertPoint = new double[] { 0, 0, 0 };
			return INST(InsertPoint);
		}

		#region Method

		public void GenSlabDrawing(VCadDrawTool DrawArea, int drawType)
		{			
			// Must run first, since the section detail divides by this scale when it sizes the
			// inserted block.
			myScale_Form = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);

			// 2. 그룹이름 정하기
			myGroupName = ParaManager.Instance.SlabListStyleInCad.NextXPropGroupName;			
			DrawArea.GetUniqueXPropName(ref myGroupName);						

			// In modify mode the earlier figure is removed before the new group starts, so the
			// replacement does not sit on top of the old output.
			DeleteModifyEntities(DrawArea);
			
			ParaManager.Instance.SlabListStyleInCad.SaveData(myGroupName);
			DrawArea.ClearXProp_MembKind();
			DrawArea.BeginXProp_MembKind(myGroupName);
			string preLayerName = DrawArea.GetActiveLayer();

			// Type 0 inserts the section detail, type 2 draws the opening reinforcement, and any
			// other value draws nothing but still closes the group.
			switch(drawType)
			{
				case 0:
					this.GenSlabSectionDetail(DrawArea);
					break;
				case 2:
					this.GenSlabOpeningRebar(DrawArea);
					break;
				default:
					break;
			}

			DrawArea.Redraw();
			// Restores the layer that was active before drawing, after the redraw.
			DrawArea.SetActiveLayer( preLayerName );
			DrawArea.EndXProp_MembKind();
		}
		#endregion

		#region Main Method
		
		private void GenSlabSectionDetail(VCadDrawTool DrawArea)
		{
			double sf = ParaManager.Instance.SlabListStyleInCad.SlabSectScale;
			string filePath = ParaManager.Instance.SlabListStyleInCad.SelectedSlabSectData.m_strFilePath;

			// Example: a drawing scale of 100 and a section scale of 2 give 1/100/2 = 0.005.
			double scaleFactor = 1 / myScale_Form / sf;
			// 파일검사
			if(!System.IO.File.Exists(filePath))
				return;

			string srcBlockName = DrawArea.GetBlockFromFile(filePath);
			vdBlock block = DrawArea.GetBlockByName(srcBlockName);
		
			MgrMediator.INSTANCE.Manager.SetStatusBarProgress(50);
			// Shifts the block contents by the negated bounding box offset and resets the origin,
			// so the insert point lands on the same corner of the detail.
			double[] deltaMove = DrawArea.GetObjectToPt(block.GetBoundingBox());
			DrawArea.MoveBlockEntity(block.Name, -deltaMove[0], -deltaMove[1]);
			block.origin = DrawArea.GetPtToObject(0.0, 0.0);
			MgrMediator.INSTANCE.Manager.SetStatusBarProgress(90);			
			DrawArea.InsertBlock(myX_Insert, myY_Insert, 0, srcBlockName, scaleFactor, scaleFactor, 0);
			MgrMediator.INSTANCE.Manager.SetStatusBarProgressComplete();
			MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();
		}

		/// <summary>
		/// 개구부 보강 철근 상세: the opening of the dialog (a B x B square or a D circle, turned by
		/// the rotation angle) centred on the insertion point, its diagonals when asked, and the
		/// bars round it on each side, 100 apart from 50 off the opening: longitudinal bars above
		/// and below and transverse bars left and right, running a development length (40 bar
		/// diameters) past the opening, and inclined bars across each corner, two development
		/// lengths long. Each group is labelled with its count a side and its bar size.
		/// </summary>
		private void GenSlabOpeningRebar(VCadDrawTool DrawArea)
		{
			SlabListStyleInCad style = ParaManager.Instance.SlabListStyleInCad;
			double half = style.OpeningSize / 2;
			double rad = style.OpeningRotAngle * System.Math.PI / 180;
			double cos = System.Math.Cos(rad), sin = System.Math.Sin(rad);
			// (a, b) along the opening's own sides, in mm from its centre, to the sheet.
			System.Func<double, double, double[]> at = (a, b) => new double[] {
				TransCoordX(TranslateSize(a * cos - b * sin)), TransCoordY(TranslateSize(a * sin + b * cos)) };
			System.Action<double, double, double, double> line = (a1, b1, a2, b2) =>
			{
				double[] p1 = at(a1, b1), p2 = at(a2, b2);
				DrawArea.DrawLine(p1[0], p1[1], p2[0], p2[1]);
			};

			if (style.OpeningIsCircle)
				DrawArea.DrawCircle(TransCoordX(0), TransCoordY(0), TranslateSize(half));
			else
			{
				line(-half, -half, half, -half); line(half, -half, half, half);
				line(half, half, -half, half); line(-half, half, -half, -half);
			}
			// The diagonals end on the outline: at the corners of the square, on the circle.
			double r = style.OpeningIsCircle ? half / System.Math.Sqrt(2) : half;
			if (style.OpeningDrawXLine)
			{
				line(-r, -r, r, r);
				line(-r, r, r, -r);
			}

			DBMS.AppDB.DataClass.Settings.TextStyle textStyle = ParaManager.Instance.TextStyle_Slab[22];
			DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, TranslateSize(textStyle.Height), textStyle.Underline, textStyle.Bold, textStyle.Italic);
			System.Action<string, int, double, double> label = (dia, num, a, b) =>
			{
				double[] p = at(a, b);
				DrawArea.DrawText(num + "-" + dia, p[0], p[1], textStyle.Name, style.OpeningRotAngle);
			};
			System.Func<string, double> develop = dia => 40 * ParaManager.Instance.Rebars[dia].Dia;

			double ld = develop(style.OpeningLongiBarDia);
			for (int i = 0; i < style.OpeningLongiBarNum; i++)
			{
				double b = half + 50 + 100 * i;
				line(-half - ld, b, half + ld, b);
				line(-half - ld, -b, half + ld, -b);
			}
			if (style.OpeningLongiBarNum > 0)
				label(style.OpeningLongiBarDia, style.OpeningLongiBarNum, half + ld, half + 50);

			ld = develop(style.OpeningTransBarDia);
			for (int i = 0; i < style.OpeningTransBarNum; i++)
			{
				double a = half + 50 + 100 * i;
				line(a, -half - ld, a, half + ld);
				line(-a, -half - ld, -a, half + ld);
			}
			if (style.OpeningTransBarNum > 0)
				label(style.OpeningTransBarDia, style.OpeningTransBarNum, half + 50, -half - ld);

			// Across each corner, square to its diagonal, from the corner of the outline outwards.
			ld = develop(style.OpeningInclineBarDia);
			double corner = style.OpeningIsCircle ? half : half * System.Math.Sqrt(2);
			for (int i = 0; i < style.OpeningInclineBarNum; i++)
			{
				double d = (corner + 50 + 100 * i) / System.Math.Sqrt(2), t = ld / System.Math.Sqrt(2);
				foreach (int sa in new[] { -1, 1 })
					foreach (int sb in new[] { -1, 1 })
						line(sa * d + sb * t, sb * d - sa * t, sa * d - sb * t, sb * d + sa * t);
			}
			if (style.OpeningInclineBarNum > 0)
			{
				double d = (corner + 50) / System.Math.Sqrt(2);
				label(style.OpeningInclineBarDia, style.OpeningInclineBarNum, d, d);
			}
		}

		private void DeleteModifyEntities(VCadDrawTool DrawArea)
		{
			if (ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode)
			{
				string groupName = ParaManager.Instance.SlabListStyleInCad.CurrentModifyName;
				DrawArea.RemoveFigure(groupName);
			}
		}

		private double TranslateSize(double size)
		{
			return size/myScale_Form;
		}
		private double TransCoordX(double xVal)
		{
			return xVal + myX_Insert;
		}
		private double TransCoordY(double yVal)
		{
			return yVal + myY_Insert;
		}

		#endregion
	}
}
