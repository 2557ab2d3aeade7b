using System;
using System.IO;
using System.Collections.Specialized;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// 스트링 콜렉션에 로그를 추가하는 클래스
	/// </summary>
	public class LogBuilder
	{
		/// <summary>
		/// 스트링 콜렉션 함수
		/// </summary>
		private StringCollection _sc;

		/// <summary>
		/// 생성자
		/// </summary>
		public LogBuilder()
		{
			_sc = new StringCollection();
		}

		/// <summary>
		/// 로그를 스트링 콜렉션의 String변수에 추가
		/// </summary>
		/// <param name="s">추가할 이력 스트링</param>
		public void AddLog(string s)
		{
			// Every added line marks an event, including one that only replaces the previous line.
			InputLogManager.INSTANCE.IsOccuredEvent = true;

			// IndexOf > 0 means the text occurs after the first character, which is always the
			// case for text after the timestamp.
			if (_sc.Count > 0 && _sc[_sc.Count - 1].IndexOf("Form") > 0)
			{
				// Runs of size or location changes collapse to the last one, so dragging a window
				// keeps only its final position. The list view is trimmed too so it stays in step
				// with the collection.
				if ((_sc[_sc.Count - 1].IndexOf("SizeChanged") > 0 && s.IndexOf("SizeChanged") > 0)
				    || (_sc[_sc.Count - 1].IndexOf("LocationChanged") > 0 && s.IndexOf("LocationChanged") > 0))
				{
					_sc.RemoveAt(_sc.Count - 1);
					InputLogDlg.INSTANCE.RemoveEnd();
				}
				_sc.Add(s);
				InputLogDlg.INSTANCE.DisplayListView(s);
			}
			else
			{
				_sc.Add(s);
				InputLogDlg.INSTANCE.DisplayListView(s);
			}
		}

		/// <summary>
		/// 스트링 콜렉션 초기화
		/// </summary>
		public void Clear()
		{
			_sc.Clear();
		}

		/// <summary>
		/// 스트링 콜렉션에서 파일로 로그를 전송
		/// </summary>
		/// <param name="sw">StreamWriter 변수</param>
		public void CopyThisToFile(StreamWriter sw)
		{
			// Lines are written in the order recorded; the collection is kept afterwards.
			foreach (string s in _sc)
			{
				sw.WriteLine(s);
			}
		}
	}
}
