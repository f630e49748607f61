// Stands in for Telerik.Windows.Controls.WindowPreviewClosedEventArgs: lets a PreviewClosed handler cancel the close.
using System;

namespace Telerik.Windows.Controls
{
    public class WindowPreviewClosedEventArgs : EventArgs
    {
        public bool? Cancel { get; set; }

        public bool? DialogResult { get; set; }
    }
}
