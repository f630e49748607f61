// Stand-in for the reporting engine's output stream that takes the page settings of its page (IRenderStream); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.ImageRendering
{
    internal interface IRenderStream
    {
        Telerik.Reporting.Drawing.PageSettings Info { get; set; }

        void Finish();
    }
}
