// Stands in for SharpDX.Toolkit.Graphics.PrimitiveType: the primitive topologies callers draw with.
namespace SharpDX.Toolkit.Graphics
{
    public enum PrimitiveType
    {
        PointList,
        LineList,
        LineStrip,
        TriangleList,
        TriangleStrip
    }
}
