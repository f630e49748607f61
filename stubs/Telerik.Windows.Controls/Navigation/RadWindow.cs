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

        public ContentControl Owner { get; set; }

        public WindowStartupLocation WindowStartupLocation { get; set; }

        public ResizeMode ResizeMode { get; set; } = ResizeMode.CanResize;

        public bool HideMaximizeButton { get; set; }

        /// <summary>
        /// Gets or sets whether the window's close button may close it.
        /// </summary>
        public bool CanClose { get; set; } = true;

        public double Top { get; set; }

        public double Left { get; set; }

        public WindowState WindowState { get; set; }

        /// <summary>
        /// Raised when the WPF window that hosts this window is created; the stand-in creates none.
        /// </summary>
        public event EventHandler<HostWindowCreatedEventArgs> HostCreated;

        /// <summary>
        /// Opens the window modally; the stand-in shows no window, so it returns at once with the dialog result.
        /// </summary>
        public void ShowDialog()
        {
            this.Show();
        }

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
