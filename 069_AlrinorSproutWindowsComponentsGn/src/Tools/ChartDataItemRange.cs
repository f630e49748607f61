/*
 * Adds high and low Y bounds to a chart point. Each bound raises a change notification only when
 * its value actually changes.
 */
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed partial class ChartDataItemRange<Tx, Ty> : ChartDataItem<Tx, Ty>
    {
        /// <summary>
        /// The bounds are independent: nothing checks their order, and either can be set first.
        /// </summary>
        private Ty yValueHigh;
        private Ty yValueLow;

        public Ty YValueHigh
        {
            get => this.yValueHigh;

            set
            {
                if (Equals(value, this.yValueHigh))
                    return;

                this.yValueHigh = value;
                this.NotifyOfPropertyChange(() => this.YValueHigh);
            }
        }

        public Ty YValueLow
        {
            get => this.yValueLow;

            set
            {
                if (Equals(value, this.yValueLow))
                    return;

                this.yValueLow = value;
                this.NotifyOfPropertyChange(() => this.YValueLow);
            }
        }
    }
}
