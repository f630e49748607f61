/*
 * Resizes one named column of a grid so that all columns together fill the grid's width whenever
 * the grid's size changes. Attaching subscribes to SizeChanged and detaching unsubscribes. The
 * handler keeps the last seen width in a field and skips the first event and any unchanged width.
 * It then gives the master column whatever width the other columns leave, but never less than its
 * MinWidth. Exceptions are logged at info level and swallowed.
 */
using NLog;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Interactivity;

    using Alrinor.Sprout.Math;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    public class ColumnAutoSizeBehavior : Behavior<GridViewDataControl>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private double oldWidth;

        public string MasterColumnUniqueName { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.SizeChanged += this.OnGridSizeChanged;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.SizeChanged -= this.OnGridSizeChanged;
            base.OnDetaching();
        }

        private void OnGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.MasterColumnUniqueName))
                {
                    double width = this.AssociatedObject.ActualWidth;
                    double previousWidth = this.oldWidth;
                    // The width is stored before the checks, so even a skipped event records it;
                    // the first event after attaching finds previousWidth at 0 and only sets the
                    // field.
                    this.oldWidth = width;

                    if (double.IsNaN(width) || width < 1 || double.IsNaN(previousWidth) || previousWidth < 1)
                    {
                        return;
                    }

                    if (MathPrecision.AlmostEqual(width, previousWidth))
                    {
                        return;
                    }

                    var columns = this.AssociatedObject.Columns.OfType<GridViewColumn>().ToList();

                    // SingleOrDefault throws if two columns share the name, and that exception
                    // ends up in the catch below.
                    var masterColumn = columns.SingleOrDefault(c => c.UniqueName == this.MasterColumnUniqueName);
                    if (masterColumn != null)
                    {
                        // Example: the grid is 800 wide and the columns are 100, 200 and a
                        // 150-wide master; the others sum to 300, so the master gets Max(MinWidth,
                        // 500).
                        double totalWidth = columns.Sum(c => c.ActualWidth) - masterColumn.ActualWidth;
                        masterColumn.Width = System.Math.Max(
                            masterColumn.MinWidth,
                            this.AssociatedObject.ActualWidth - totalWidth);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Info(exception, "Exception in ColumnAutoSizeBehavior::OnGridSizeChanged");
            }
        }
    }
}
