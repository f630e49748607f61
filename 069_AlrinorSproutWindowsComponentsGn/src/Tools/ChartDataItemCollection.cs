using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    /// <summary>
    /// Represents a collection of data points
    /// </summary>
    public sealed partial class ChartDataItemCollection : Caliburn.Micro.PropertyChangedBase
    {
        #region Fields
        private bool canUpdateStatistics;

        private object chartSeries;

        private Color color;

        private ICommand command;

        private object commandParameter;

        private string commandTitle;

        private string description;

        private bool isEditable;

        private bool isEnabled;

        private bool isSelected;

        private bool isVisible;

        private IComparable max;

        private IComparable maxHorizontalAxis;

        private IComparable maxVerticalAxis;

        private IComparable mean;

        private IComparable min;

        private IComparable minHorizontalAxis;

        private IComparable minVerticalAxis;

        private string name;

        private IComparable sorting;

        private IComparable standardDeviation;

        private object tag;
        private readonly BindableCollection<IChartDataItem> items;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataItemCollection"/> class.
        /// </summary>
        /// <param name="name">Name of the chart data item</param>
        public ChartDataItemCollection(string name)
        {
            this.canUpdateStatistics = true;
            this.isEnabled = true;
            this.isVisible = true;
            this.items = new BindableCollection<IChartDataItem>();

            // Both null and empty are rejected, and both throw ArgumentNullException, which
            // carries a resource text as its parameter name.
            if (string.IsNullOrEmpty(name))
            {
                // The fields above are set before this check, but no instance is returned when it
                // throws.
                throw new ArgumentNullException(Resources.ChartDataItemCollectionNotValidIdentifier);
            }

            this.Name = name;
            // Description starts as a copy of the name and can be changed later on its own; Name
            // has a private setter and stays fixed.
            this.Description = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataItemCollection"/> class.
        /// </summary>
        /// <param name="name">Name of the chart data item</param>
        /// <param name="isVisible">Indicates whether the collection is visible or not</param>
        public ChartDataItemCollection(string name, bool isVisible)
            : this(name)
        {
            // This assignment bypasses the IsVisible setter, so no change notification is raised
            // during construction.
            this.isVisible = isVisible;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets a boolean that indicates whether it's possible to update statistics or not.
        /// </summary>
        public bool CanUpdateStatistics
        {
            get
            {
                return this.canUpdateStatistics;
            }

            set
            {
                // Unlike IsEnabled and IsVisible, this setter raises no property-change
                // notification.
                if (value != this.canUpdateStatistics)
                {
                    this.canUpdateStatistics = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the visual chart series under a chart
        /// </summary>
        public object ChartSeries
        {
            get
            {
                return this.chartSeries;
            }

            set
            {
                this.chartSeries = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the data points
        /// </summary>
        public Color Color
        {
            get
            {
                return this.color;
            }

            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// Gets or sets the command that must be executed double clicking an instance of <see cref="ChartDataItemCollection"/>
        /// </summary>
        public ICommand Command
        {
            get
            {
                return this.command;
            }

            set
            {
                this.command = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter passed to the command 
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return this.commandParameter;
            }

            set
            {
                this.commandParameter = value;
            }
        }

        /// <summary>
        /// Gets or sets the String that is the title of the command
        /// </summary>
        public string CommandTitle
        {
            get
            {
                return this.commandTitle;
            }

            set
            {
                this.commandTitle = value;
            }
        }

        /// <summary>
        /// Gets or sets a description for the <see cref="ChartDataItemCollection"/>
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets whether you can (potentially) edit the data items in this collection.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return this.isEditable;
            }

            set
            {
                this.isEditable = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean that indicates whether the data is enabled or not.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }

            set
            {
                if (value == this.isEnabled)
                {
                    return;
                }

                this.isEnabled = value;
                this.NotifyOfPropertyChange("IsEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a boolean that indicates whether the data comprised in ChartData is selected or not.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                if (value == this.isSelected)
                {
                    return;
                }

                this.isSelected = value;
                // Selection is pushed down to every item whenever it changes, so the items all
                // follow the collection's state; items added later are not updated.
                foreach (var item in this.Items)
                {
                    item.IsSelected = value;
                }

                this.NotifyOfPropertyChange("IsSelected");
            }
        }

        /// <summary>
        /// Gets or sets a boolean that indicates whether the data comprised in ChartData is visible or not.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                // Comparing two booleans with object.Equals boxes both, but the result is the same
                // as comparing them with ==.
                if (object.Equals(value, this.isVisible))
                {
                    return;
                }

                this.isVisible = value;
                // The lambda form produces the same property name as the string form used by the
                // other setters.
                this.NotifyOfPropertyChange(() => this.IsVisible);
            }
        }

        /// <summary>
        /// Gets a list of data points to be drawn in a 2D plot
        /// </summary>
        public BindableCollection<IChartDataItem> Items
        {
            get
            {
                return this.items;
            }
        }

        /// <summary>
        /// Gets or sets the Max value of the data points
        /// </summary>
        public IComparable Max
        {
            get
            {
                return this.max;
            }

            private set
            {
                if (!object.Equals(value, this.max))
                {
                    this.max = value;
                    this.NotifyOfPropertyChange("Max");
                }
            }
        }

        /// <summary>
        /// Gets or sets the max X-Axis value of the data points
        /// </summary>
        public IComparable MaxHorizontalAxis
        {
            get
            {
                return this.maxHorizontalAxis;
            }

            set
            {
                if (!object.Equals(value, this.maxHorizontalAxis))
                {
                    this.maxHorizontalAxis = value;
                    this.NotifyOfPropertyChange("MaxHorizontalAxis");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Max Y-Axis value of the data points
        /// </summary>
        public IComparable MaxVerticalAxis
        {
            get
            {
                return this.maxVerticalAxis;
            }

            set
            {
                if (!object.Equals(value, this.maxVerticalAxis))
                {
                    this.maxVerticalAxis = value;
                    this.NotifyOfPropertyChange("MaxVerticalAxis");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Mean value of the data points
        /// </summary>
        public IComparable Mean
        {
            get
            {
                return this.mean;
            }

            private set
            {
                if (!object.Equals(value, this.mean))
                {
                    this.mean = value;
                    this.NotifyOfPropertyChange("Mean");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Min value of the data points
        /// </summary>
        public IComparable Min
        {
            get
            {
                return this.min;
            }

            private set
            {
                if (object.Equals(value, this.min))
                {
                    return;
                }

                this.min = value;
                this.NotifyOfPropertyChange("Min");
            }
        }

        /// <summary>
        /// Gets or sets the Min X-Axis value of the data points
        /// </summary>
        public IComparable MinHorizontalAxis
        {
            get
            {
                return this.minHorizontalAxis;
            }

            set
            {
                if (!object.Equals(value, this.minHorizontalAxis))
                {
                    this.minHorizontalAxis = value;
                    this.NotifyOfPropertyChange("MinHorizontalAxis");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Min Y-Axis value of the data points
        /// </summary>
        public IComparable MinVerticalAxis
        {
            get
            {
                return this.minVerticalAxis;
            }

            set
            {
                if (object.Equals(value, this.minVerticalAxis))
                {
                    return;
                }

                this.minVerticalAxis = value;
                this.NotifyOfPropertyChange("MinVerticalAxis");
            }
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="ChartDataItemCollection"/>
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the object that is used when sorting models.
        /// </summary>
        public IComparable Sorting
        {
            get
            {
                return this.sorting;
            }

            set
            {
                this.sorting = value;
            }
        }

        /// <summary>
        /// Gets or sets the Standard Deviation value of the data points
        /// </summary>
        public IComparable StandardDeviation
        {
            get
            {
                return this.standardDeviation;
            }

            private set
            {
                if (object.Equals(value, this.standardDeviation))
                {
                    return;
                }

                this.standardDeviation = value;
                this.NotifyOfPropertyChange("StandardDeviation");
            }
        }

        /// <summary>
        /// Gets or sets a object for custom data.
        /// </summary>
        public object Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Add a new item to the <see cref="Items"/> list of the <see cref="ChartDataItemCollection"/> 
        /// </summary>
        /// <param name="newItem">The item to add to the <see cref="Items"/> list</param>
        /// <param name="isNotifying">Indicates whether notificationsof the item must be sent or not</param>
        public void Add(IChartDataItem newItem, bool isNotifying = false)
        {
            // The previous notification state is saved and restored, so by default an item is
            // added without a collection-changed event. If Add throws, the restore below does not
            // run.
            var wasNotifying = this.Items.IsNotifying;

            this.Items.IsNotifying = isNotifying;
            this.Items.Add(newItem);
            this.Items.IsNotifying = wasNotifying;
        }

        /// <summary>
        /// Clears the collection
        /// </summary>
        public void Clear()
        {
            this.Items.Clear();
            // The series reference is dropped together with the items. The computed statistics are
            // not reset here and keep their last values until UpdateStatistics runs again.
            this.ChartSeries = null;
        }

        /// <summary>
        /// Updates the collection statistics
        /// </summary>
        /// <param name="minXValue">Min-value of the horizontal axis</param>
        /// <param name="maxXValue">Max-value of the horizontal axis</param>
        /// <param name="minYValue">Min-value of the vertical axis</param>
        /// <param name="maxYValue">Max-value of the vertical axis</param>
        /// <param name="initialize">Indicates whether this method is being called during the initialization</param>
        public void UpdateStatistics(IComparable minXValue, IComparable maxXValue, IComparable minYValue, IComparable maxYValue, bool initialize)
        {
            // When this flag is cleared the method leaves Min, Max, Mean and StandardDeviation
            // exactly as they were.
            if (!this.CanUpdateStatistics)
            {
                return;
            }

            // A disabled collection publishes NaN instead of leaving stale values, so bound
            // displays can tell it apart from real results.
            if (!this.IsEnabled)
            {
                // Assigning a double to these IComparable properties boxes it. The setters compare
                // with object.Equals, and a boxed NaN equals another NaN, so repeated NaN
                // assignments raise no further notifications.
                this.Min = double.NaN;
                this.Max = double.NaN;
                this.Mean = double.NaN;
                this.StandardDeviation = double.NaN;
                return;
            }

            double min;
            double max;
            double mean;
            double sumOfSquares;

            // Only ChartDataItem<DateTime, double?> points count; items of any other type are
            // skipped without error, so a collection holding only other types reports NaN for
            // every statistic.
            var itemList = new List<ChartDataItem<DateTime, double?>>();

            // Starting at the infinities means the first counted value replaces both bounds. For
            // values 3, 1 and 5 the result is min 1 and max 5.
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            mean = 0;

            foreach (var item in this.Items)
            {
                var chartDataItem = item as ChartDataItem<DateTime, double?>;

                if (chartDataItem == null)
                {
                    continue;
                }

                var yValue = chartDataItem.YValue;
                if (yValue.HasValue == false)
                {
                    continue;
                }

                // During initialization the range arguments are not read at all, so they may be
                // null; every point with a Y value is counted.
                if (!initialize)
                {
                    var dateTime = chartDataItem.XValue;
                    // The bounds are inclusive: a point exactly on minXValue or maxXValue is kept.
                    // CompareTo takes an object here, so the bounds need to be DateTime values for
                    // this comparison to work.
                    if (dateTime.CompareTo(minXValue) < 0 || dateTime.CompareTo(maxXValue) > 0)
                    {
                        continue;
                    }

                    var verticalValue = yValue.Value;
                    // Same inclusive check on the vertical axis; minYValue and maxYValue need to
                    // be doubles for Double.CompareTo to accept them.
                    if (verticalValue.CompareTo(minYValue) < 0 || verticalValue.CompareTo(maxYValue) > 0)
                    {
                        continue;
                    }
                }

                itemList.Add(chartDataItem);

                // When a raw value is present and not NaN it is used instead of YValue. The range
                // filter above still tests YValue, so a point is kept or dropped by its displayed
                // value even when its raw value lies outside the range.
                var rawValue = chartDataItem.YRawValue;
                double value;
                if (rawValue.HasValue && !double.IsNaN(rawValue.Value))
                {
                    value = rawValue.Value;
                }
                else
                {
                    value = yValue.Value;
                }

                min = min < value ? min : value;
                max = max > value ? max : value;
                // At this point mean holds a running sum; it becomes the average only after the
                // division below.
                mean = mean + value;
            }

            // Nothing passed the filters, so NaN is published instead of the infinities and the
            // zero left from initialization.
            if (itemList.Count == 0)
            {
                this.Min = double.NaN;
                this.Max = double.NaN;
                this.Mean = double.NaN;
                this.StandardDeviation = double.NaN;
                return;
            }

            this.Min = min;
            this.Max = max;

            mean = mean / itemList.Count;
            this.Mean = mean;

            sumOfSquares = 0;
            foreach (var dataItem in itemList)
            {
                // This must pick the value the same way as the first pass, otherwise the
                // deviations would be measured against a mean built from different numbers.
                var rawValue = dataItem.YRawValue;
                double deviation;
                if (rawValue.HasValue && !double.IsNaN(rawValue.Value))
                {
                    deviation = rawValue.Value - mean;
                }
                else
                {
                    var yValue = dataItem.YValue;
                    // This fallback to zero is never reached, because only items with a Y value
                    // were added to the list.
                    deviation = yValue.HasValue ? yValue.Value - mean : 0;
                }

                sumOfSquares = sumOfSquares + (deviation * deviation);
            }

            // Population standard deviation: the sum of squares is divided by the count, not by
            // count minus one. For values 2, 4 and 6 the mean is 4, the sum of squares is 8, and
            // the result is sqrt(8 / 3), about 1.63.
            this.StandardDeviation = System.Math.Sqrt(sumOfSquares / itemList.Count);
        }
        #endregion
    }
}
