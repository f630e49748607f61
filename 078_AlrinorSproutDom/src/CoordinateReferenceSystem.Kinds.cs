namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// A coordinate reference system made from its three kinds.
    /// </summary>
    public sealed partial class CoordinateReferenceSystem
    {
        public CoordinateReferenceSystem(GeodeticDatumKind geodeticDatum, CoordinateSystemKind coordinateSystem, HeightKind heightKind)
        {
            this.GeodeticDatum = geodeticDatum;
            this.CoordinateSystem = coordinateSystem;
            this.HeightKind = heightKind;
        }
    }
}
