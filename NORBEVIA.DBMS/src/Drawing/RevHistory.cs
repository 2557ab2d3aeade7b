/*
 * Stores one drawing revision entry as five strings: design, drawn, check, comment and date. The
 * default constructor sets every field to an empty string. The other constructor stores the five
 * values exactly as passed. Clone returns a copy that can be changed on its own.
 */
using System.Drawing.Printing;

namespace DBMS.AppDB.DataClass.Drawing
{
	public class RevHistory
	{
		private string _design;
		private string _drawn;
		private string _check;
		private string _comment;
		private string _date;

		public RevHistory()
		{
			_design = string.Empty;
			_drawn = string.Empty;
			_check = string.Empty;
			_comment = string.Empty;
			_date = string.Empty;
		}

		public RevHistory( string design, string drawn, string check, string comment, string date )
		{
			_design	= design;
			_drawn	= drawn;
			_check	= check;
			_comment= comment;
			_date	= date;
		}

		#region Property
		
		public string Design
		{
			get{ return _design;}
			set
			{
				_design = value;
			}
		}

		public string Check
		{
			get{ return _check;}
			set
			{
				_check = value;
			}
		}

		public string Drawn
		{
			get{ return _drawn;}
			set
			{
				_drawn = value;
			}
		}

		public string Comment
		{
			get{ return _comment;}
			set
			{
				_comment = value;
			}
		}

		public string Date
		{
			get{ return _date;}
			set
			{
				_date = value;
			}
		}
		#endregion

		/// <summary>
		/// Shallow copy. Every field is an immutable string, so setting a property on the clone
		/// leaves the original unchanged.
		/// </summary>
		public RevHistory Clone()
		{
			return (RevHistory)MemberwiseClone();
		}
	}
}
