// Stand-in for DotSpatial.Projections.GeographicInfo: the geographic part (datum) of a projection.
namespace DotSpatial.Projections
{
    public class GeographicInfo
    {
        public GeographicInfo(Datum datum)
        {
            this.Datum = datum;
        }

        public Datum Datum { get; }

        public string Name { get; set; }
    }
}
