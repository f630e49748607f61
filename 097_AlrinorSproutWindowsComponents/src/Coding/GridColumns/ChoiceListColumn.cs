using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Coding.Converter;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Components.Coding.Views;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
    /// <summary>
    /// Represents a code attribute column in grid control.
    /// </summary>
    public class ChoiceListColumn : GridViewBoundColumnBase
    {
        private bool hideEditButton;

        /// <summary>
        /// Specific flag for high density coding mode editing to hide the edit button.
        /// Default a button will be shown.
        /// </summary>
        public bool HideEditButton
        {
            get { return this.hideEditButton; }
            set { this.hideEditButton = value; }
        }

        /// <summary>
        /// When implemented in a derived class, it returns a <see cref="T:System.Windows.FrameworkElement"/>
        /// that is bound to a data item, and is used to edit the current cell.
        /// </summary>
        /// <param name="cell">The cell that will be bound to the created element.</param>
        /// <param name="dataItem">The data item that provides the value to display.</param>
        /// <returns>A <see cref="T:System.Windows.FrameworkElement"/> that is bound to a data item, and is used to edit the current cell.</returns>
        public override System.Windows.FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return base.CreateCellEditElement(cell, dataItem);
        }

        /// <summary>
        /// When implemented in a derived class, it returns a <see cref="T:System.Windows.FrameworkElement"/>
        /// that is bound to a data item, and is used when displaying the current cell in normal (non-edit) mode.
        /// </summary>
        /// <param name="cell">The cell that will be bound to the created element.</param>
        /// <param name="dataItem">The data item that provides the value to display.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.FrameworkElement"/> that is bound to a data item, and is used when displaying the current cell in normal (non-edit) mode.
        /// </returns>
        public override System.Windows.FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            CodeAttributeGridViewModel codeAttribute = dataItem as CodeAttributeGridViewModel;

            if (codeAttribute != null)
            {
                ChoiceListCellControl result;

                // Reuses the control already in the cell, so the binding and button state are
                // refreshed rather than rebuilt.
                if (cell.Content is ChoiceListCellControl)
                {
                    result = cell.Content as ChoiceListCellControl;
                }
                else
                {
                    result = new ChoiceListCellControl();
                }

                // The edit button shows only for a choice list that is not read-only, and
                // HideEditButton overrides this to always hide it.
                bool showEditButton = !codeAttribute.IsChoicelistReadOnly ? true : false;

                if (this.HideEditButton)
                    showEditButton = false;

                result.ShowEditButton = showEditButton;

                Binding bChoiceListString = new Binding("ChoiceListString");
                bChoiceListString.Mode = BindingMode.OneWay;
                bChoiceListString.Converter = new ChoiceListConverter();

                result.SetBinding(ChoiceListCellControl.TextProperty, bChoiceListString);

                // The click handler is attached only when a new control was created here; a
                // control reused from the cell already has one, so attaching again would open one
                // extra flyout per reuse.
                if (!(cell.Content is ChoiceListCellControl))
                {
                    result.EditButton.Click += (sender, e) => this.OpenFlyout(result, result.DataContext as CodeAttributeGridViewModel ?? codeAttribute);
                }

                return result;
            }

            // Rows that are not code attributes get an empty control, so the column shows nothing
            // for them.
            return new Control();
        }

        private void OpenFlyout(ChoiceListCellControl choiceListCellControl, CodeAttributeGridViewModel codeAttributeViewModel)
        {
            // Checked again at click time because the read-only state may have changed since the
            // button was shown.
            if (codeAttributeViewModel.IsChoicelistReadOnly)
                return;

            EditChoiceListViewModel vm = new EditChoiceListViewModel(codeAttributeViewModel);
            EditChoiceListView view = new EditChoiceListView();

            // Binds the view to the view model by convention before the flyout displays it.
            ViewModelBinder.Bind(vm, view, null);

            EnhancedFlyout flyout = new EnhancedFlyout
            {
                Title = Properties.Resources.ChoiceListColumn_OpenFlyout_Enter_Choice_List,
                ClosingBehavior = FlyoutClosingBehavior.Default,
                Placement = FlyoutPlacement.Right,
                PlacementTarget = choiceListCellControl.EditButton,
                Content = view
            };

            // The flyout stays open when ApplyChoiceList returns false, so the user can correct
            // the input; it is closed and detached only on success.
            flyout.AcceptCommand = new DelegateCommand(o =>
            {
                if (vm.ApplyChoiceList())
                {
                    flyout.IsOpen = false;
                    choiceListCellControl.RemoveFlyOut(flyout);
                }
            });

            // Cancel closes and detaches without applying, leaving the attribute unchanged.
            flyout.CancelCommand = new DelegateCommand(o =>
            {
                flyout.IsOpen = false;
                choiceListCellControl.RemoveFlyOut(flyout);
            });

            // The flyout is registered with the cell control before opening, and every closing
            // path removes it again.
            choiceListCellControl.AddFlyOut(flyout);

            flyout.IsOpen = true;
        }
    }
}
