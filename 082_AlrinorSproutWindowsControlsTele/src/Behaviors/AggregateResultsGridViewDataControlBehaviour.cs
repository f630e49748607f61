/*
 * Fills in the display text of a grid's aggregate results just before the aggregate collection
 * changes, by matching each result to a column's aggregate function by function name. For each
 * result, the first ConverterBaseColumn whose matching function has not been used yet converts the
 * raw value with the column's converter. If that function has a ResultFormatString, the converted
 * value is then formatted with the invariant culture. Results with no matching column keep
 * whatever formatted value they already had.
 */
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Controls.Telerik.Columns;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Interactivity;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class AggregateResultsGridViewDataControlBehaviour : Behavior<GridViewDataControl>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            // Subscribing here and unsubscribing in OnDetaching ties the handler's lifetime to the
            // attachment.
            AssociatedObject.AggregateResults.CollectionChanging += OnAggregateResultsCollectionChanging;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.AggregateResults.CollectionChanging -= OnAggregateResultsCollectionChanging;
            base.OnDetaching();
        }

        private void OnAggregateResultsCollectionChanging(object sender, CollectionChangingEventArgs e)
        {
            var agrRes = sender as AggregateResultCollection;
            // A sender that is not an AggregateResultCollection, or an empty one, leaves nothing
            // to format.
            if (agrRes == null || agrRes.Count == 0)
            {
                return;
            }

            // Each aggregate function formats at most one result, so two results with the same function name
            // go to different columns.
            var formattedFunctions = new IdentitySet<AggregateFunction>();

            // Iterate on all available aggregate results
            foreach (var aggr in agrRes)
            {
                var functionName = aggr.FunctionName;
                var value = aggr.Value;

                // Iterate on all columns that have this aggregate
                foreach (var col in AssociatedObject.Columns.OfType<ConverterBaseColumn>())
                {
                    if (col.AggregateFunctions.Count == 0)
                    {
                        continue;
                    }

                    // Example: two columns each hold a function named Sum. The first Sum result
                    // takes the first column's function, which is then in the set, so the second
                    // Sum result skips it and lands on the second column. Names are compared
                    // case-sensitively.
                    var func = col.AggregateFunctions.FirstOrDefault(c => string.Equals(c.FunctionName, functionName) && !formattedFunctions.Contains(c));
                    if (func == null)
                    {
                        continue;
                    }

                    var convertedValue = col.GetConvertedValue(value);

                    // Set the formatted value
                    aggr.FormattedValue = !string.IsNullOrEmpty(func.ResultFormatString) ?
                        string.Format(
                            CultureInfo.InvariantCulture,
                            func.ResultFormatString,
                            convertedValue) :
                        convertedValue;

                    // Recording the function keeps it from any later result, and the break keeps
                    // one result from being formatted by several columns.
                    formattedFunctions.Add(func);
                    break;
                }
            }
        }
    }
}
