using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using LandXmlVersion18 = HeXml.V18;

    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the grid block for a position whose CRS is Grid or LocalGrid; returns null when
        /// the CRS is missing or of any other kind, so callers can assign the result directly.
        /// </summary>
        private LandXmlVersion18.GridCoordinateType CreateGridCoordinateType(IPosition position)
        {
            ICoordinateReferenceSystem iCoordinateReferenceSystem = position.CRS;
            LandXmlVersion18.GridCoordinateType gridCoordinateType;

            if (iCoordinateReferenceSystem is null)
                return null;
            if (iCoordinateReferenceSystem.CoordinateSystem == CoordinateSystemKind.Grid)
                gridCoordinateType = new LandXmlVersion18.GridCoordinateType();
            else if (iCoordinateReferenceSystem.CoordinateSystem == CoordinateSystemKind.LocalGrid)
                gridCoordinateType = new LandXmlVersion18.GridCoordinateType();
            else
                return null;

            // Easting and northing are written only when the position has a horizontal part; a
            // height-only point yields a grid element with just a height.
#if OTHER_DOMAIN_VERSION
            if (position.HasPosition)
            {
                gridCoordinateType.eSpecified = true;
                gridCoordinateType.e = position.X.ToDistanceInUnit(LinearUnit);
                gridCoordinateType.nSpecified = true;
                gridCoordinateType.n = position.Y.ToDistanceInUnit(LinearUnit);
            }
#endif

            // Without a height the element stays 2D; otherwise the height goes to the ellipsoidal
            // or orthometric attribute depending on the CRS height reference, and any other
            // reference writes no height at all.
#if OTHER_DOMAIN_VERSION
            if (!position.HasHeight)
                return gridCoordinateType;
#endif

#if OTHER_DOMAIN_VERSION
            if (iCoordinateReferenceSystem.HeightReference == HeightKind.Ellipsoidal)
            {
                gridCoordinateType.hghtESpecified = true;
                gridCoordinateType.hghtE = position.Z.ToDistanceInUnit(HeightUnit);
            }
            else if (iCoordinateReferenceSystem.HeightReference == HeightKind.Orthometric)
            {
                gridCoordinateType.hghthOSpecified = true;
                gridCoordinateType.hghthO = position.Z.ToDistanceInUnit(HeightUnit);
            }
#endif

            return gridCoordinateType;
        }

        private void CreateHexagonApplicationResults()
        {
            if (rawHexagonLandXml.ApplicationResults is null)
                rawHexagonLandXml.ApplicationResults = new LandXmlVersion18.HexagonLandXMLApplicationResults();
        }

        /// <summary>
        /// Builds one exported point. Returns null when no unique ID can be resolved or when a
        /// WGS84 point is neither cartesian nor geodetic; throws when the point is null or a
        /// local-datum point uses an unsupported coordinate system.
        /// </summary>
        private LandXmlVersion18.HexagonLandXMLPoint CreateHexagonLandXMLPoint(ITechnicalPoint technicalPoint, string uniqueId = null)
        {
            LandXmlVersion18.HexagonLandXMLPoint result;
            LandXmlVersion18.SubClassType subClassType;
            IPosition deviceProviderPosition;
            IList<Image> images;
            ICoordinateReferenceSystem iCoordinateReferenceSystem;
            DimensionKind dimensionKind;
            LandXmlVersion18.CoordinateTypeCoordinatesWGS84 coordinateTypeCoordinatesWGS84;
            LandXmlVersion18.CoordinateTypeCoordinatesLocal localCoordinateType;
            GeodeticDatumKind geodeticDatumKind;
            Position oPosition, position;
            CoordinateSystemKind coordinateSystemKind;
            List<DocFileRef> docFileRefs;

            if (technicalPoint is null)
                throw new ArgumentNullException(nameof(technicalPoint));

            // An explicit uniqueId skips the lookup; otherwise the reference lookup may replace
            // technicalPoint itself through the ref argument, so everything below reads the
            // resolved point.
            if (string.IsNullOrEmpty(uniqueId) && !TryGetCgPointReference(ref technicalPoint, out uniqueId))
                return null;

            LandXmlVersion18.HexagonLandXMLPoint newHexagonLandXMLPoint = new LandXmlVersion18.HexagonLandXMLPoint() { uniqueID = uniqueId };
            newHexagonLandXMLPoint.averageUsage = CreateAverageUsage(technicalPoint.PointRole);
            newHexagonLandXMLPoint.averageUsageSpecified = true;

            newHexagonLandXMLPoint.ignore = !IsPointUsed(technicalPoint);
            newHexagonLandXMLPoint.only2D = false;
            newHexagonLandXMLPoint.displayLinework = GetDisplayLinework(technicalPoint);

            result = newHexagonLandXMLPoint;
            subClassType = CreateSubClassType(technicalPoint.PointRole);

            IAbstractPoint abstractPoint = technicalPoint.AbstractPoint;
            IEnumerable<ICodeInstance> codeInstances = abstractPoint?.CodeInstances;

            // Only the first code instance is exported; further codes on the point are dropped.
            if (codeInstances != null && codeInstances.Any())
                result.PointCode = CreatePointCode(codeInstances.FirstOrDefault());
            else
                result.PointCode = null;

            if (technicalPoint.Annotations != null)
            {
                // The description can only be stored on the point code, so it is lost when the
                // point has no code.
#if OTHER_DOMAIN_VERSION
                if (result.PointCode != null && !string.IsNullOrEmpty(technicalPoint.Annotations.Description))
                    result.PointCode.desc = technicalPoint.Annotations.Description;
#endif

#if OTHER_DOMAIN_VERSION
                if (technicalPoint.Annotations.HasValues)
                    result.Annotations = (LandXmlVersion18.HexagonLandXMLPointAnnotations)CreateHexagonLandXMLPointAnnotations(technicalPoint.Annotations);
#endif
            }

            deviceProviderPosition = technicalPoint.Position;

            if (deviceProviderPosition != null)
            {
                // When enabled, the position's dimension overrides the subclass derived from the
                // point role; dimensions not listed keep the role-based value.
                if (UseDimensionForSubClass(technicalPoint))
                {
                    dimensionKind = deviceProviderPosition.Dimension;
                    switch (dimensionKind)
                    {
                        case DimensionKind.Vector2d:
                            subClassType = LandXmlVersion18.SubClassType.positionOnly;
                            break;

                        case DimensionKind.Vector3d:
                        case DimensionKind.Point3d:
                            subClassType = LandXmlVersion18.SubClassType.positionAndHeight;
                            break;

                        case DimensionKind.Vector1d:
                            subClassType = LandXmlVersion18.SubClassType.heightOnly;
                            break;
                    }
                }

                iCoordinateReferenceSystem = deviceProviderPosition.CRS;

                // Coordinates and quality are written only when there is something to place and a
                // CRS to interpret it; otherwise the point keeps its codes, flags and images but
                // has no coordinates.
#if OTHER_DOMAIN_VERSION
                if ((deviceProviderPosition.HasPosition || deviceProviderPosition.HasHeight) && iCoordinateReferenceSystem != null)
                {
                    result.Coordinates = CreateCoordinateTypeCoordinates(iCoordinateReferenceSystem);

                    if (result.Coordinates != null)
                    {
                        coordinateTypeCoordinatesWGS84 = null;
                        localCoordinateType = null;
                        geodeticDatumKind = iCoordinateReferenceSystem.GeodeticDatum;

                        // For WGS84 the stored representation is written as-is and the other one
                        // is derived from a copy, so the original position is not altered by the
                        // transform. If the transform fails, that part is left empty rather than
                        // failing the export.
                        if (geodeticDatumKind == GeodeticDatumKind.WGS84)
                        {
                            coordinateTypeCoordinatesWGS84 = new LandXmlVersion18.CoordinateTypeCoordinatesWGS84();
                            coordinateSystemKind = iCoordinateReferenceSystem.CoordinateSystem;

                            if (coordinateSystemKind == CoordinateSystemKind.Cartesian)
                            {
                                coordinateTypeCoordinatesWGS84.Cartesian = CreateCartesianCoordinateType(deviceProviderPosition);
                                position = new Position(deviceProviderPosition);
                                if (position.TryTransformToGeodetic())
                                    coordinateTypeCoordinatesWGS84.Geodetic = CreateCoordinateTypeCoordinatesWgs84Geodetic(position);
                                // The local block is filled from the point's extended position, so
                                // a WGS84 point can also carry grid, geodetic and cartesian values
                                // in the local system.
                                localCoordinateType = CreateLocalCoordinateType(technicalPoint);
                            }
                            else if (coordinateSystemKind == CoordinateSystemKind.Geodetic)
                            {
                                coordinateTypeCoordinatesWGS84.Geodetic = CreateCoordinateTypeCoordinatesWgs84Geodetic(deviceProviderPosition);
                                oPosition = new Position(deviceProviderPosition);
                                if (oPosition.TryTransformToCartesian())
                                    coordinateTypeCoordinatesWGS84.Cartesian = CreateCartesianCoordinateType(oPosition);
                                localCoordinateType = CreateLocalCoordinateType(technicalPoint);
                            }
                            else
                            {
                                coordinateTypeCoordinatesWGS84.Cartesian = null;
                                coordinateTypeCoordinatesWGS84.Geodetic = null;
                                LandXmlFileExport.Logger.Warn("Point {0} with geodetic datum {1} and coordinate system {2} cannot be exported", technicalPoint, geodeticDatumKind, coordinateSystemKind);
                                // Returning null here drops the whole point, unlike a local datum
                                // with an unknown system, which throws.
                                return null;
                            }
                        }
                        else if (geodeticDatumKind == GeodeticDatumKind.Local)
                        {
                            localCoordinateType = new LandXmlVersion18.CoordinateTypeCoordinatesLocal();
                            coordinateSystemKind = iCoordinateReferenceSystem.CoordinateSystem;

                            switch (coordinateSystemKind)
                            {
                                // Device coordinates produce an empty local block; no values are
                                // written for them.
                                case CoordinateSystemKind.PhysicalDevice:
                                    break;

                                case CoordinateSystemKind.Cartesian:
                                    localCoordinateType.Cartesian = CreateCartesianCoordinateType(deviceProviderPosition);
                                    // The directly stored representation is set first, so the
                                    // fill-in below only adds the representations that are still
                                    // null and never overwrites it.
                                    CreateLocalCoordinateType(technicalPoint, ref localCoordinateType);
                                    break;

                                case CoordinateSystemKind.Geodetic:
                                    localCoordinateType.Geodetic = CreateGeodeticCoordinateType(deviceProviderPosition);
                                    CreateLocalCoordinateType(technicalPoint, ref localCoordinateType);
                                    break;

                                case CoordinateSystemKind.Grid:
                                case CoordinateSystemKind.LocalGrid:
                                    // Grid positions write only the grid; geodetic and cartesian
                                    // are cleared instead of being derived.
                                    localCoordinateType.Grid = CreateGridCoordinateType(deviceProviderPosition);
                                    localCoordinateType.Geodetic = null;
                                    localCoordinateType.Cartesian = null;
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException(nameof(technicalPoint), "The coordinate system is not supported");
                            }
                        }

                        // For datums other than WGS84 and Local both blocks stay null, and the
                        // coordinates element is written empty.
                        result.Coordinates.WGS84 = coordinateTypeCoordinatesWGS84;
                        result.Coordinates.Local = localCoordinateType;
                    }

                    result.PointQuality = CreatePointQuality(technicalPoint);
                }
#endif
            }

            // The default enum value counts as not set, so the subclass attribute is only emitted
            // for a non-default value.
            if (subClassType != default(LandXmlVersion18.SubClassType))
            {
                result.subclassSpecified = true;
                result.subclass = subClassType;
            }

            // Photos are linked only when an image map exists and has an entry for this exact
            // point instance.
            if (assignedImages != null && assignedImages.TryGetValue(technicalPoint, out images))
            {
                docFileRefs = new List<DocFileRef>(images.Count);
                docFileRefs.AddRange(images.Select(LandXml12FileExport.ToDocFileRef));
                result.DocFileRef = docFileRefs.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Fills any grid, geodetic or cartesian part of the local block that is still null from
        /// the point's extended position; parts already set are kept. Creates the block when null,
        /// which is why it is passed by ref.
        /// </summary>
        private void CreateLocalCoordinateType(ITechnicalPoint technicalPoint, ref LandXmlVersion18.CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal)
        {
            if (coordinateTypeCoordinatesLocal is null)
                coordinateTypeCoordinatesLocal = new LandXmlVersion18.CoordinateTypeCoordinatesLocal();

            // The extended position takes its values from the data context's ordinate and
            // transformation providers; any part it cannot supply is null and is skipped.
#if OTHER_DOMAIN_VERSION
            ExtendedPosition extendedPosition = new ExtendedPosition(technicalPoint, DataContext.OrdinateProvider, (ITransformationSetProvider)DataContext.TransformationProvider);
#endif

#if OTHER_DOMAIN_VERSION
            if (coordinateTypeCoordinatesLocal.Grid is null && extendedPosition.GridPosition != null)
                coordinateTypeCoordinatesLocal.Grid = CreateGridCoordinateType(extendedPosition.GridPosition);
#endif

#if OTHER_DOMAIN_VERSION
            if (coordinateTypeCoordinatesLocal.Geodetic is null && extendedPosition.GeodeticPosition != null)
                coordinateTypeCoordinatesLocal.Geodetic = CreateGeodeticCoordinateType(extendedPosition.GeodeticPosition);
#endif

#if OTHER_DOMAIN_VERSION
            if (coordinateTypeCoordinatesLocal.Cartesian is null && extendedPosition.CartesianPosition != null)
                coordinateTypeCoordinatesLocal.Cartesian = CreateCartesianCoordinateType(extendedPosition.CartesianPosition);
#endif
        }
    }
}
