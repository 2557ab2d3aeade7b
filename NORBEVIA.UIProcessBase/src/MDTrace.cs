using System;
using System.Diagnostics;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Trace ‚Ì‚Ü‚Æ‚ß‚Ä‘‚«ž‚Ý‚·‚é
	/// Listener ‚Å’v–½“I‚ȃoƒO‚ð•·‚¢‚½‚Æ‚«‚É
	/// ‚±‚±‚ðƒwƒbƒ_‚Æ‚µ‚Ä‚Â‚¯‚Ä‚¨‚­‚ƃfƒoƒbƒOŒš—Þ‚³‚Þ
	/// wirte ‚ðŽg‚¤‚Æ‚«‚Æ‚Í‚ ‚სߒ·%% ‚ÌŽÀŒ»‚–“¿
	/// </summary>
	/// 

	public class MDTrace
	{
		/// <summary>MDTrace.Write("CATCH_COMCONST_UPDATE else");</summary>
		/// Õß²ÏÄ“o˜^
		public static void Write(string str)
		{
			// Trace.Listeners normally holds the default listener, so the console listener is
			// added only when every listener has been removed.
			if(Trace.Listeners.Count <= 0)
			{
				/// WrtierWriteLine `R[
				/// TextWriter Ý’è
				Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(Console.Out));
			}
			/// ‰¼Ý’è •M‹îƒfƒoƒbƒOŽž‚Ü‚½Šñ‚¸Setting‚·‚é‚Ì‚©
			/// Fix()‚µ‚È‚¢‚ÆƒfƒoƒbƒO‰æ–Ê‚ÅˆêŠ‡ŒÊ•\Ž¦‚³‚ê‚é
			Trace.AutoFlush = true;

			/// Ž©“®ŠÔˆø‚«@‚P—ñ‚¸‚ç‚·
			Trace.Indent();
			/// str : write•\“¯—l
			/// TextWriterTraceListener@‘ÎŽóƒŠƒ‚[ƒg
			DateTime date = DateTime.Now;
			// Minute, second and millisecond, unpadded: 14:05:07.009 prints " : 5-7-9".
			string strDate = string.Format(" : {0}-{1}-{2}", date.Minute, date.Second, date.Millisecond);
			Trace.WriteLine(str + strDate);
			/// ŠÔˆø‚«‰ðœ
			Trace.Unindent();
		}
	}
}
