using NORBEVIA.DBMS;
using MiviTro.Geometry;
using MiviTro.Render;
using NORBEVIA.CAD.Base;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// Delegate for events that pass an MEventArgs.
	/// </summary>
	public delegate void MEventHandler(object sender, MEventArgs e);
}
