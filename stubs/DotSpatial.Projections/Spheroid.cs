// Stand-in for DotSpatial.Projections.Spheroid: the reference ellipsoid of a datum.
namespace DotSpatial.Projections
{
    public class Spheroid
    {
        public Spheroid(double equatorialRadius)
        {
            this.EquatorialRadius = equatorialRadius;
        }

        public double EquatorialRadius { get; }

        public string Name { get; set; }

        public double InverseFlattening { get; set; } = double.NaN;

        public double PolarRadius { get; set; } = double.NaN;
    }
}
