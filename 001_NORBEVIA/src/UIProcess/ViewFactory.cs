using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UIProcess
{
	public sealed class ViewFactory
	{
		/// <summary>
		/// Private constructor: the class is used only through the static Create.
		/// </summary>
		private ViewFactory()
		{
		}

		/// <summary>
		/// viewName appears only in the log messages; dispType alone picks the view class.
		/// </summary>
		public static IView Create( string viewName, DISPLAYTYPE dispType )
		{
			string logMsg = string.Format( "Start ViewFactory Create( {0}, DISPLAYTYPE.{1} )", viewName, dispType );
			LogManager.Instance.LogFile.WriteLine( logMsg );

			IView	iview = null;

			// No default case, so an unlisted display type leaves iview null, and that null is
			// returned after the end log line.
			switch( dispType )
			{
			case DISPLAYTYPE.MODEL:
				iview = new PreModelViewEx();
				break;
			case DISPLAYTYPE.FLOOR:
				iview = new PreFloorView();
				break;
			case DISPLAYTYPE.AXIS:
				iview = new PreAxisView();
				break;
			case DISPLAYTYPE.TABLE:
				iview = (IView)GenericFactory.Create(typeof(PreTableView));
				break;
			case DISPLAYTYPE.C_DRAWING:
				iview = new CadDrawingView();
				break;
			case DISPLAYTYPE.C_TABLE:
				iview = (IView)GenericFactory.Create(typeof(CadTableView) );
				break;
			case DISPLAYTYPE.PREPRINT:
				iview = (IView)GenericFactory.Create(typeof(PrintPreView));
				break;
			case DISPLAYTYPE.AXIS_SECTION:
				iview = new PreAxisSectionView();
				break;
			case DISPLAYTYPE.PRE_EXCEL:
				iview = new PreExcelView();
				break;
			}

			logMsg = string.Format( "End ViewFactory Create( {0}, DISPLAYTYPE.{1} )", viewName, dispType );
			LogManager.Instance.LogFile.WriteLine( logMsg );
			
			return iview;
		}

	}
}
