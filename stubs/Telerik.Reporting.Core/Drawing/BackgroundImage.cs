// Stand-in for the reporting engine's background image of a style (Telerik.Reporting.Drawing.BackgroundImage); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class BackgroundImage : IBackgroundImage
    {
        public BackgroundImage(ReportObject owner)
        {
        }

        public System.Drawing.Image ImageData { get; set; }

        public string MimeType { get; set; }

        public BackgroundRepeat Repeat { get; set; }
    }
}
