using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using CheckBox = System.Windows.Controls.CheckBox;


namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    /// <summary>
    /// Implements a column for a grid displaying images (like check marks) instead of text or
    /// other data.
    /// </summary>
    public class ImageToggleColumn : GridViewBoundColumnBase
    {
        #region Enabled Dependency Property

        /// <summary>
        /// Identifies the EnabledChecked dependency property, so it can be set as
        /// source for bindings.
        /// </summary>
        public static readonly DependencyProperty EnabledCheckedProperty =
                DependencyProperty.Register(
                    "EnabledChecked",
                    typeof(bool),
                    typeof(ImageToggleColumn),
                    new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the EnabledUnchecked dependency property, so it can be set as
        /// source for bindings.
        /// </summary>
        public static readonly DependencyProperty EnabledUncheckedProperty =
                DependencyProperty.Register(
                    "EnabledUnchecked",
                    typeof(bool),
                    typeof(ImageToggleColumn),
                    new PropertyMetadata((PropertyChangedCallback)null));

        #endregion


        /// <summary>
        /// Gets or sets a value indicating whether the visual content of the column
        /// is only rendered when the row is in edit mode.
        /// </summary>
        /// <remarks>This property is required by implementation of base class.</remarks>
        public bool IsEditModeOnly { get; set; }


        /// <summary>
        /// The image to be shown if the check box returns true.
        /// </summary>
        public ImageSource ImageSourceChecked { get; set; }


        /// <summary>
        /// The image to be shown if the check box returns false.
        /// </summary>
        public ImageSource ImageSourceUnchecked { get; set; }


        /// <summary>
        /// One converter instance is shared by every cell of this column.
        /// </summary>
        private readonly InvertedBooleanToVisibilityConverter invertedBooleanToVisibilityConverter = new InvertedBooleanToVisibilityConverter();


        // --- declaration -------------------------------------------------------------------


        /// <summary>
        /// Initializes a new instance of the <see cref="ImageToggleColumn"/>
        /// class.
        /// </summary>
        public ImageToggleColumn()
        {
        }


        /// <summary>
        /// Called when cell element is created.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="dataItem">The data item.</param>
        /// <returns>The newly created image cell.</returns>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // The binding is built fresh from the path of DataMemberBinding, so any converter or
            // other settings on DataMemberBinding are not carried over to the edit element.
            var bindingValueExpression = new Binding(DataMemberBinding.Path.Path);
            bindingValueExpression.Mode = BindingMode.TwoWay;
            // PropertyChanged writes each toggle back to the data item at once, instead of waiting
            // for the check box to lose focus.
            bindingValueExpression.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;


            // The check box is bound to EnabledChecked on its inherited data context, which is
            // normally the row's data item, not the EnabledChecked property of this column.
            var toggleButton = CreateToggleButton();
            toggleButton.SetBinding(CheckBox.IsCheckedProperty, bindingValueExpression);


            // Only the unchecked image is shown in edit mode. It hides itself whenever the check
            // box is checked, so the check box alone shows the true state.
            var image = new Image();
            image.Source = ImageSourceUnchecked;
            image.Stretch = Stretch.Fill;
            image.HorizontalAlignment = HorizontalAlignment.Center;
            // Clicks must pass through the image to the check box beneath it, or a click on the
            // picture would not toggle the value.
            image.IsHitTestVisible = false;
            image.SetBinding(UIElement.VisibilityProperty,
                new Binding
                {
                    Path = new PropertyPath("IsChecked"),
                    Converter = invertedBooleanToVisibilityConverter,
                    Source = toggleButton
                });


            // Children are drawn in the order added, so the check box lies above the image and
            // receives input.
            var result = new Grid();
            result.Children.Add(image);
            result.Children.Add(toggleButton);
            return result;
        }


        /// <summary>
        /// Called when cell element is created.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="dataItem">The data item.</param>
        /// <returns>The newly created image cell.</returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // The flag is set on a later dispatcher pass, after the cell element has been built,
            // and nothing shown here reads it.
            DispatcherUtility.BeginInvoke(() =>
                                          isCellLoaded = true);


            var imageChecked = new Image();
            imageChecked.Source = ImageSourceChecked;
            imageChecked.Stretch = Stretch.Fill;
            imageChecked.HorizontalAlignment = HorizontalAlignment.Center;
            // Exactly one of the two images is visible for a true or false value. Which one shows
            // for null depends on the two converters.
            imageChecked.SetBinding(UIElement.VisibilityProperty,
                new Binding(DataMemberBinding.Path.Path)
                {
                    Mode = BindingMode.OneWay,
                    Converter = new BooleanToVisibilityConverter()
                });


            var imageUnchecked = new Image();
            imageUnchecked.Source = ImageSourceUnchecked;
            imageUnchecked.Stretch = Stretch.Fill;
            imageUnchecked.HorizontalAlignment = HorizontalAlignment.Center;
            imageUnchecked.SetBinding(UIElement.VisibilityProperty,
                new Binding(DataMemberBinding.Path.Path)
                {
                    Mode = BindingMode.OneWay,
                    Converter = invertedBooleanToVisibilityConverter
                });


            // Both images share the grid cell. Visibility, not order, decides which one is seen.
            var result = new Grid();
            result.Children.Add(imageChecked);
            result.Children.Add(imageUnchecked);
            return result;
        }


        private CheckBox CreateToggleButton()
        {
            var toggleButton = new CheckBox();
            toggleButton.HorizontalAlignment = HorizontalAlignment.Center;


            var bindingEnabled = new Binding("EnabledChecked");
            bindingEnabled.Mode = BindingMode.OneWay;
            toggleButton.SetBinding(UIElement.IsEnabledProperty, bindingEnabled);


            // Focus is deferred until layout completes, and the parent grid is focused first, so
            // the check box has keyboard focus as soon as edit mode opens. Parent is assumed to be
            // the grid built in CreateCellEditElement; the cast fails if the check box has no
            // parent.
            toggleButton.Loaded += (_, __) => DispatcherUtility.BeginInvoke(() => { ((FrameworkElement)toggleButton.Parent).Focus(); toggleButton.Focus(); });

            return toggleButton;
        }


        /// <summary>
        /// This is written only by the deferred call in CreateCellElement.
        /// </summary>
        private bool isCellLoaded;
    }
}
