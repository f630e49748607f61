/*
 * Shows a boolean member as one of two images, checked or unchecked, and edits it through an
 * ImageCheckBox. Display cells bind Image.Source through a BooleanToImageConverter, while the
 * editor binds IsChecked with the column's own converter. The column listens to KeyDown on its
 * current grid, which it tracks through a weak reference so it can unsubscribe when the grid
 * changes. Pressing Space on one of its cells, or clicking, enters edit, and PrepareCellForEdit
 * can then flip the value at once and optionally commit it. The beginEditWithKeyboard flag carries
 * the keyboard case from the key handler to PrepareCellForEdit.
 */
using Alrinor.Sprout.Windows.Controls.Converters;
using Alrinor.Sprout.Windows.Controls.Primitives;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ImageToggleColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// The registered names differ from the ImageSourceChecked and ImageSourceUnchecked
        /// wrappers below, which read and write these properties.
        /// </summary>
        public static readonly DependencyProperty EnabledCheckedProperty = DependencyProperty.Register("EnabledChecked", typeof(ImageSource), typeof(ImageToggleColumn), new PropertyMetadata(null));

        public static readonly DependencyProperty EnabledUncheckedProperty = DependencyProperty.Register("EnabledUnchecked", typeof(ImageSource), typeof(ImageToggleColumn), new PropertyMetadata(null));

        private readonly InvertedBooleanToVisibilityConverter invertedBooleanToVisibilityConverter = new InvertedBooleanToVisibilityConverter();

        /// <summary>
        /// Set by the Space handler just before BeginEdit, so PrepareCellForEdit treats a keyboard
        /// start like a mouse click.
        /// </summary>
        private bool beginEditWithKeyboard;

        /// <summary>
        /// Holds the grid whose KeyDown is subscribed, so the handler can be removed later without
        /// keeping that grid alive.
        /// </summary>
        private WeakReference<DataControl> subscribedDataControlWeakReference;

        public ImageToggleColumn()
        {
            this.IsFilterable = true;
            this.ShowDistinctFilters = true;
            this.ShowFieldFilters = false;
            // Filtering offers only the distinct values, shown as images, and the filter button is
            // hidden.
            this.ShowFilterButton = false;
        }

        /// <summary>
        /// When true, a mouse click that toggles the value commits the edit immediately.
        /// </summary>
        public bool AutoCommitOnClick { get; set; } = true;

        /// <summary>
        /// When true, entering edit by mouse or Space flips the value instead of only opening the
        /// editor.
        /// </summary>
        public bool AutoSelectOnEdit { get; set; }

        public ImageSource ImageSourceChecked
        {
            get
            {
                return (ImageSource)this.GetValue(EnabledCheckedProperty);
            }

            set
            {
                this.SetValue(EnabledCheckedProperty, value);
            }
        }

        public ImageSource ImageSourceUnchecked
        {
            get
            {
                return (ImageSource)this.GetValue(EnabledUncheckedProperty);
            }

            set
            {
                this.SetValue(EnabledUncheckedProperty, value);
            }
        }

        /// <summary>
        /// The filter list shows the checked or unchecked image for each value, and an empty string
        /// for null.
        /// </summary>
        protected override Func<object, object> FilteringDisplayFunc => o => o != null ? new Image { Source = (bool)o ? this.ImageSourceChecked : this.ImageSourceUnchecked } : (object)string.Empty;

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var element = this.CreateImageToggleControl();

            var grid = element.WrapWithGrid();
            // The margins keep the editor roughly where the centred display image sits.
            grid.Margin = new Thickness(12, 3, 10, 2);

            return grid;
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // An Image already in the cell is reused and only re-measured, keeping the binding it
            // was given.
            var image = cell.Content as Image;
            if (image == null)
            {
                image = new Image
                {
                    Stretch = System.Windows.Media.Stretch.None,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Cursor = this.IsReadOnly ? Cursors.Arrow : Cursors.Hand
                };
                
                // Copies the mode and validation settings from the column's binding but replaces
                // its converter, because the cell needs an ImageSource rather than a bool.
                var binding = new Binding
                {
                    Mode = this.DataMemberBinding.Mode,
                    NotifyOnValidationError = this.DataMemberBinding.NotifyOnValidationError,
                    ValidatesOnExceptions = this.DataMemberBinding.ValidatesOnExceptions,
                    UpdateSourceTrigger = this.DataMemberBinding.UpdateSourceTrigger,
                    Converter = new BooleanToImageConverter { FalseValue = this.ImageSourceUnchecked, TrueValue = this.ImageSourceChecked }, Path = new PropertyPath(this.DataMemberBinding.Path.Path)
                };

                image.SetBinding(Image.SourceProperty, binding);
            }
            else
            {
                image.InvalidateMeasure();
            }

            return image;
        }

        public override object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
        {
            // Every cell is left out of clipboard copies.
            cancelledCell = true;
            return null;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);
            if (args.PropertyName == nameof(this.DataControl))
            {
                // Unsubscribing from the previous grid first means a column moved between grids
                // never handles KeyDown from both.
                if (this.subscribedDataControlWeakReference != null && this.subscribedDataControlWeakReference.TryGetTarget(out DataControl dataControl))
                {
                    dataControl.KeyDown -= this.OnOwnerGridKeyDown;
                }

                this.subscribedDataControlWeakReference = new WeakReference<DataControl>(this.DataControl);
                // DataControl is null once the column leaves its grid; nothing is subscribed then.
                if (this.DataControl != null)
                {
                    this.DataControl.KeyDown += this.OnOwnerGridKeyDown;
                }
            }
        }

        /// <summary>
        /// Runs after BeginEdit has created the editor; the base result is returned unchanged.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            var result = base.PrepareCellForEdit(editingElement, editingEventArgs);

            var checkBox = editingElement.FindChildByType<CheckBox>();

            // Only edits started by a mouse click or by Space flip the value; an edit started any
            // other way leaves it as it is.
            if (checkBox != null && (this.beginEditWithKeyboard || editingEventArgs is MouseButtonEventArgs))
            {
                if (this.AutoSelectOnEdit)
                {
                    // A null value becomes false, since !null is null; otherwise true becomes
                    // false and false becomes true.
                    checkBox.IsChecked = !checkBox.IsChecked ?? false;
                    // The flag is cleared only here, after it has been used for a flip.
                    this.beginEditWithKeyboard = false;

                    if (editingEventArgs is MouseButtonEventArgs && this.AutoCommitOnClick)
                    {
                        // For example, clicking an unchecked cell sets true, and with
                        // AutoCommitOnClick the grid commits at once, leaving edit mode.
                        this.DataControl.CommitEdit();
                    }
                }
            }

            return result;
        }

        private CheckBox CreateImageToggleControl()
        {
            var control = new ImageCheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                ImageChecked = this.ImageSourceChecked,
                Image = this.ImageSourceUnchecked,
                IsEnabled = !this.IsReadOnly
            };

            // Tells the base column that the editor's value lives in IsChecked.
            this.BindingTarget = System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty;

            if (this.DataMemberBinding != null)
            {
                // Unlike the display binding, this keeps the column's own converter, because
                // IsChecked takes the bool directly.
                var binding = new Binding
                {
                    Mode = this.DataMemberBinding.Mode,
                    NotifyOnValidationError = this.DataMemberBinding.NotifyOnValidationError,
                    ValidatesOnExceptions = this.DataMemberBinding.ValidatesOnExceptions,
                    UpdateSourceTrigger = this.DataMemberBinding.UpdateSourceTrigger,
                    Converter = this.DataMemberBinding.Converter,
                    Path = new System.Windows.PropertyPath(this.DataMemberBinding.Path.Path)
                };

                control.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, binding);
            }

            // Only for a column that is not fixed read-only: the row's read-only value drives the
            // editor's visibility through the inverted converter.
            if (!this.IsReadOnly && this.IsReadOnlyBinding != null)
            {
                var binding = new Binding
                {
                    Mode = this.IsReadOnlyBinding.Mode,
                    NotifyOnValidationError = this.IsReadOnlyBinding.NotifyOnValidationError,
                    ValidatesOnExceptions = this.IsReadOnlyBinding.ValidatesOnExceptions,
                    UpdateSourceTrigger = this.IsReadOnlyBinding.UpdateSourceTrigger,
                    Converter = this.invertedBooleanToVisibilityConverter,
                    Path = new System.Windows.PropertyPath(this.IsReadOnlyBinding.Path.Path)
                };

                control.SetBinding(UIElement.VisibilityProperty, binding);
            }

            return control;
        }

        private void OnOwnerGridKeyDown(object sender, KeyEventArgs e)
        {
            // Reacts only to Space while the grid's current cell belongs to this column.
            if (e.Key == Key.Space && this.DataControl.CurrentCell != null && this.DataControl.CurrentCell.Column == this)
            {
                // The key must come from the cell element itself; Space raised from inside the
                // editor does not reach this branch.
                if (e.OriginalSource is GridViewCell cellElement)
                {
                    if (cellElement.IsInEditMode)
                    {
                        CheckBox checkBox = cellElement.FindChildByType<CheckBox>();
                        if (checkBox != null)
                        {
                            // Already editing: Space flips the value directly, with null becoming
                            // false.
                            checkBox.IsChecked = !checkBox.IsChecked ?? false;
                        }
                    }
                    else
                    {
                        this.beginEditWithKeyboard = true;
                        // Not yet editing: BeginEdit leads to PrepareCellForEdit, which sees the
                        // flag and flips the value if AutoSelectOnEdit is set.
                        cellElement.BeginEdit();
                    }

                    // Marking the key handled stops the grid from also acting on Space.
                    e.Handled = true;
                }
            }
        }
    }
}
