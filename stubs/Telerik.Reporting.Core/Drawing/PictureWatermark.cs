// Stand-in for the reporting engine's picture watermark of a page (Telerik.Reporting.Drawing.PictureWatermark); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class PictureWatermark
    {
        public object Image { get; set; }
    }
}
