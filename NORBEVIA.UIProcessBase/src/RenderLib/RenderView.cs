namespace NORBEVIA.UIProcess.Base.RenderLib
{
	/// <summary>
	/// The renderer of the 3D model view, one for the application.
	/// </summary>
	public class RenderView : Render
	{
		private static RenderView _instance;

		public static RenderView Instance
		{
			get
			{
				if (_instance == null)
					_instance = new RenderView();
				return _instance;
			}
		}
	}

	/// <summary>
	/// The renderer of the 3D preview, one for the application.
	/// </summary>
	public class RenderPreview : Render
	{
		private static RenderPreview _instance;

		public static RenderPreview Instance
		{
			get
			{
				if (_instance == null)
					_instance = new RenderPreview();
				return _instance;
			}
		}
	}
}
