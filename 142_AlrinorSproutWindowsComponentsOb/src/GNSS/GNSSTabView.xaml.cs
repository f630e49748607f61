using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using System;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    /// <summary>
    /// Interaction logic for GNSSTabView.xaml
    /// </summary>
    public partial class GNSSTabView : UserControl
    {
        public GNSSTabView()
        {
            this.InitializeComponent();
            this.SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Keeps the active detail row height in step with the tab height; a sender or data context
        /// of any other type is ignored.
        /// </summary>
        private static void OnSizeChanged(object sender, EventArgs e)
        {
            if (sender is FrameworkElement fe) {
                // If an item is active in details control stack...
                if (fe.DataContext is Caliburn.Micro.Conductor<RootContainerViewModel>.Collection.OneActive conductor) {
                    if (conductor.ActiveItem?.CurrentItem is IContainsDetail ctd) {
                        // Get grid length settings in view settings and apply them to row height
                        var cache = ctd.ViewSettingsCache;
                        if (cache == null)
                            return;
                        // The first layout pass grows from zero height, so it is skipped and the
                        // stored row height is not pushed by the whole panel height.
                        if (((SizeChangedEventArgs)e).PreviousSize.Height.AlmostEqual(0))
                            return;
                        // Only the height delta is passed on, e.g. 600 to 650 passes 50 to the
                        // view settings cache.
                        ctd.RowHeight = new GridLength(cache.DetermineRowHeight(((SizeChangedEventArgs)e).NewSize.Height - ((SizeChangedEventArgs)e).PreviousSize.Height));
                    }
                }
            }
        }
    }
}
