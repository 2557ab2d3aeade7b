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

			// Type 0 inserts the section detail, type 2 does nothing, and any other value draws
			// nothing but still closes the group.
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

		private void GenSlabOpeningRebar(VCadDrawTool DrawArea)
		{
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
