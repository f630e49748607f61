/*
 * Makes a right-click on an unselected grid row select only that row before the grid's
 * RadContextMenu opens. The menu's commands then act on the clicked row.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Windows;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.Controls.GridView;

    public class SelectByMouseRightButtonDownBehavior : Behavior<GridViewDataControl>
    {
        #region Fields

        /// <summary>
        /// Kept so that OnDetaching unhooks the same menu instance.
        /// </summary>
        private RadContextMenu contextMenu;

        #endregion

        #region Methods

        protected override void OnAttached()
        {
            base.OnAttached();

            // The menu is read once; a menu assigned after attaching is not hooked.
            this.contextMenu = RadContextMenu.GetContextMenu(this.AssociatedObject);

            if (this.contextMenu != null)
            {
                this.contextMenu.Opening += this.OnContextMenuOpening;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (this.contextMenu != null)
            {
                this.contextMenu.Opening -= this.OnContextMenuOpening;
            }
        }

        #endregion

        #region Private Methods

        private void OnContextMenuOpening(object sender, RoutedEventArgs e)
        {
            var clickedElement = (sender as RadContextMenu)?.GetClickedElement<GridViewRow>();

            // A row that is already selected keeps any existing multi-selection, so the menu acts
            // on all the selected rows.
            if (clickedElement is not null && !clickedElement.IsSelected)
            {
                // Clearing first leaves the clicked row as the only selected one.
                this.AssociatedObject.SelectedItems.Clear();
                clickedElement.IsSelected = true;
            }
        }

        #endregion
    }
}
