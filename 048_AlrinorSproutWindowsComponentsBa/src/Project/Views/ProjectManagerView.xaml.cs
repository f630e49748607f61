/*
 * Loads the project manager markup and takes over mouse-wheel scrolling for the ScrollViewer that
 * raises the handler.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.Views
{
    public partial class ProjectManagerView
    {
        public ProjectManagerView()
        {
            InitializeComponent();
        }

        private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;
            // Wheel-up gives a positive Delta, so an offset of 300 with a Delta of 120 becomes
            // 180; setting Handled stops the default wheel scrolling.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
