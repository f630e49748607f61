using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        #region Fields


        #endregion

        #region Private Methods

        /// <summary>
        /// Nothing is imported when the file or its point list is absent.
        /// </summary>
        private void ProcessTechnicalPoints()
        {
            if (rawHexagonLandXml != null)
            {
                HexagonLandXMLPoint[] points = rawHexagonLandXml.Point;
                if (points != null)
                {
                    foreach (HexagonLandXMLPoint hexagonPoint in points)
                    {
                        this.GetAndProcessTechnicalPoint(hexagonPoint);
                    }
                }
            }
        }

        private void ProcessTechnicalPoint(ITechnicalPoint technicalPoint, HexagonLandXMLPoint hexagonPoint)
        {
            PointRole role;
            // When no subclass is given, the role comes from the name alone. The subclass field is
            // read only when its Specified flag is set.
            if (hexagonPoint.subclassSpecified == false)
            {
#if OTHER_DOMAIN_VERSION // CS1503
                role = ToPointRole(hexagonPoint.name);
#endif
            }
            else
            {
#if OTHER_DOMAIN_VERSION // CS1503
                role = ToPointRole(hexagonPoint.name, hexagonPoint.subclass);
#endif
            }

            // The default role means no role could be derived, so the point keeps the role it
            // already has.
#if OTHER_DOMAIN_VERSION // CS0165
            if (role != default(PointRole))
            {
                technicalPoint.Role = role;
            }
#endif

            // Positions of any other type are skipped: no coordinates, subclass trimming or
            // description are applied, although codes, annotations and images still are.
            Position point = technicalPoint.Position as Position;

            if (point != null && hexagonPoint.Coordinates != null)
            {
                CoordinateTypeCoordinates coordinates = (CoordinateTypeCoordinates)hexagonPoint.Coordinates;
#if OTHER_DOMAIN_VERSION // GetCoordinateReferenceSystem (guarded above)
                point.CRS = GetCoordinateReferenceSystem(coordinates);
#endif
#if OTHER_DOMAIN_VERSION // GetGeodeticDatum (guarded above)
                Alrinor.Sprout.Dom.GeodeticDatumKind datum = GetGeodeticDatum(hexagonPoint.Coordinates);
#endif
                // Only WGS84 and local datums yield a position. Any other datum leaves the point
                // with a CRS but no coordinates, and the WGS84 branch reads only Cartesian and
                // ellipsoidal forms.
#if OTHER_DOMAIN_VERSION // datum (guarded above), kind (guarded above)
                if (datum == Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84)
                {
                    CoordSysKind kind = GetCoordSysKind(hexagonPoint.Coordinates);
                    if (kind == CoordSysKind.Cartesian)
                    {
                        ProcessPosition(point, coordinates.WGS84.Cartesian);
                    }
                    else if (kind == CoordSysKind.Ellipsoidal)
                    {
                        ProcessPosition(point, coordinates.WGS84.Geodetic);
                    }
                }
                else if (datum == Alrinor.Sprout.Dom.GeodeticDatumKind.Local)
                {
                    CoordSysKind kind = GetCoordSysKind(hexagonPoint.Coordinates);
                    switch (kind)
                    {
                        case CoordSysKind.Cartesian:
                            ProcessPosition(point, coordinates.Local.Cartesian);
                            break;
                        case CoordSysKind.Ellipsoidal:
                            ProcessPosition(point, coordinates.Local.Geodetic);
                            break;
                        case CoordSysKind.Grid:
                            ProcessPosition(point, coordinates.Local.Grid, GetCoordSysKind(hexagonPoint.Coordinates));
                            break;
                        // Vertical coordinates are read from the local Grid element, with the kind
                        // passed along so the position reader can tell them apart from a full grid
                        // position.
                        case CoordSysKind.Vertical:
                            ProcessPosition(point, coordinates.Local.Grid, GetCoordSysKind(hexagonPoint.Coordinates));
                            break;
                        default:
                            break;
                    }
                }
#endif

                // The subclass trimming runs after the position is read, because reading the
                // coordinates can fill in axes that the subclass then clears.
                if (hexagonPoint.subclassSpecified)
                {
                    SubClassType subclass = hexagonPoint.subclass;
                    if (subclass == SubClassType.heightOnly)
                    {
                        if (point.HasXY())
                        {
                            // A height-only point keeps only its height: X and Y become NaN and
                            // the dimension drops to 1D, so later code sees no horizontal
                            // position.
                            point.X = double.NaN;
                            ((Point3)point).Y = double.NaN;
                            point.Dimension = DimensionKind.Point1D;
                        }
                    }
                    else if (subclass == SubClassType.positionOnly)
                    {
                        // A position-only point drops its height and becomes 2D, mirroring the
                        // height-only case.
#if OTHER_DOMAIN_VERSION // Position.HasHeight, Position.Height
                        if (point.HasHeight())
                        {
                            point.Height = double.NaN;
                            point.Dimension = DimensionKind.Point2D;
                        }
#endif
                    }
                }
            }

            if (hexagonPoint.desc != null && point != null)
            {
#if OTHER_DOMAIN_VERSION // Position.Description
                point.Description = hexagonPoint.desc;
#endif
            }

            if (hexagonPoint.PointCode != null)
            {
                this.ProcessPointCodes(technicalPoint, hexagonPoint.PointCode);
            }

            if (hexagonPoint.Annotations != null)
            {
                ProcessAnnotations(technicalPoint, hexagonPoint.Annotations);
            }

            if ((hexagonPoint.OnboardImages != null) && hexagonPoint.OnboardImages.Any())
            {
                foreach (DocFileRef docFileRef in hexagonPoint.OnboardImages)
                {
                    Image image = GetOrCreateImage(docFileRef);
                    // Images that can't be resolved are skipped, so one bad reference does not
                    // stop the rest from being linked.
                    if (image == null)
                    {
                        continue;
                    }
#if OTHER_DOMAIN_VERSION // Image.Target
                    image.Target = (TechnicalPoint)technicalPoint;
#endif
                }
            }
        }

        #endregion
    }
}
