/*
 * Chart point that raises change notifications through NotifyPropertyChangedBase. Every setter
 * returns early when the new value matches the stored one, so a write that changes nothing fires
 * no event.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Tx and Ty are unconstrained, so XValue and YValue may hold reference, value or nullable
    /// types.
    /// </summary>
    public class ChartDataItem<Tx, Ty> : NotifyPropertyChangedBase
    {
        private object cachedItem;
        private string name;
        private object valuesItem;
        private Tx xValue;
        private Ty yValue;
        private double? yRawValue;

        public string Name
        {
            get => this.name;

            set
            {
                // Strings compare by value here, so assigning equal text raises nothing.
                if (value == this.name)
                    return;

                this.name = value;
                this.NotifyOfPropertyChange(() => this.Name);
            }
        }

        public Tx XValue
        {
            get => this.xValue;

            set
            {
                // The static object.Equals accepts null on either side and compares value types
                // after boxing.
                if (Equals(value, this.xValue))
                    return;

                this.xValue = value;
                this.NotifyOfPropertyChange(() => this.XValue);
            }
        }

        public Ty YValue
        {
            get => this.yValue;

            set
            {
                if (Equals(value, this.yValue))
                    return;

                this.yValue = value;
                this.NotifyOfPropertyChange(() => this.YValue);
            }
        }

        public double? YRawValue
        {
            get => this.yRawValue;

            set
            {
                // YRawValue is compared with EpsilonEquals rather than Equals, so a change within
                // that extension's tolerance is ignored and raises no notification.
                if (value.EpsilonEquals(this.yRawValue))
                    return;

                this.yRawValue = value;
                this.NotifyOfPropertyChange(() => this.YRawValue);
            }
        }

        public object ValuesItem
        {
            get => this.valuesItem;

            // Only code inside this class can assign ValuesItem; outside callers can only read it.
            private set
            {
                if (Equals(value, this.valuesItem))
                    return;

                this.valuesItem = value;
                this.NotifyOfPropertyChange(() => this.ValuesItem);
            }
        }

        public object CachedItem
        {
            get => this.cachedItem;

            set
            {
                if (Equals(value, this.cachedItem))
                    return;

                this.cachedItem = value;
                this.NotifyOfPropertyChange(() => this.CachedItem);
            }
        }
    }
}
