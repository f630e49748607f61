/*
 * Base for Min and Max. The first value seeds the result and fixes the storage type. Each later
 * value goes to the subclass, which keeps either the current result or the new value based on
 * Compare. Merging feeds the other aggregate's result in as one more value.
 */
using System.Globalization;

namespace Telerik.Reporting.Expressions
{
    internal abstract class CompareAggregate : AggregateFunctionBase
    {
        /// <summary>
        /// Empty means no value has been seen yet. After the first value it holds the widened type
        /// used by every Compare call.
        /// </summary>
        StorageType type = StorageType.Empty;
        protected object result;
		
        protected abstract void ApplyCompareAggregate(object data);
		
        protected CultureInfo Culture
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentCulture;
                // A neutral current culture is replaced by the invariant culture, so comparisons
                // always get a specific culture.
                if ( culture.IsNeutralCulture )
                {
                    return CultureInfo.InvariantCulture;
                }
                return culture;
            }
        }
		
        #region IAggregateFunction Members

        public override object GetValue()
        {
            return this.result;
        }

        protected override void AccumulateOverride(object data)
        {
            // The first value becomes the result without any comparison, and its type then governs
            // all later comparisons.
            if ( this.type == StorageType.Empty )
            {
                this.result = data;
                this.type = AggregatesHelper.ResolveType(data);
            }
            else
            {
                this.ApplyCompareAggregate(data);
            }
        }

        public override void Merge(IAggregateFunction aggregateFunction)
        {
            CompareAggregate min = (CompareAggregate)aggregateFunction;
            // A null result means the other aggregate saw no value, so nothing is merged.
            if ( min.result != null )
            {
                this.AccumulateOverride(min.result);
            }
        }

        protected int Compare(object value1, object value2)
        {
            // Min and Max treat a negative result as value1 ordering before value2.
            return Operator.BinaryCompare(value1, value2, this.type, Operator.LessOrEqual, this.Culture);
        }
        #endregion
    }
}
