// Stand-in for the reporting engine's clip of the current page (Telerik.Reporting.Writing.IPageClip); compiled into the Writing part, only the
// members the parts in this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Writing
{
    internal interface IPageClip : IDisposable
    {
        /// <summary>
        /// Cuts the rectangle to the clip where the document cannot clip by itself.
        /// </summary>
        void ApplyClip(ref RectangleF rectangle);
    }
}
