// Stands in for Telerik's map ZoomRange: the zoom levels between which a map item shows (Empty: all).
namespace Telerik.Windows.Controls.Map
{
    public struct ZoomRange
    {
        public static readonly ZoomRange Empty = new ZoomRange();

        public ZoomRange(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }

        public double Min { get; }

        public double Max { get; }

        public bool IsEmpty => this.Min == 0 && this.Max == 0;
    }
}
