using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Data.LandXml.Base;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        private void ProcessTechnicalPoint(
            ITechnicalPoint technicalPoint,
            HexagonLandXMLPoint hexagonPoint)
        {
            PointRole pointRole;

            // The subclass takes part in the role mapping only when the file marks it as
            // specified; otherwise its default value would be read as real data.
            if (hexagonPoint.subClassSpecified)
            {
                pointRole = ToPointRole(
                    hexagonPoint.PointRole,
                    hexagonPoint.subClass);
            }
            else
            {
                pointRole = ToPointRole(
                    hexagonPoint.PointRole);
            }

            // Unknown means no mapping was found, so the role already on the point is kept rather
            // than overwritten.
            if (pointRole != PointRole.Unknown)
            {
                technicalPoint.PointRole = pointRole;
            }

            #region Position

            if (hexagonPoint.Coordinates != null)
            {
                CoordinateTypeCoordinates coordinates =
                    hexagonPoint.Coordinates;

#if OTHER_DOMAIN_VERSION
                Position position = technicalPoint.
                    Shape as Position;
#endif

                // Only shapes that are a Position get coordinates; for any other shape type the
                // whole position step is skipped.
#if OTHER_DOMAIN_VERSION
                if (position != null)
                {
#if OTHER_DOMAIN_VERSION
                    position.TimeStamp =
                        coordinates.timeStamp;
#endif

                    GeodeticDatumKind geodeticDatum =
                        hexagonPoint.Coordinates.
                        geodeticDatum;

                    // WGS84 points use the original coordinate system kind to choose a source:
                    // Unknown reads the Local block as Cartesian and Ellipsoidal reads the WGS84
                    // block as geodetic. Any other kind leaves the position unchanged.
                    if (geodeticDatum == GeodeticDatumKind.WGS84)
                    {
                        CoordSysKind coordSysKind =
                            hexagonPoint.
                            Coordinates.
                            originalCoordSysKind;

                        if (coordSysKind == CoordSysKind.Unknown)
                        {
                            ProcessPosition(position,
                                coordinates.
                                Local.
                                ToCartesianType());
                        }
                        else if (coordSysKind == CoordSysKind.Ellipsoidal)
                        {
                            ProcessPosition(position,
                                coordinates.
                                WGS84.
                                ToGeodeticType());
                        }
                    }
                    else if (geodeticDatum == GeodeticDatumKind.Local)
                    {
                        CoordSysKind coordinatesType =
                            hexagonPoint.
                            Coordinates.
                            originalCoordSysKind;

                        // For a local datum, Ellipsoidal, Grid and Vertical all read the Grid
                        // block. Grid and Vertical also pass the original kind so the grid
                        // conversion can tell them apart. Kinds not listed leave the position
                        // unchanged.
                        switch (coordinatesType)
                        {
                            case CoordSysKind.Cartesian:
                                {
                                    ProcessPosition(position,
                                        coordinates.
                                        Local.
                                        ToCartesianType());

                                    break;
                                }
                            case CoordSysKind.Ellipsoidal:
                                {
                                    ProcessPosition(position,
                                        coordinates.
                                        Grid.
                                        ToGeodeticType());

                                    break;
                                }
                            case CoordSysKind.Grid:
                            case CoordSysKind.Vertical:
                                {
                                    ProcessPosition(position,
                                        coordinates.
                                        Grid.
                                        ToGridCoordinateType(),
                                        hexagonPoint.
                                        Coordinates.
                                        originalCoordSysKind);

                                    break;
                                }
                        }
                    }

                    // Runs after the position is filled, so the subclass can clear axes the
                    // coordinate source just set; doing it first would be overwritten.
                    if (hexagonPoint.subClassSpecified)
                    {
                        SubClassType subClass =
                            hexagonPoint.subClass;

                        // A height-only point keeps Z alone. X and Y become NaN and the dimension
                        // drops to 1D, but only if XY were present, so an already-1D position is
                        // left untouched.
                        if (subClass == SubClassType.heightOnly)
                        {
#if OTHER_DOMAIN_VERSION
                            if (position.HasCoordinatesXY())
                            {
                                position.
                                    SetCoordinatesX(
                                        double.NaN);

                                position.
                                    SetCoordinatesY(
                                        double.NaN);

                                position.
                                    Dimension =
                                    DimensionKind.D1;
                            }
#endif
                        }
                        else if (subClass == SubClassType.positionOnly)
                        {
#if OTHER_DOMAIN_VERSION
                            if (position.HasCoordinatesZ())
                            {
                                position.
                                    SetCoordinatesZ(
                                        double.NaN);

                                position.
                                    Dimension =
                                    DimensionKind.D2;
                            }
#endif
                        }
                    }
                }
#endif
            }

            #endregion Position

            if (hexagonPoint.PointCode != null)
            {
                ProcessPointCodes(technicalPoint,
                    hexagonPoint.PointCode);
            }

            if (hexagonPoint.Annotations != null)
            {
                ProcessAnnotations(technicalPoint,
                    hexagonPoint.Annotations);
            }

            // Point codes and annotations are processed before the image step, so the early
            // returns below never skip them.
            IEnumerable<DocFileRef> docFileRefs =
                hexagonPoint.DocFileRef;

            // Only the first document reference is used; any further references on the point are
            // ignored.
            DocFileRef docFileRef = docFileRefs?.
                FirstOrDefault();

            if (docFileRef == null)
            {
                return;
            }

            // No image owner is added when no image comes back.
            Image image = GetOrCreateImage(docFileRef);

            if (image == null)
            {
                return;
            }

            // The cast assumes every technical point handled here is a TechnicalPoint; any other
            // implementation throws InvalidCastException.
            image.AddOwner((TechnicalPoint)technicalPoint);
        }

        private void ProcessTechnicalPoints()
        {
            HexagonLandXML rawLandXml = rawHexagonLandXml;
            HexagonLandXMLPoint[] points = null;

            // A missing document or point list imports nothing and does not throw.
            if (rawLandXml != null)
            {
                points = rawLandXml.Point;
            }

            if (points != null)
            {
                HexagonLandXMLPoint[] rawPoints = points;

                foreach (HexagonLandXMLPoint rawPoint in rawPoints)
                {
                    GetAndProcessTechnicalPoint(rawPoint);
                }
            }
        }

        /// <summary>
        /// Sets are matched by name only, with an ordinal, case-sensitive comparison; two null
        /// names count as equal.
        /// </summary>
        private bool TransformationSetEqualsTransformationSet(
            ITransformationSet transformationSet)
        {
            return string.Equals(
                transformationSet.Name,
                TransformationSet.Name);
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<CurveInfo> CreateCurvesForParcels(CoordGeom c)
        {
#if OTHER_DOMAIN_VERSION
            return CreateCurves(c, CoordGeomKind.Parcel);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private IEnumerable<CurveInfo> CreateCurvesForFeatures(CoordGeom c)
        {
#if OTHER_DOMAIN_VERSION
            return CreateCurves(c, CoordGeomKind.PlanFeature);
#endif
        }
#endif
    }
}
