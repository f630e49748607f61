// Stand-in for the reporting engine's image sizing mode (Telerik.Reporting.Drawing.ImageSizeMode); only the values the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing
{
    public enum ImageSizeMode
    {
        AutoSize,
        Center,
        Normal,
        ScaleProportional,
        Stretch
    }
}
