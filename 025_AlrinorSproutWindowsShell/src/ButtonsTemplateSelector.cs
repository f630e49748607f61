using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Shell
{
    /// <summary>
    /// Custom class to select template based on the type
    /// </summary>
    public class ButtonsTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the button template.
        /// </summary>
        /// <value>
        /// The button.
        /// </value>
        public DataTemplate Button { get; set; }

        /// <summary>
        /// Gets or sets the buttons group.
        /// </summary>
        /// <value>
        /// The buttons group.
        /// </value>
        public DataTemplate ButtonsGroup { get; set; }

        /// <summary>
        /// Gets or sets the small button group.
        /// </summary>
        /// <value>
        /// The small button group.
        /// </value>
        public DataTemplate SmallButtonGroup { get; set; }

        /// <summary>
        /// Gets or sets the split button template.
        /// </summary>
        /// <value>
        /// The split button.
        /// </value>
        public DataTemplate SplitButton { get; set; }

        /// <summary>
        /// Gets or sets the ribbon combo box template.
        /// </summary>
        /// <value>
        /// The ribbon combo boxes.
        /// </value>
        public DataTemplate RibbonComboBox { get; set; }

        /// <summary>
        /// Gets or sets the ribbon content control.
        /// </summary>
        /// <value>
        /// The ribbon content controls.
        /// </value>
        public DataTemplate RibbonContentControl { get; set; }

        /// <summary>
        /// Gets or sets the toggle button template.
        /// </summary>
        /// <value>
        /// The toggle button.
        /// </value>
        public DataTemplate ToggleButton { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Checks run in order and the first match wins, so if one of these view-model types
            // derives from another, the more specific check has to come first or it will get the
            // wrong template.
            if (item is RibbonContentControlViewModel)
                return RibbonContentControl;
            if (item is RibbonComboBoxViewModel)
                return RibbonComboBox;
            if (item is SplitButtonViewModel)
                return SplitButton;
            if (item is ButtonGroupViewModel viewModel)
            {
                // Button groups are the only entries that pick their template from a property
                // rather than from their type alone. Changing IsSmallGroup only takes effect the
                // next time the template is selected.
                if (viewModel.IsSmallGroup)
                {
                    return SmallButtonGroup;
                }
                return ButtonsGroup;
            }
            if (item is ToggleButtonViewModel)
                return ToggleButton;
            // Any item that matches none of the checks above, including null, falls back to the
            // plain button template. A new view-model kind without its own check will show up as a
            // plain button rather than fail.
            return Button;
        }
    }
}
