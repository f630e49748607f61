/*
 * Provides the FormatAggregateResults attached property for GridViewDataControl. The property
 * defaults to false, and its change callback hands the target object and the change data to
 * BehaviorHelper.ReplaceBehaviour for AggregateResultsGridViewDataControlBehaviour.
 */
using System.Windows;
using Alrinor.Sprout.Windows.Controls.Behaviors;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridViewDataControlBehaviour
    {
        public static readonly DependencyProperty FormatAggregateResultsProperty =
            DependencyProperty.RegisterAttached(
                "FormatAggregateResults",
                typeof(bool),
                typeof(GridViewDataControlBehaviour),
                new PropertyMetadata(false, FormatAggregateResultsPropertyChanged));

        /// <summary>
        /// These attributes limit designer display of the property to GridViewDataControl itself,
        /// not its descendants.
        /// </summary>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        [AttachedPropertyBrowsableForType(typeof(GridViewDataControl))]
        public static bool GetFormatAggregateResults(DependencyObject d)
        {
            return (bool)d.GetValue(FormatAggregateResultsProperty);
        }

        public static void SetFormatAggregateResults(DependencyObject d, bool value)
        {
            d.SetValue(FormatAggregateResultsProperty, value);
        }

        private static void FormatAggregateResultsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<AggregateResultsGridViewDataControlBehaviour>(d, e);
        }
    }
}
