// Stand-in for the reporting engine's output formats of the image renderers (FormatEncoding); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.ImageRendering
{
    internal enum FormatEncoding
    {
        BMP,
        EMF,
        GIF,
        JPEG,
        PNG,
        TIFF,
        PDF,
        RTF
    }
}
