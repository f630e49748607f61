// Stands in for Telerik.Windows.Controls.RadWindow: a headered window control that raises PreviewClosed then Closed on Close().
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadWindow : HeaderedContentControl
    {
        public event EventHandler<WindowPreviewClosedEventArgs> PreviewClosed;

        public event EventHandler<WindowClosedEventArgs> Closed;

        public bool? DialogResult { get; set; }

        public bool IsOpen { get; private set; }

        public void Show()
        {
            this.IsOpen = true;
        }

        public void Close()
        {
            var previewArgs = new WindowPreviewClosedEventArgs { DialogResult = this.DialogResult };
            this.PreviewClosed?.Invoke(this, previewArgs);
            if (previewArgs.Cancel == true)
            {
                return;
            }

            this.IsOpen = false;
            this.Closed?.Invoke(this, new WindowClosedEventArgs { DialogResult = this.DialogResult });
        }
    }
}
