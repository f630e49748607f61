// Stand-in for the reporting engine's font settings (Telerik.Reporting.Drawing.IFont); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IFont
    {
        bool Bold { get; set; }

        bool Italic { get; set; }

        string Name { get; set; }

        Unit Size { get; set; }

        bool Strikeout { get; set; }

        System.Drawing.FontStyle Style { get; set; }

        bool Underline { get; set; }

        System.Drawing.Font ToGdiFont();
    }
}
