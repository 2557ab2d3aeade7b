using System;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// A CAD command for a drawing view. Category picks the variant of a command that has
	/// several (0, 1, 2: e.g. the drawing kind of SLAB or STAIR); without one it is -1, which
	/// lets the command ask the user.
	/// </summary>
	public class CadCmdEventArgs : EventArgs
	{
		private readonly string _command;
		private readonly int _category;

		public CadCmdEventArgs(string command) : this(command, -1)
		{
		}

		public CadCmdEventArgs(string command, int category)
		{
			_command = command;
			_category = category;
		}

		public string Command
		{
			get { return _command; }
		}

		public int Category
		{
			get { return _category; }
		}
	}
}
