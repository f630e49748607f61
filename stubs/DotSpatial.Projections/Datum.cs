// Stand-in for DotSpatial.Projections.Datum: the datum of a geographic system, holding its spheroid.
namespace DotSpatial.Projections
{
    public class Datum
    {
        public Datum(Spheroid spheroid)
        {
            this.Spheroid = spheroid;
        }

        public Spheroid Spheroid { get; }

        public string Name { get; set; }

        /// <summary>The seven parameters to WGS84 (dx, dy, dz in m, rotations in arc seconds, scale in ppm), if given.</summary>
        public double[] ToWGS84 { get; set; }
    }
}
