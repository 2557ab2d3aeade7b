/*
 * Declares the MEventHandler delegate, which takes a sender and an MEventArgs.
 */
using MiviTro.Geometry;
using MiviTro.Render;

namespace NORBEVIA.UIProcess
{
	public delegate void MEventHandler(object sender, MEventArgs e);
}
