/*
 * On each resize, takes the Caliburn.Micro conductor in the DataContext, finds its active item's
 * current item, and, if that item implements IContainsDetail with a view settings cache, sets its
 * row height from the change in height.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    using System.Windows;
    using System.Windows.Controls;
    using Alrinor.Sprout.Math;

    public partial class ImagingTabView : UserControl
    {
        public ImagingTabView()
        {
            this.InitializeComponent();
            this.SizeChanged += OnSizeChanged;
        }

        private static void OnSizeChanged(object sender, object e)
        {
            if (sender is not FrameworkElement FrameworkElement)
            {
                return;
            }

            if (FrameworkElement.DataContext is not Caliburn.Micro.Conductor<Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels.RootContainerViewModel>.Collection.OneActive buts)
            {
                return;
            }

            // Either a null ActiveItem or a current item that does not implement IContainsDetail
            // gives null here.
            var item = buts.ActiveItem?.CurrentItem as IContainsDetail;

            if (item is null || item.ViewSettingsCache is null)
            {
                return;
            }

            SizeChangedEventArgs? sized = null;
            if (e is SizeChangedEventArgs sizeChanged)
            {
                sized = sizeChanged;
            }

            // Size is a struct, so this is null only when e was not SizeChangedEventArgs.
            if (sized?.PreviousSize is null)
            {
                return;
            }

            // Skips growth from zero height, such as the first layout.
            if (MathPrecision.AlmostZero(sized.PreviousSize.Height))
            {
                return;
            }

            // A resize from 300 to 350 passes 50 to DetermineRowHeight.
            item.RowHeight = new GridLength(item.ViewSettingsCache.DetermineRowHeight(sized.NewSize.Height - sized.PreviousSize.Height));
        }
    }
}
