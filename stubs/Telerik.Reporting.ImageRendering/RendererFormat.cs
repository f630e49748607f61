// Stand-in for the reporting engine's renderer kinds (RendererFormat); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.ImageRendering
{
    internal enum RendererFormat
    {
        IMAGE,
        PDF,
        RTF
    }
}
