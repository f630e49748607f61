/*
 * Supplies a Telerik grid column that shows a layer name, optionally with a small color swatch in
 * front of it, and swaps in a layer drop-down when the cell is edited. Display cells are
 * horizontal StackPanels whose swatch and text bind through LayerBindingPath to the row's layer
 * FillColor and Name. Edit cells are RadComboBoxes listing a "none" entry followed by the row's
 * code table layers, with the selection bound two-way through SelectedLayerBindingPath. ShowColor
 * picks text-only or swatch-plus-text in both modes; in edit mode it does so through one static
 * template selector that parses its two XAML templates once. The binding paths, ShowColor and the
 * optional visibility bindings are read only when elements are built, so they must be set before
 * cells are created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
    /// <summary>
    /// Layer column.
    /// </summary>
    public sealed class LayerColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// Defines the template selector.
        /// </summary>
        private static readonly LayerTemplateSelector TemplateSelector = new LayerTemplateSelector();
        /// <summary>
        /// Defines the cellVisibilityBinding.
        /// </summary>
        private Binding cellVisibilityBinding;
        /// <summary>
        /// Defines the layerColorVisibilityBinding.
        /// </summary>
        private Binding layerColorVisibilityBinding;
        /// <summary>
        /// Defines the layerBindingPath.
        /// </summary>
        private string layerBindingPath;
        /// <summary>
        /// Defines the selectedLayerBindingPath.
        /// </summary>
        private string selectedLayerBindingPath;
        /// <summary>
        /// Defines the showColor.
        /// </summary>
        private bool showColor;
        /// <summary>
        /// Defines the styleSourceBindingPath.
        /// </summary>
        private string styleSourceBindingPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayerColumn"/> class.
        /// </summary>
        public LayerColumn()
        {
            // Every kind of filtering is switched off for this column: field filters,
            // distinct-value filters, the filter button and filterability itself.
            ShowFieldFilters = false;
            ShowDistinctFilters = false;
            ShowFilterButton = false;
            IsFilterable = false;
        }

        /// <summary>
        /// Gets or sets the CellVisibilityBinding.
        /// </summary>
        public Binding CellVisibilityBinding
        {
            get { return this.cellVisibilityBinding; }
            set
            {
                // Binding does not override equality, so this compares references; assigning the
                // same instance again raises no notification.
                if (this.cellVisibilityBinding == value)
                {
                    return;
                }

                this.cellVisibilityBinding = value;
                this.OnPropertyChanged("VisibilityBinding");
            }
        }

        /// <summary>
        /// Gets or sets the LayerBindingPath.
        /// </summary>
        public string LayerBindingPath
        {
            get
            {
                return this.layerBindingPath;
            }

            // No change notification is raised here, and existing display panels are reused
            // without rebinding, so a new path only reaches cells and editors built after the
            // change.
            set
            {
                this.layerBindingPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the LayerColorVisibilityBinding.
        /// </summary>
        public Binding LayerColorVisibilityBinding
        {
            get
            {
                return this.layerColorVisibilityBinding;
            }

            set
            {
                if (this.layerColorVisibilityBinding == value)
                {
                    return;
                }

                this.layerColorVisibilityBinding = value;
                this.OnPropertyChanged("ColorVisibilityBinding");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedLayerBindingPath.
        /// </summary>
        public string SelectedLayerBindingPath
        {
            get
            {
                return this.selectedLayerBindingPath;
            }

            set
            {
                this.selectedLayerBindingPath = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ShowColor.
        /// </summary>
        public bool ShowColor
        {
            get
            {
                return this.showColor;
            }

            set
            {
                this.showColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the StyleSourceBindingPath.
        /// </summary>
        public string StyleSourceBindingPath
        {
            get
            {
                return this.styleSourceBindingPath;
            }

            set
            {
                this.styleSourceBindingPath = value;
            }
        }

        /// <summary>
        /// The CreateCellEditElement.
        /// </summary>
        /// <param name="cell">The cell<see cref="GridViewCell"/>.</param>
        /// <param name="dataItem">The dataItem<see cref="object"/>.</param>
        /// <returns>The <see cref="FrameworkElement"/>.</returns>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // The edited row may be a code group, which holds its code table directly, or a code,
            // which reaches it through its group. In both cases the cast throws if the table is
            // not a CodeTableViewModel.
            var codeGroupGridViewModel = dataItem as CodeGroupGridViewModel;
            CodeTableViewModel codeTableViewModel = null;
            List<LayerGridViewModel> layers;

            if (codeGroupGridViewModel != null)
            {
                codeTableViewModel = (CodeTableViewModel)codeGroupGridViewModel.CodeTable;
            }
            else
            {
                var codeGridViewModel = dataItem as CodeGridViewModel;
                if (codeGridViewModel != null)
                {
                    codeTableViewModel = (CodeTableViewModel)codeGridViewModel.CodeGroup.CodeTable;
                }
                else
                {
                    // Any other row type gets the normal display element back, so such cells show
                    // no drop-down when edited.
                    return this.CreateCellElement(cell, dataItem);
                }
            }

            // The "none" entry always comes first, ahead of the table's layers sorted by name with
            // the default string comparer. For example, layers "Roads" and "Buildings" give [None,
            // Buildings, Roads].
            layers = new List<LayerGridViewModel> { LayerGridViewModel.None };
            layers.AddRange(codeTableViewModel.Layers.OrderBy(l => l.Name));

            RadComboBox newComboBox;
            // Without color each item shows only its Name via DisplayMemberPath. With color the
            // shared selector supplies per-item templates, so that the none entry gets no swatch.
            if (!this.ShowColor)
            {
                newComboBox = new RadComboBox()
                {
                    ItemsSource = layers
                };
                newComboBox.DisplayMemberPath = "Name";
                newComboBox.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                newComboBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            }
            else
            {
                newComboBox = new RadComboBox()
                {
                    ItemsSource = layers
                };
                newComboBox.ItemTemplateSelector = TemplateSelector;
                newComboBox.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                newComboBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            }

            // The path is resolved against the editor's data context. Choosing the first entry
            // writes the LayerGridViewModel.None instance back through the two-way binding, not
            // null.
            newComboBox.SetBinding(Selector.SelectedItemProperty, new Binding(this.SelectedLayerBindingPath) { Mode = BindingMode.TwoWay });
            // Opening the list straight away means entering edit mode shows the layer choices
            // without a second click.
            newComboBox.IsDropDownOpen = true;
            return newComboBox;
        }

        /// <summary>
        /// The CreateCellElement.
        /// </summary>
        /// <param name="cell">The cell<see cref="GridViewCell"/>.</param>
        /// <param name="dataItem">The dataItem<see cref="object"/>.</param>
        /// <returns>The <see cref="FrameworkElement"/>.</returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A cell that already holds a StackPanel keeps it, so the bindings below are created
            // only once per cell.
            var panel = cell.Content as StackPanel;
            if (panel == null)
            {
                panel = new StackPanel() { Orientation = Orientation.Horizontal };

                // The swatch is a fixed 10 by 10 square. Its binding path is built by appending to
                // LayerBindingPath, so a path of "Layer" gives
                // "Layer.FirstActiveStyle.Xna.FillColor" here and "Layer.Name" for the text. The
                // swatch is created on every build, but only added to the panel when ShowColor is
                // set.
                var colorPresenter = new ColorPresenter() { Width = 10, Height = 10 };
                colorPresenter.SetBinding(ColorPresenter.ColorProperty, new Binding(this.LayerBindingPath + ".FirstActiveStyle.Xna.FillColor"));
                // The optional color visibility binding applies only to the swatch, so the name
                // stays visible when the swatch is hidden.
                if (this.LayerColorVisibilityBinding != null)
                {
                    colorPresenter.SetBinding(UIElement.VisibilityProperty, this.LayerColorVisibilityBinding);
                }

                var textBlock = new TextBlock();
                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                textBlock.SetBinding(TextBlock.TextProperty, new Binding(this.LayerBindingPath + ".Name"));

                if (this.ShowColor)
                {
                    panel.Children.Add(colorPresenter);
                }

                panel.Children.Add(textBlock);

                // The optional cell visibility binding applies to the whole panel, hiding both
                // swatch and name together.
                if (this.CellVisibilityBinding != null)
                {
                    panel.SetBinding(StackPanel.VisibilityProperty, this.CellVisibilityBinding);
                }
            }
            else
            {
                // A reused panel already carries live bindings that follow the new data, so it
                // only needs to be measured again.
                panel.InvalidateMeasure();
            }

            return panel;
        }

        /// <summary>
        /// Defines the <see cref="LayerTemplateSelector" />.
        /// </summary>
        private class LayerTemplateSelector : DataTemplateSelector
        {
            /// <summary>
            /// Defines the colorTextTemplate.
            /// </summary>
            private readonly object colorTextTemplate;
            /// <summary>
            /// Defines the textTemplate.
            /// </summary>
            private readonly object textTemplate;

            /// <summary>
            /// Initializes a new instance of the <see cref="LayerTemplateSelector"/> class.
            /// </summary>
            public LayerTemplateSelector()
            {
                // The namespace and assembly of LayerGridViewModel are inserted at run time so
                // that the ViewModels prefix resolves wherever that type is compiled. Paths are
                // relative to each list item, MaxWidth and MaxHeight cap the swatch at 10, and its
                // Visibility is bound to the constant Visible.
                string ColorTextTemplateXaml =
                    @"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
                                    xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
                                    xmlns:sprout=""clr-namespace:Alrinor.Sprout.Windows.Controls;assembly=Alrinor.Sprout.Windows.Controls""
                                    xmlns:ViewModels=""clr-namespace:" + typeof(LayerGridViewModel).Namespace + ";assembly=" + typeof(LayerGridViewModel).Assembly.GetName().Name + @"""
                                    DataType=""{x:Type ViewModels:LayerGridViewModel}"">
                        <StackPanel Orientation=""Horizontal"">
                            <sprout:ColorPresenter MaxWidth=""10"" MaxHeight=""10"" Color=""{Binding Path=.FirstActiveStyle.Xna.FillColor}"">
                                <sprout:ColorPresenter.Visibility>
                                    <Binding Source=""{x:Static Visibility.Visible}"" />
                                </sprout:ColorPresenter.Visibility>
                            </sprout:ColorPresenter>
                            <TextBlock Text=""{Binding Path=.Name}"" />
                        </StackPanel>
                    </DataTemplate>";

                // This template is the same as the one above but without the swatch, leaving only
                // the layer's Name.
                string TextTemplateXaml =
                    @"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""                                    
                                    xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
                                    xmlns:sprout=""clr-namespace:Alrinor.Sprout.Windows.Controls;assembly=Alrinor.Sprout.Windows.Controls""
                                    xmlns:ViewModels=""clr-namespace:" + typeof(LayerGridViewModel).Namespace + ";assembly=" + typeof(LayerGridViewModel).Assembly.GetName().Name + @"""
                                    DataType=""{x:Type ViewModels:LayerGridViewModel}"">
                        <StackPanel Orientation=""Horizontal"">
                            <TextBlock Text=""{Binding Path=.Name}"" />
                        </StackPanel>
                    </DataTemplate>";
                // Parsing happens once per selector, and the column holds a single static
                // selector, so the XAML is parsed once and both templates are shared by every
                // drop-down. Because of "as", a parse result that is not a DataTemplate is stored
                // as null.
                this.colorTextTemplate = ControlTemplateFactory.ParseXaml(ColorTextTemplateXaml) as DataTemplate;
                this.textTemplate = ControlTemplateFactory.ParseXaml(TextTemplateXaml) as DataTemplate;
            }

            /// <summary>
            /// Selects the text-only template for the empty layer entry and the color and text template otherwise.
            /// </summary>
            /// <param name="item">The item<see cref="object"/>.</param>
            /// <param name="container">The container<see cref="DependencyObject"/>.</param>
            /// <returns>The <see cref="DataTemplate"/>.</returns>
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                // This is a reference check against the shared None instance, so only that exact
                // object gets the text-only template; every other item, including null, gets the
                // swatch-plus-text template.
                if (item == LayerGridViewModel.None)
                {
                    return (DataTemplate)this.textTemplate;
                }

                return (DataTemplate)this.colorTextTemplate;
            }
        }
    }
}
