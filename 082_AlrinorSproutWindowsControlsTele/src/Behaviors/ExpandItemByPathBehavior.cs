/*
 * Expands a RadTreeView item, chosen by a string path, through the tree's ExpandItemByPath. The
 * path is applied when the behavior attaches and again on each later change through the property
 * callback.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Windows;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls;

    public class ExpandItemByPathBehavior : Behavior<RadTreeView>
    {
        #region Static Fields

        public static readonly DependencyProperty ExpandedItemPathProperty =
            DependencyProperty.Register(
                "ExpandedItemPath",
                typeof(string),
                typeof(ExpandItemByPathBehavior),
                new PropertyMetadata(OnPathToExpandChanged));

        #endregion

        #region Public Properties

        public string ExpandedItemPath
        {
            get => (string)this.GetValue(ExpandedItemPathProperty);

            set => this.SetValue(ExpandedItemPathProperty, value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// AssociatedObject is null before attach, so a path set before attaching is applied in OnAttached.
        /// </summary>
        private static void OnPathToExpandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ExpandItemByPathBehavior)d).AssociatedObject?.ExpandItemByPath((string)e.NewValue);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // A null path means nothing was set yet, so the tree is left as it is.
            if (this.ExpandedItemPath != null)
            {
                this.AssociatedObject.ExpandItemByPath(this.ExpandedItemPath);
            }
        }

        #endregion
    }
}
