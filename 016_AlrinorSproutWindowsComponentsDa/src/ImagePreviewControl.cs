/*
 * Shows a preview of the file bound to File, building it off the UI thread. A change of File runs
 * UpdateImage at once if the control is loaded, otherwise on its first Loaded event. UpdateImage
 * records the file's full path in currentCreatingFile, shows a busy indicator and starts a task
 * that asks FilePreviewManager for a preview. The result is posted back to the UI thread and
 * applied only while that path is still current, so a slower earlier preview never replaces a
 * newer one.
 */
namespace Alrinor.Sprout.Windows.Components.Data
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Caliburn.Micro;

    // using Alrinor.Common.PropertyDump;
    using Alrinor.Sprout.Windows.Components.Data.ViewModels;
    using Alrinor.Sprout.Windows.Controls.Telerik;

    using Telerik.Windows.Controls;

    internal class ImagePreviewControl : ContentControl
    {
        public static readonly DependencyProperty FileProperty = DependencyProperty.Register(
            "File", typeof(FileSystemItemViewModel), typeof(ImagePreviewControl), new PropertyMetadata(null, OnFileChanged));

        /// <summary>
        /// Shown while a preview is being built; one instance is reused for every file.
        /// </summary>
        private readonly RadBusyIndicator creatingControl =
            new RadBusyIndicator { IsBusy = true, HorizontalAlignment = HorizontalAlignment.Center, BusyContent = Alrinor.Sprout.Windows.Controls.Telerik.Properties.Resources.FilePreviewControl_CreatingPreview, BorderThickness = new Thickness(0), Background = Brushes.Transparent };

        private readonly TextBlock noPreviewLabel = new TextBlock
        {
            Text = Alrinor.Sprout.Windows.Controls.Telerik.Properties.Resources.FilePreviewControl_NoPreviewAvailable,
            TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };

        /// <summary>
        /// Full path of the file whose preview is expected; empty after a non-file selection.
        /// </summary>
        private string currentCreatingFile;

        public FileSystemItemViewModel File { get => (FileSystemItemViewModel)GetValue(FileProperty); set => this.SetValue(FileProperty, value); }

        private static void OnFileChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ImagePreviewControl)d).OnFileChanged(e);
        }

        private void CreatePreview(string fileName, Size preferredSize)
        {
            do
            {
                DependencyObject element0;
                object element1;
                if (FilePreviewManager.Instance.TryCreatePreview(fileName, preferredSize, out element0, out element1))
                {
                    Execute.OnUIThread(() =>
                        {
                            // Example: selecting a.png then b.png before a.png finishes sets this
                            // field to b.png's path, so a.png's result is dropped.
                            if (!fileName.Equals(this.currentCreatingFile))
                            {
                                return;
                            }

                            this.Content = element0;
                        });
                    return;
                }

                Execute.OnUIThread(() =>
                    {
                        if (!fileName.Equals(this.currentCreatingFile))
                        {
                            return;
                        }

                        // Reached only when TryCreatePreview fails, since a success returns above.
                        this.Content = this.noPreviewLabel;
                    });
            } while (false);
        }

        private void ImagePreviewControlLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing keeps a later Loaded event, such as after the control is reattached,
            // from building the preview again.
            this.Loaded -= this.ImagePreviewControlLoaded;
            this.UpdateImage();
        }

        private void OnFileChanged(DependencyPropertyChangedEventArgs e)
        {
            if (this.IsLoaded)
            {
                this.UpdateImage();
            }
            else
            {
                this.Loaded += this.ImagePreviewControlLoaded;
            }
        }

        private void UpdateImage()
        {
            FileViewModel fileVm = this.File as FileViewModel;
            if (fileVm == null)
            {
                this.Content = null;
                // Clearing the path means reselecting the same file later is not mistaken for the
                // preview already in progress.
                this.currentCreatingFile = string.Empty;
                return;
            }

            // Setting the same path again starts no second task.
            if (this.currentCreatingFile == fileVm.FileInfo.FullName)
            {
                return;
            }

            this.currentCreatingFile = fileVm.FileInfo.FullName;
            this.Content = this.creatingControl;
            // The control's current width is the preferred width, with height passed as NaN.
            Task.Factory.StartNew(() => this.CreatePreview(fileVm.FileInfo.FullName, new Size(this.ActualWidth, double.NaN)));
        }
    }
}
