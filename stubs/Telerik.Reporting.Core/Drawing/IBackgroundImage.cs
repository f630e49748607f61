// Stand-in for the reporting engine's background image settings (Telerik.Reporting.Drawing.IBackgroundImage); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IBackgroundImage
    {
        System.Drawing.Image ImageData { get; set; }

        string MimeType { get; set; }

        BackgroundRepeat Repeat { get; set; }
    }
}
