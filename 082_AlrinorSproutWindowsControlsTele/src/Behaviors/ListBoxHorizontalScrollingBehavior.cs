/*
 * Makes the mouse wheel scroll a ListBox sideways. It finds the first ScrollViewer in the list's
 * visual tree and moves it one line per wheel event.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls;

    public sealed class ListBoxHorizontalScrollingBehavior : Behavior<ListBox>
    {
        #region Methods

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PreviewMouseWheel += this.OnPreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.PreviewMouseWheel -= this.OnPreviewMouseWheel;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Based on a Telerik solution from the forum:
        /// https://www.telerik.com/forums/horizontal-scroll-with-mouse
        /// </summary>
        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var listBox = sender as ListBox;
            // The first ScrollViewer found below the ListBox is taken to be its own scrolling
            // host.
            var innerScrollViewer = listBox?.ChildrenOfType<ScrollViewer>().FirstOrDefault();

            if (innerScrollViewer == null)
            {
                return;
            }

            // Only the sign matters: a Delta of 120 scrolls one line left, -120 one line right,
            // and 0 also goes right.
            if (e.Delta > 0)
            {
                innerScrollViewer.LineLeft();
            }
            else
            {
                innerScrollViewer.LineRight();
            }

            // Handling the tunneling preview event keeps the inner ScrollViewer from also
            // scrolling vertically.
            e.Handled = true;
        }

        #endregion
    }
}
