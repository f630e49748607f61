/*
 * When the view finishes initializing, it hands its ImageViewerDocking control to the shared dock
 * pane manager singleton under the name "ImageViewerDocking".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Views
{
    /// <summary>
    ///     Interaction logic for ImageViewerDockingView.xaml
    /// </summary>
    public partial class ImageViewerDockingView
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object",
            Justification = "This came from the XAML, and it is what it is")]
        protected override void OnInitialized(EventArgs e)
        {
            // Calling the base first raises the standard Initialized event before the registration
            // runs.
            base.OnInitialized(e);
            // Registering here, after initialization, means the control declared in XAML is passed
            // to the manager.
            Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.RegisterDocking(ImageViewerDocking, "ImageViewerDocking");
        }
    }
}
