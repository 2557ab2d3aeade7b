/*
 * Builds a new view for a display type, writing a start and an end log line around the choice;
 * viewName appears only in those log messages.
 */
using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UIProcess
{
	public sealed class ViewFactory
	{
		/// <summary>
		/// The private constructor means the class is never instantiated, so callers use the static
		/// Create.
		/// </summary>
		private ViewFactory()
		{
		}

		public static IView Create( string viewName, DISPLAYTYPE dispType )
		{
			string logMsg = string.Format( "Start ViewFactory Create( {0}, DISPLAYTYPE.{1} )", viewName, dispType );
			LogManager.Instance.LogFile.WriteLine( logMsg );

			IView	iview = null;

			// _PRETABLE, _CADTABLE and PRINTPREV views come from GenericFactory.Create given the
			// view type; the other cases construct their view directly.
			switch( dispType )
			{
			case DISPLAYTYPE._PREMODEL:
				iview = new PreModelViewEx();
				break;
			case DISPLAYTYPE._PREFLOOR:
				iview = new PreFloorView();
				break;
			case DISPLAYTYPE._PREAXIS_:
				iview = new PreAxisView();
				break;
			case DISPLAYTYPE._PRETABLE:
				iview = (IView)GenericFactory.Create(typeof(PreTableView));
				break;
			case DISPLAYTYPE._CADDRAW_:
				iview = new CadDrawingView();
				break;
			case DISPLAYTYPE._CADTABLE:
				iview = (IView)GenericFactory.Create(typeof(CadTableView) );
				break;
			case DISPLAYTYPE.PRINTPREV:
				iview = (IView)GenericFactory.Create(typeof(PrintPreView));
				break;
			case DISPLAYTYPE._PREAXISS:
				iview = new PreAxisSectionView();
				break;
			case DISPLAYTYPE._PREBOM__:
				iview = new PreExcelView();
				break;
			}

			logMsg = string.Format( "End ViewFactory Create( {0}, DISPLAYTYPE.{1} )", viewName, dispType );
			LogManager.Instance.LogFile.WriteLine( logMsg );
			
			// A display type with no case returns null, and the end log line is still written.
			return iview;
		}

	}
}
