// Stand-in for the reporting engine's watermark picture sizing mode (Telerik.Reporting.Drawing.WatermarkSizeMode); only the values the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing
{
    public enum WatermarkSizeMode
    {
        Normal,
        Stretch,
        ScaleProportional
    }
}
