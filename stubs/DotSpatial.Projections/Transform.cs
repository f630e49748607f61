// Stand-in for DotSpatial.Projections.Transforms.ITransform: names the projection method of a ProjectionInfo
// (the WKT class name, e.g. Transverse_Mercator).
namespace DotSpatial.Projections
{
    public class Transform
    {
        public string Name { get; set; }
    }
}
