// Stand-in for the reporting engine's point in units (Telerik.Reporting.Drawing.PointU); only the members the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing
{
    public struct PointU
    {
        public PointU(Unit x, Unit y)
        {
            this.X = x;
            this.Y = y;
        }

        public Unit X { get; set; }

        public Unit Y { get; set; }
    }
}
