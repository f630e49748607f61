namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Caliburn.Micro;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Controls.Converters;
    using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Alrinor.Sprout.Windows.Controls;
    using Button = Alrinor.Sprout.Windows.Controls.Primitives.Button;
    using ButtonSize = Alrinor.Sprout.Windows.Controls.Primitives.ButtonSize;
    using EnhancedFlyout = Alrinor.Sprout.Windows.Controls.EnhancedFlyout;
    using FlyoutClosingBehavior = Alrinor.Sprout.Windows.Controls.FlyoutClosingBehavior;
    using FlyoutPlacement = Alrinor.Sprout.Windows.Controls.FlyoutPlacement;

    /// <summary>
    /// Grid column to display a block of codes referenced in a grid row item.
    /// </summary>
    public sealed class BlockColumn : GridViewBoundColumnBase
    {
        /// <summary>Block edit item template dependency property.</summary>
        public static readonly DependencyProperty EditItemTemplateProperty = DependencyProperty.Register("EditItemTemplate", typeof(DataTemplate), typeof(BlockColumn), new PropertyMetadata(null));

        /// <summary>Dynamic resource provider.</summary>
        private static readonly DynamicResourceProvider DynamicResourceProvider = new DynamicResourceProvider();

        /// <summary>Factory method to create object to display in flyout.</summary>
        private static readonly Func<object> ViewFactory = DelegateFactory.CreateConstructor(ViewLocator.LocateTypeForModelType(typeof(EditBlockScalingViewModel), null, null));

        /// <summary>Binding path for block name in domain item.</summary>
        private string bindingPath;

        /// <summary>Binding path for selected block name in domain item.</summary>
        private string selBindingPath;

        /// <summary>Binding path for style source (units) in domain item.</summary>
        private string styleBindingPath;

        /// <summary>Initializes a new instance of the <see cref="BlockColumn"/> class.</summary>
        public BlockColumn()
            : base()
        {
            // we need filters turned off initially because otherwise we get errors when the grid view is filtered for some of the view model grids
            // don't like showing block filters anyway
            this.ShowFieldFilters = false;
            this.ShowDistinctFilters = false;
            this.ShowFilterButton = false;
            this.IsFilterable = false;
        }

        /// <summary>Gets or sets block binding path.</summary>
        public string BlockBindingPath
        {
            get
            {
                return this.bindingPath;
            }

            set
            {
                this.bindingPath = value;
            }
        }

        /// <summary>Gets or sets block edit item template.</summary>
        /// <remarks>This is from within actual block edit mode.</remarks>
        public DataTemplate EditItemTemplate
        {
            get
            {
                return (DataTemplate)this.GetValue(EditItemTemplateProperty);
            }

            set
            {
                this.SetValue(EditItemTemplateProperty, value);
            }
        }

        /// <summary>Gets or sets selected block binding path.</summary>
        public string SelectedBlockBindingPath
        {
            get
            {
                return this.selBindingPath;
            }

            set
            {
                this.selBindingPath = value;
            }
        }

        /// <summary>Gets or sets style source binging path.</summary>
        /// <remarks>Style source determines units displayed.</remarks>
        public string StyleSourceBindingPath
        {
            get
            {
                return this.styleBindingPath;
            }

            set
            {
                this.styleBindingPath = value;
            }
        }

        /// <summary>Create the cell element to be used when the cell is in edit mode.</summary>
        /// <param name="cell">The cell for which the element is created.</param>
        /// <param name="dataItem">Data item associated with the cell.</param>
        /// <returns>Cell element used in edit mode.</returns>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var grid = new Grid();
            var c0 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            var c1 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) };
            grid.ColumnDefinitions.Add(c0);
            grid.ColumnDefinitions.Add(c1);

            var ctx = (dataItem as DomainItemViewModel)?.Context as CodeManagerContext;

            if (ctx == null)
            {
                // Without a code manager context there is no code table to list, so the read-only
                // element is shown instead of an editor.
                return base.CreateCellElement(cell, dataItem);
            }

            var codeTable = (CodeTableViewModel)ctx.CurrentCodeTable;

            // The "none" entry always comes first, ahead of the code table's blocks, so a row can
            // be cleared of its block.
            var items = new List<object> { BlockGridViewModel.None };
            items.AddRange(codeTable.Blocks);

            var combo = new RadComboBox()
            {
                ItemsSource = items
            };

            if (this.EditItemTemplate != null)
            {
                combo.ItemTemplate = this.EditItemTemplate;
            }
            else
            {
                // Without a template, each block and the "none" entry must expose a Display
                // property for the list to show text.
                combo.DisplayMemberPath = "Display";
            }

            combo.SetBinding(
                Selector.SelectedItemProperty,
                new Binding(this.SelectedBlockBindingPath)
                {
                    Mode = BindingMode.TwoWay
                });

            Grid.SetColumn(combo, 0);
            grid.Children.Add(combo);
            // Opening the drop-down at once saves a second click after the cell enters edit mode.
            combo.IsDropDownOpen = true;

            // Only code rows get the scaling button; other rows get just the combo box.
            if (!(dataItem is CodeGridViewModel))
            {
                return grid;
            }

            var el1 = GetEditButton(cell, ctx);
            Grid.SetColumn(el1, 1);
            grid.Children.Add(el1);
            return grid;
        }

        /// <summary>Creates the cell element used when the cell is not in edit mode.</summary>
        /// <param name="cell">The cell for which the element is created.</param>
        /// <param name="dataItem">Data item associated with the cell.</param>
        /// <returns>Cell element used when not in edit mode.</returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // reuse the grid created earlier for this cell and refresh its edit button command
            var existing = cell.Content as Grid;
            // A grid named "RestoreColumnWidth" was built by this method for a code row and
            // already holds an edit button, so it is reused instead of rebuilt. Grids for other
            // rows get an empty name and are never reused.
            if (existing != null && existing.Name == "RestoreColumnWidth")
            {
                var button = existing.Children.OfType<Button>().FirstOrDefault();
                if (button != null)
                {
                    // The cell instance can change when rows are recycled, so the parameter is
                    // pointed at the current cell before the command is touched.
                    button.CommandParameter = cell;
                    ICommand command = button.Command;
                    // Clearing and reassigning the same command makes the button re-query
                    // CanExecute against the new parameter; assigning the same instance alone
                    // would not trigger that.
                    button.Command = null;
                    button.Command = command;
                }

                return existing;
            }

            var grid = new Grid();
            // The icon column is fixed at 48 so icons line up across rows; the text takes the
            // remaining width and the button only what it needs.
            var c0 = new ColumnDefinition() { Width = new GridLength(48) };
            var c1 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            var c2 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) };
            grid.ColumnDefinitions.Add(c0);
            grid.ColumnDefinitions.Add(c1);
            grid.ColumnDefinitions.Add(c2);

            var editImage = new Image()
            {
                Stretch = Stretch.Uniform
            };
            editImage.SetBinding(
                Image.SourceProperty,
                new Binding(this.BlockBindingPath + Properties.Resources.Binding_EditIcon)
                {
                    TargetNullValue = null,
                    AsyncState = true
                });
            Grid.SetColumn(editImage, 0);
            grid.Children.Add(editImage);

            var textBlock = new TextBlock()
                {
                    VerticalAlignment = VerticalAlignment.Center
                };
            textBlock.SetBinding(
                TextBlock.TextProperty,
                new Binding(this.BlockBindingPath + Properties.Resources.Binding_Display));
            Grid.SetColumn(textBlock, 1);
            grid.Children.Add(textBlock);

            var gridViewItem = dataItem as CodeGridViewModel;

            // if not a code item, don't show the edit button
            if (gridViewItem == null)
            {
                // An empty name keeps a grid without an edit button from being taken as reusable.
                grid.Name = string.Empty;
                return grid;
            }

            var editButton = GetEditButton(cell, gridViewItem.Context);
            Grid.SetColumn(editButton, 2);
            grid.Children.Add(editButton);
            // This name is the marker checked at the top of this method; changing it here breaks
            // reuse of the grid.
            grid.Name = "RestoreColumnWidth";

            return grid;
        }

        /// <summary>Gets edit button for column.</summary>
        /// <param name="cell">Grid cell.</param>
        /// <param name="context">Context.</param>
        /// <returns>The provided button for editing.</returns>
        private static UIElement GetEditButton(object cell, object context)
        {
            var itemContext = (DomainItemViewModelContext)context;
            var button = new Button();
            button.IsHoverButton = true;
            button.Size = ButtonSize.Small;
            // The icon is looked up through a dynamic resource so it follows the current theme's
            // resources.
            ImageSource icon = DynamicResourceProvider.Convert(Properties.Resources.GridIcon_Code_Block, typeof(ImageSource), null, System.Globalization.CultureInfo.InvariantCulture) as ImageSource;
            button.Image = icon;
            DelegateCommand editItemCommand = new DelegateCommand(
                o =>
                {
                    var flyout = GetOrCreateFlyout((GridViewCell)o, itemContext);
                    var viewmodel = ((FrameworkElement)flyout.Content).DataContext;
                    // The flyout is opened before the view model is activated, so activation runs
                    // with the view already shown.
                    flyout.IsOpen = true;
                    if (viewmodel is IActivate)
                    {
                        ((IActivate)viewmodel).Activate();
                    }
                },
                o =>
                {
                    var gridCell = o as GridViewCell;
                    if (gridCell == null || gridCell.ParentRow == null)
                    {
                        return false;
                    }

                    var item = gridCell.ParentRow.Item as CodeGridViewModel;
                    // The button is enabled only on code rows whose block is not "none", since
                    // there is no block to scale otherwise.
                    return item != null && item.Block != BlockGridViewModel.None;
                });

            button.CommandParameter = cell;
            button.Command = editItemCommand;
            return button;
        }

        /// <summary>Gets or creates flyout attached to the grid for the cell.</summary>
        /// <param name="cell">Grid cell.</param>
        /// <param name="context">Context.</param>
        /// <returns>Flyout for cell.</returns>
        private static EnhancedFlyout GetOrCreateFlyout(object cell, object context)
        {
            var gridCell = (GridViewCell)cell;
            // In edit mode the cell content is an editor presenter that wraps the grid, so the
            // grid is reached through it; both grids hold the button at index 1 or 2.
            Grid grid = gridCell.IsInEditMode ? (Grid)((GridViewEditorPresenter)gridCell.Content).Content : (Grid)gridCell.Content;
            var vm = (CodeGridViewModel)((GridViewRowItem)((GridViewCell)cell).ParentRow).Item;
            // One flyout per cell grid is created and kept as a child of that grid, so it is found
            // and reused on later clicks.
            EnhancedFlyout flyout = grid.Children.OfType<EnhancedFlyout>().FirstOrDefault();
            if (flyout == null)
            {
                // First() expects the grid to hold an edit button; the command calling this is
                // only set on grids where GetEditButton added one.
                var editButton = grid.Children.OfType<Button>().First();
                flyout = new EnhancedFlyout()
                {
                    Title = Properties.Resources.FlyoutTitle_BlockScale,
                    ClosingBehavior = FlyoutClosingBehavior.Default,
                    Placement = FlyoutPlacement.Bottom,
                    PlacementTarget = editButton,
                    Content = ViewFactory()
                };

                flyout.AcceptCommand = new DelegateCommand(
                    o =>
                    {
                        var viewmodel = (EditBlockScalingViewModel)((FrameworkElement)flyout.Content).DataContext;
                        viewmodel.Accept();
                        // The flyout is closed after Accept, so a failing Accept leaves it open.
                        flyout.IsOpen = false;

                        if (viewmodel == null)
                        {
                            return;
                        }

                        ((IDeactivate)viewmodel).Deactivate(true);
                    },
                    o => ((EditBlockScalingViewModel)((FrameworkElement)flyout.Content).DataContext).CanAccept);

                grid.Children.Add(flyout);
            }

            // A fresh view model is bound on every open, even for a reused flyout, so the panel
            // shows the current row's block and not the state from a past edit.
            ViewModelBinder.Bind(new EditBlockScalingViewModel(vm, ((DomainItemViewModelContext)context)?.DocumentContext), (DependencyObject)flyout.Content, null);

            return flyout;
        }
    }
}
