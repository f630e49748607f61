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
    }
}
