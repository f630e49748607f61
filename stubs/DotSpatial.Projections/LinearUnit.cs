// Stand-in for DotSpatial.Projections.LinearUnit: the length unit of a projected system and its size in metres.
namespace DotSpatial.Projections
{
    public class LinearUnit
    {
        public string Name { get; set; }

        public double Meters { get; set; }
    }
}
