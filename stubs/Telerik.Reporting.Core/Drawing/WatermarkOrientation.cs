// Stand-in for the reporting engine's watermark text orientation (Telerik.Reporting.Drawing.WatermarkOrientation); only the values the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing
{
    public enum WatermarkOrientation
    {
        Horizontal,
        Vertical,
        Diagonal
    }
}
