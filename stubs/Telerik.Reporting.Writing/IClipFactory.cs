// Stand-in for the reporting engine's maker of page clips (Telerik.Reporting.Writing.IClipFactory); compiled into the Writing part, only the
// members the parts in this repository use.
using System.Drawing;

namespace Telerik.Reporting.Writing
{
    internal interface IClipFactory
    {
        IPageClip CreateClip(RectangleF clipBounds);
    }
}
