// Stands in for Telerik.Windows.Controls.GridViewLength of Telerik UI for WPF: a column width, a value with its unit.
namespace Telerik.Windows.Controls
{
    public struct GridViewLength
    {
        public GridViewLength(double value)
            : this(value, GridViewLengthUnitType.Pixel)
        {
        }

        public GridViewLength(double value, GridViewLengthUnitType unitType)
        {
            this.Value = unitType == GridViewLengthUnitType.Auto ? 1.0 : value;
            this.UnitType = unitType;
        }

        public static implicit operator GridViewLength(double value)
        {
            return new GridViewLength(value);
        }

        public double Value { get; }

        public GridViewLengthUnitType UnitType { get; }
    }
}
