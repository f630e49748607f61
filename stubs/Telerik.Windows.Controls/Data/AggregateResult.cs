// Stands in for Telerik.Windows.Data.AggregateResult of Telerik UI for WPF: the value one aggregate function computed.
namespace Telerik.Windows.Data
{
    public class AggregateResult
    {
        private object formattedValue;

        public AggregateResult(string functionName, object value)
        {
            this.FunctionName = functionName;
            this.Value = value;
        }

        public string FunctionName { get; }

        public object Value { get; }

        /// <summary>
        /// Gets or sets the value as the footer shows it; the value itself until one is set.
        /// </summary>
        public object FormattedValue
        {
            get => this.formattedValue ?? this.Value;
            set => this.formattedValue = value;
        }
    }
}
