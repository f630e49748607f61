// Stand-in for the reporting engine's straight line shape (Telerik.Reporting.Drawing.Shapes.LineShape); only the members the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing.Shapes
{
    public class LineShape : ShapeBase
    {
    }
}
