/*
 * Provides a grid column whose cells show a colour as a 10 by 10 ColorPresenter swatch and edit it
 * with a ColorPickerComboBox that opens at once. The swatch binds directly with DataMemberBinding.
 * The editor binds two-way to the same path through the shared SproutColorToSystemColorConverter.
 * The constructor switches off filtering, and an optional CellVisibilityBinding controls whether
 * newly created swatches are visible.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using Alrinor.Sprout.Windows.Controls.Converters;
    using System.Windows;
    using System.Windows.Data;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.Controls.GridView;

    public sealed class ColorPickerColumn : GridViewBoundColumnBase
    {
        public static readonly DependencyProperty MainPaletteProperty = DependencyProperty.Register("MainPalette", typeof(ColorPreset), typeof(ColorPickerColumn), new PropertyMetadata(null));

        /// <summary>
        /// One instance serves every column and every editor.
        /// </summary>
        private static readonly SproutColorToSystemColorConverter Converter = new SproutColorToSystemColorConverter();

        private Binding cellVisibilityBinding;

        public ColorPickerColumn()
        {
            this.IsFilterable = false;
            this.ShowDistinctFilters = false;
            this.ShowFieldFilters = false;
            this.ShowFilterButton = false;
        }

        public Binding CellVisibilityBinding
        {
            get
            {
                return this.cellVisibilityBinding;
            }

            set
            {
                // Compared by reference, so assigning the same Binding again raises no
                // notification, while a distinct but equal Binding does.
                if (object.ReferenceEquals(this.cellVisibilityBinding, value))
                {
                    return;
                }

                this.cellVisibilityBinding = value;
                this.OnPropertyChanged("CellVisibilityBinding");
            }
        }

        public ColorPreset MainPalette
        {
            get
            {
                return (ColorPreset)GetValue(MainPaletteProperty);
            }

            set
            {
                SetValue(MainPaletteProperty, value);
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var presenter = new ColorPickerComboBox();

            // Copies only the path of DataMemberBinding. Its converter, source and other settings
            // are not carried over; the colour converter takes the converter's place.
            var bindingExpression = new Binding
            {
                Mode = BindingMode.TwoWay,
                Converter = Converter,
                Path = new PropertyPath(this.DataMemberBinding.Path.Path)
            };
            presenter.VerticalAlignment = VerticalAlignment.Stretch;
            presenter.HorizontalAlignment = HorizontalAlignment.Stretch;
            presenter.SetBinding(ColorPickerComboBox.SelectedColorProperty, bindingExpression);

            // Opened as soon as the editor is created, so entering edit mode shows the palette
            // straight away.
            presenter.IsDropDownOpen = true;

            return presenter.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A presenter already in the cell is reused. Its bindings were set when it was
            // created, so a CellVisibilityBinding assigned later affects only newly created
            // presenters.
            var presenter = cell.Content as ColorPresenter;

            if (presenter == null)
            {
                presenter = new ColorPresenter()
                {
                    Width = 10,
                    Height = 10
                };

                if (this.CellVisibilityBinding != null)
                {
                    presenter.SetBinding(UIElement.VisibilityProperty, this.CellVisibilityBinding);
                }

                presenter.SetBinding(ColorPresenter.ColorProperty, this.DataMemberBinding);
            }
            else
            {
                // A reused presenter only gets a new measure pass.
                presenter.InvalidateMeasure();
            }

            return presenter;
        }
    }
}
