// Stands in for Telerik.Charting.ValueRange<T> of Telerik UI for WPF: a minimum and a maximum.
namespace Telerik.Charting
{
    public struct ValueRange<T>
    {
        public ValueRange(T minimum, T maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public T Minimum { get; set; }

        public T Maximum { get; set; }
    }
}
