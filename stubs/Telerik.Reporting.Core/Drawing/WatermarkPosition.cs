// Stand-in for the reporting engine's watermark layer position (Telerik.Reporting.Drawing.WatermarkPosition); only the values the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing
{
    public enum WatermarkPosition
    {
        Behind,
        InFront
    }
}
