namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Linq;
    using Caliburn.Micro;

    /// <summary>
    /// The members of the property grid view model that its other pieces call and that none of them holds.
    /// </summary>
    public abstract partial class PropertyGridViewModel
    {
        /// <summary>
        /// Gets whether the Apply button can run: a presenter is active and, for the current mode, can create,
        /// convert or apply, and no create operation is running.
        /// </summary>
        public bool IsApplyButtonEnabled
        {
            get
            {
                var presenter = this.ActivePresenter;
                if (presenter == null || this.IsCreating)
                {
                    return false;
                }

                if (this.IsCreateObjectMode)
                {
                    return presenter.CanCreate;
                }

                return this.IsConvertObjectMode ? presenter.CanConvert : presenter.CanApply;
            }
        }

        /// <summary>
        /// Gets whether the Cancel button can run: in create or convert mode, or when the presenter holds edits.
        /// </summary>
        public bool IsCancelButtonEnabled
        {
            get
            {
                return this.IsCreateObjectMode || this.IsConvertObjectMode || (this.ActivePresenter != null && this.ActivePresenter.IsModified());
            }
        }

        /// <summary>
        /// Guard of <see cref="Cancel"/>.
        /// </summary>
        public bool CanCancel
        {
            get { return this.IsCancelButtonEnabled; }
        }

        /// <summary>
        /// Gets whether a new object can be created now.
        /// </summary>
        public bool CanCreateObject
        {
            get { return !this.IsCreating && this.CanCreateObjects(); }
        }

        /// <summary>
        /// Rebuilds the grid for the selected item on the UI thread, then runs <paramref name="afterUpdate"/>.
        /// </summary>
        private void UpdatePropertyPanel(Action afterUpdate)
        {
            Execute.OnUIThread(() =>
            {
                this.UpdatePropertyGrid(this.selectedItem);
                afterUpdate();
            });
        }

        /// <summary>
        /// Shows the first listed item again: the grid is rebuilt when it is already the selected item.
        /// </summary>
        private void TrySelectFirstItem()
        {
            Execute.OnUIThread(() =>
            {
                var first = this.PropertyGridItems.FirstOrDefault();
                if (first == null)
                {
                    return;
                }

                if (first == this.selectedItem)
                {
                    this.OnPresenterRefresh();
                }
                else
                {
                    this.SelectedItem = first;
                }
            });
        }

        private void OnFlyoutClosed(PropertyGridFlyout flyout)
        {
            // A closed flyout may have changed the presented object, so the button states are read again.
            this.UpdateButtons();
        }

        private void CloseCommandExecuted()
        {
            this.OnCancelFlyout(this, null);
        }

        private void AcceptFlyout(object parameter)
        {
            this.OnAcceptFlyout(this, null);
        }

        private void CancelFlyout(object parameter)
        {
            this.OnCancelFlyout(this, null);
        }
    }
}
