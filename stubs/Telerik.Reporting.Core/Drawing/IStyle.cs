// Stand-in for the reporting engine's style settings of an element (Telerik.Reporting.Drawing.IStyle); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Drawing
{
    public interface IStyle
    {
        System.Drawing.Color BackgroundColor { get; set; }

        IBackgroundImage BackgroundImage { get; }

        IBorderColor BorderColor { get; }

        IBorderStyle BorderStyle { get; }

        IBorderWidth BorderWidth { get; }

        System.Drawing.Color Color { get; set; }

        IFont Font { get; }

        LineStyle LineStyle { get; set; }

        Unit LineWidth { get; set; }

        IPadding Padding { get; }

        HorizontalAlign TextAlign { get; set; }

        VerticalAlign VerticalAlign { get; set; }

        Unit TextIndent { get; set; }

        ReportObject ReportObject { get; }
    }
}
