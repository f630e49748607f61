// Stand-in for the reporting engine's segment of a shape outline (Telerik.Reporting.Drawing.Shapes.IShapeSegment); only the members the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing.Shapes
{
    public interface IShapeSegment
    {
    }
}
