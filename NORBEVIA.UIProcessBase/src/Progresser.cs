using System;
using System.Threading;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
	public class Progresser
	{
		#region Static Members
		private static ProgressBarEx _bar = null;
		private static Thread   _barThread = null;
		public Progresser()
		{
		}
		private static void RunProgress()
		{
			if(_bar == null)
				_bar = new ProgressBarEx();
			Application.Run(_bar);
		}
		public static void Progressing(int percent)
		{
			// The first call only starts the bar thread and does not step the bar.
			if(_barThread == null)
			{
				_barThread = new Thread(new ThreadStart(RunProgress));
				// Windows Forms needs an STA thread to show the bar.
				_barThread.ApartmentState = ApartmentState.STA;
				// Made here, not on the new thread, so a call that comes before the thread runs
				// steps the bar instead of finding it null; its window is still made by Run there.
				_bar = new ProgressBarEx();
				_barThread.Start();
			}
			else
				_bar.Step( percent );
		}
		
		/// <summary>
		/// thread 와 bar 를 지운다.
		/// 단 상위루틴에서 폼을 이용한 작업이 prograss bar의 효과로
		/// bar 와 상위폼에 작업을 할 수 없는 오류 발생
		/// (prograss bar 가 완료되었는데도 상위폼에서 별도로 작업이 필ㅇ할경우 )
		/// 
		/// 임시해결 1:상위 폼에서 에서 this.Activate() 로 폼 활성화
		/// </summary>
		public static void Close()
		{
			if(_barThread == null)
				return;
			if(_bar == null)
				return;
			try
			{

				// Close runs on the bar's own thread through Invoke.
				_bar.Invoke( new MethodInvoker(_bar.Close) );
			}
			catch(Exception)
			{
				
			}
			finally
			{
				// The thread is aborted even when closing the bar fails.
				_barThread.Abort();
			}
			_barThread		= null;
			_bar			= null;
			
		}
		#endregion	
	}
}
