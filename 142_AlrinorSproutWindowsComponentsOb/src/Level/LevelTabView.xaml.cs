/*
 * Resizes the level detail row when the tab view changes height. It passes the view's height
 * change to the active node's view settings cache and writes the result back through that node's
 * RowHeight setter, which stores it in the cache.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    /// <summary>
    /// Interaction logic for LevelTabView.xaml
    /// </summary>
    public partial class LevelTabView : UserControl
    {
        public LevelTabView()
        {
            InitializeComponent();
            this.SizeChanged += OnSizeChanged;
        }

        private static void OnSizeChanged(object sender, object e)
        {
            Conductor<RootContainerViewModel>.Collection.OneActive oneActive;
            IContainsDetail containsDetail;

            oneActive = sender is FrameworkElement element 
                            ? element.DataContext as Conductor<RootContainerViewModel>.Collection.OneActive 
                            : null;

            containsDetail = oneActive?.ActiveItem?.CurrentItem as IContainsDetail;
            if (containsDetail == null)
            {
                return;
            }

            if (containsDetail.ViewSettingsCache is null)
            {
                return;
            }

            SizeChangedEventArgs args = e as SizeChangedEventArgs;
            // A previous height of zero usually means the first layout pass rather than a resize,
            // and it would produce a change equal to the whole height.
            if(MathPrecision.AlmostEqual(args.PreviousSize.Height, 0.0))
            {
                return;
            }

            IContainsDetail viewSettings = containsDetail;
            object settings = containsDetail.ViewSettingsCache;
            var newHeight = args.NewSize.Height;
            // When the view grows from 400 to 450, heightChange is 50, and DetermineRowHeight
            // turns that into the new row height.
            var heightChange = newHeight - args.PreviousSize.Height;
            viewSettings.RowHeight = new GridLength(((ViewSettingsCache)settings).DetermineRowHeight(heightChange));

        }
    }
}
