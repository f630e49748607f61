using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies one exchange-file grid coordinate into the model position and tags its reference
        /// system; only ordinates flagged as specified are written, so absent ones keep their prior
        /// values.
        /// </summary>
        private void ProcessPosition( IPosition position, GridCoordinateType hexagonPosition, CoordSysKind coordSysKind )
        {
#if OTHER_DOMAIN_VERSION
            ICoordinateReferenceSystem crs = position.CoordinateReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION
            if ( crs != null )
            {
                // Any kind other than Vertical is treated as a grid system.
                crs.CoordinateSystem = coordSysKind == CoordSysKind.Vertical ? CoordinateSystemKind.Vertical : CoordinateSystemKind.Grid;
                crs.GeodeticDatum = GeodeticDatumKind.Wgs84;

                // Orthometric height wins over ellipsoidal when both are present; the Z assignment
                // below follows the same order so HeightKind always matches the stored height.
                if ( hexagonPosition.hghthOSpecified )
                {
                    crs.HeightKind = HeightKind.MSL;
                }
                else if ( hexagonPosition.hghthESpecified )
                {
                    crs.HeightKind = HeightKind.Ellipsoidal;
                }
            }
#endif

            if ( hexagonPosition.eSpecified )
            {
                position.X = hexagonPosition.e.ToDistance( LinearUnit );
            }

            if ( hexagonPosition.nSpecified )
            {
                position.Y = hexagonPosition.n.ToDistance( LinearUnit );
            }

            if ( hexagonPosition.hghthOSpecified )
            {
                position.Z = hexagonPosition.hghthO.ToDistance( HeightUnit );
            }
            else if ( hexagonPosition.hghthESpecified )
            {
                position.Z = hexagonPosition.hghthE.ToDistance( HeightUnit );
            }

            // Horizontal counts as defined only when both east and north are present; one alone is
            // not enough.
            if ( coordSysKind == CoordSysKind.Vertical )
            {
                LandXmlFileImport.ProcessUndefinedOrdinates( position,
                                                             hexagonPosition.nSpecified && hexagonPosition.eSpecified,
                                                             hexagonPosition.hghthOSpecified || hexagonPosition.hghthESpecified );
            }
        }
    }
}
