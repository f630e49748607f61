/*
 * Carries the user options for ODA file handling. The constructor presets grid coordinates, the
 * Swiss LV95 datum and orthometric heights, while ExplodeBlockReferences stays false until set.
 */
namespace Alrinor.Sprout.Data.Oda
{
    public sealed class OdaFileOptions
    {
        public Alrinor.Sprout.Dom.CoordinateSystemKind CoordinateSystem { get; set; }

        public Alrinor.Sprout.Dom.GeodeticDatumKind Datum { get; set; }

        public bool ExplodeBlockReferences { get; set; }

        public Alrinor.Sprout.Dom.HeightKind HeightKind { get; set; }

        public OdaFileOptions()
        {
            CoordinateSystem = Alrinor.Sprout.Dom.CoordinateSystemKind.Grid;
            Datum = Alrinor.Sprout.Dom.GeodeticDatumKind.SwissLV95;
            HeightKind = Alrinor.Sprout.Dom.HeightKind.Orthometric;
        }
    }
}
