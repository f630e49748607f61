using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Represents a preview of the selected file.
    /// </summary>
    internal class FilePreviewControl : ContentControl
    {
        private readonly RadBusyIndicator creatingControl;
        private readonly TextBlock noPreviewLabel;
        private DirectoryController controller;
        private FileSystemItem currentCreatingFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilePreviewControl"/> class.
        /// </summary>
        public FilePreviewControl()
        {
            this.noPreviewLabel = new TextBlock()
            {
                Text = Properties.Resources.FilePreviewControl_NoPreviewAvailable,
                TextWrapping = TextWrapping.Wrap,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            this.creatingControl = new RadBusyIndicator()
            {
                IsBusy = true,
                HorizontalAlignment = HorizontalAlignment.Center,
                BusyContent = Properties.Resources.FilePreviewControl_CreatingPreview,
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent
            };
        }

        /// <summary>
        /// Get or set the directory controller.
        /// </summary>
        public DirectoryController Controller
        {
            get => this.controller;

            set
            {
                if (this.controller != null)
                {
                    this.controller.SelectedFileChanged -= ControllerSelectedFileChanged;
                }

                this.controller = value;

                if (this.controller != null)
                {
                    this.controller.SelectedFileChanged += ControllerSelectedFileChanged;
                }

                UpdateImage();
            }
        }

        private void ControllerSelectedFileChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void CreatePreview(string fileName, Size preferredSize)
        {
            if (FilePreviewManager.Instance.TryCreatePreview(fileName, preferredSize, out DependencyObject view, out object viewModel))
            {
                // If the control is asked to display the same file when it was finished
                                Execute.OnUIThread(() =>
                {
                    // The preview is built on a worker thread. It is shown only if the file is
                    // still the current one when the preview finishes, so a slow preview cannot
                    // overwrite a newer selection.
                    if (fileName.Equals(this.currentCreatingFile?.FileSystemInfo.FullName))
                    {
                        this.Content = view;
                    }
                });
            }
            else
            {
                // Unlike the success path, this runs without checking currentCreatingFile, so a
                // late failure can replace a newer file's busy indicator or preview.
                Execute.OnUIThread(() => { this.Content = this.noPreviewLabel; });
            }
        }

        private void UpdateImage()
        {
            if (this.controller == null || this.controller.SelectedFile == null)
            {
                this.Content = null;
                this.currentCreatingFile = null;
                return;
            }

            // Reselecting the file that is already being previewed does not start a second build.
            if (this.currentCreatingFile == this.controller.SelectedFile)
            {
                return;
            }

            this.currentCreatingFile = this.controller.SelectedFile;
            this.Content = this.creatingControl;

            // ActualWidth and ActualHeight are read here, on the UI thread, before the task starts. The
            // selected file is read again when the task runs, so it may be newer than
            // currentCreatingFile; the equality check in CreatePreview then drops that result.
            Size preferredSize = new Size(ActualWidth, ActualHeight);
            Task.Factory.StartNew(
                    () => CreatePreview(this.controller.SelectedFile.FileSystemInfo.FullName, preferredSize))
                .ContinueWithErrorLogging();
        }
    }
}
