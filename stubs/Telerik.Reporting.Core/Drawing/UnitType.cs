// Stand-in for the reporting engine's measurement unit kinds (Telerik.Reporting.Drawing.UnitType).
namespace Telerik.Reporting.Drawing
{
    public enum UnitType
    {
        Pixel,
        Point,
        Pica,
        Inch,
        Mm,
        Cm,
    }
}
