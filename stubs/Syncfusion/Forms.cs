// Stands in for the Syncfusion grid and tools: Syncfusion.Windows.Forms, the event raised when a grid cell's
// drop-down list closes.
using System;

namespace Syncfusion.Windows.Forms
{
    public class PopupClosedEventArgs : EventArgs { }

    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);
}
