using Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard
{
    /// <summary>
    /// Selector which template should be used to display the wrapper objects
    /// </summary>
    public class BookingSheetTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets and sets the DataTemplate for the measurement rows
        /// </summary>
        public DataTemplate MeasurementsTemplate { get; set; }

        /// <summary>
        /// Gets and sets the DataTemplate for the target rows
        /// </summary>
        public DataTemplate TargetTemplate { get; set; }

        /// <summary>
        /// Returns the DataTemplate to use for the given item
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only target rows get their own template; any other item, including null, falls
            // through to the measurements template.
            if (item is WizardLevelTargetGridViewModel)
            {
                return TargetTemplate;
            }
            else
            {
                return MeasurementsTemplate;
            }
        }
    }
}
