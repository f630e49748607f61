using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the application-results container only when it is missing, so repeated calls
        /// keep results already added.
        /// </summary>
        private void CreateHexagonApplicationResults()
        {
            if (this.rawHexagonLandXml.ApplicationResults == null)
                this.rawHexagonLandXml.ApplicationResults = new HexagonLandXMLApplicationResults();
        }

        /// <summary>
        /// Builds the exchange record for one point, or returns null when the point has no
        /// reference, no usable position, or an unsupported WGS84 coordinate system kind.
        /// </summary>
        private HexagonLandXMLPoint CreateHexagonLandXMLPoint(ITechnicalPoint technicalPoint)
        {
#if OTHER_DOMAIN_VERSION // LandXmlNamespace (guarded above)
            if (technicalPoint == null)
                throw new ArgumentNullException(LandXmlNamespace.CoordinateGeometry);
#endif

            string cgPointRef;
            // The point is passed by ref and may be replaced by this call, so every later read,
            // including the image lookup, uses the point it returns. A point without a reference
            // is skipped and yields null.
            if (TryGetCgPointReference(ref technicalPoint, out cgPointRef) == false)
                return null;

            CoordinateTypeCoordinatesWGS84 coordinateTypeCoordinatesWGS84 = null;
            CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal = null;

            HexagonLandXMLPoint hexagonLandXMLPoint = new HexagonLandXMLPoint
            {
                cgPointRef = cgPointRef,
#if OTHER_DOMAIN_VERSION // ToPointClass (guarded above)
                @class = ToPointClass(technicalPoint.PointRole),
#endif
                lineworkFlag = GetDisplayLinework(technicalPoint)
            };

            SubClassType subClass;

            // Without technical data the point falls back to position-only, though a
            // reduced-dimension position below can still change this.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.TechnicalData, ToHexagonPointCategory (guarded above)
            if (technicalPoint.TechnicalData != null)
            {
                subClass = ToHexagonPointCategory(technicalPoint.TechnicalData.PointCategory);
            }
            else
            {
                subClass = SubClassType.positionOnly;
            }
#endif

            IAbstractPoint abstractPoint = technicalPoint as IAbstractPoint;
            var codeInstances = abstractPoint != null ? abstractPoint.CodeInstances : null;
            if (codeInstances != null && codeInstances.Any())
            {
                // Only the first code instance is exported; any further codes are dropped.
                hexagonLandXMLPoint.PointCode = CreatePointCode(codeInstances.FirstOrDefault());
            }
            else
            {
                hexagonLandXMLPoint.PointCode = null;
            }

            if (technicalPoint.Info != null)
            {
                // A non-empty note is written twice: as the code description when a code exists,
                // and as the point info.
                if (hexagonLandXMLPoint.PointCode != null && !string.IsNullOrEmpty(technicalPoint.Info.Note))
                {
                    hexagonLandXMLPoint.PointCode.codeDescription = technicalPoint.Info.Note;
                }

                if (!string.IsNullOrEmpty(technicalPoint.Info.Note))
                {
#if OTHER_DOMAIN_VERSION // HeXml15FileExport.currentDataContext, HexagonLandXMLPoint.Info, IPointInfo.ToLandXmlInfo
                    hexagonLandXMLPoint.Info = technicalPoint.Info.ToLandXmlInfo(this.currentDataContext);
#endif
                }
            }

            var position = technicalPoint.Position;

            if (position != null)
            {
                // A position with neither XY nor Z has nothing to export, so the whole point is
                // skipped instead of writing an empty record.
                if (!position.HasXY() && !position.HasZ())
                    return null;

                // For reduced-dimension points the dimension overrides the category: D1 becomes
                // position-only and D4 becomes height-only. Any other dimension keeps the category
                // found above.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.IsReducedDimension
                if (technicalPoint.IsReducedDimension())
                {
                    DimensionKind dimension = position.GetDimension();
                    switch (dimension)
                    {
                        case DimensionKind.D1:
                            subClass = SubClassType.positionOnly;
                            break;
                        case DimensionKind.D4:
                            subClass = SubClassType.heightOnly;
                            break;
                    }
                }
#endif

                var geodeticCrs = position.CRS;

                if (geodeticCrs != null)
                {
                    // Quality is still set further down when this returns null; only the
                    // coordinate blocks depend on it.
                    hexagonLandXMLPoint.Coordinates = CreateCoordinateTypeCoordinates(geodeticCrs);

                    if (hexagonLandXMLPoint.Coordinates != null)
                    {
                        if (geodeticCrs.GeodeticDatum == Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84)
                        {
                            coordinateTypeCoordinatesWGS84 = new CoordinateTypeCoordinatesWGS84();

#if OTHER_DOMAIN_VERSION // CKxel (guarded above), ICoordinateReferenceSystem.CoordinateSystemKind
                            switch (geodeticCrs.CoordinateSystemKind)
                            {
                                case CoordinateSystemKind.Cartesian:
                                    {
                                        coordinateTypeCoordinatesWGS84.Cartesian = CreateCartesianCoordinateType(position);
                                        // The conversion works on a copy so the point's own
                                        // position stays Cartesian. The geodetic form is added
                                        // only when the conversion succeeds, so a failure leaves
                                        // Cartesian alone.
                                        var cartesianPosition = new Position(position);
                                        if (PositionExtensions.ConvertWGS84CartesianToEllipsoidal(cartesianPosition))
                                        {
                                            coordinateTypeCoordinatesWGS84.Geodetic =
                                                CreateCoordinateTypeCoordinatesWgs84Geodetic(cartesianPosition);
                                        }
                                        break;
                                    }
                                case CoordinateSystemKind.Ellipsoidal:
                                    {
                                        coordinateTypeCoordinatesWGS84.Geodetic =
                                            CreateCoordinateTypeCoordinatesWgs84Geodetic(position);
                                        // Same as the Cartesian case in reverse: convert a copy
                                        // and add Cartesian only on success.
                                        var ellipsoidalPosition = new Position(position);
                                        if (PositionExtensions.ConvertWGS84EllipsoidalToCartesian(ellipsoidalPosition))
                                        {
                                            coordinateTypeCoordinatesWGS84.Cartesian =
                                                CreateCartesianCoordinateType(ellipsoidalPosition);
                                        }
                                        break;
                                    }
                                // A WGS84 position that is neither Cartesian nor ellipsoidal is
                                // logged and the whole point is dropped, not exported without
                                // coordinates.
                                default:
                                    LandXmlFileExport.Logger.Warn(CKxel.I18N.LandXmlExportGeodeticDatumWarning, technicalPoint, geodeticCrs.GeodeticDatum, geodeticCrs.CoordinateSystemKind);
                                    return null;
                            }
#endif

                            // WGS84 points also get local values, derived through the workspace
                            // transformations. This is null when none can be derived.
                            coordinateTypeCoordinatesLocal = CreateLocalCoordinateType(technicalPoint);
                        }
                        else if (geodeticCrs.GeodeticDatum == Alrinor.Sprout.Dom.GeodeticDatumKind.Local)
                        {
                            coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();

#if OTHER_DOMAIN_VERSION // I18N (guarded above), ICoordinateReferenceSystem.CoordinateSystemKind, LandXmlNamespace (guarded above)
                            switch (geodeticCrs.CoordinateSystemKind)
                            {
                                case CoordinateSystemKind.Undefined:
                                    // An undefined kind keeps an empty local block rather than
                                    // failing.
                                    break;
                                case CoordinateSystemKind.Cartesian:
                                    coordinateTypeCoordinatesLocal.Cartesian = CreateCartesianCoordinateType(position);
                                    // The ref overload fills only slots that are still empty, so
                                    // the Cartesian value taken directly from the position is kept
                                    // and only the other forms are derived.
                                    CreateLocalCoordinateType(technicalPoint, ref coordinateTypeCoordinatesLocal);
                                    break;
                                case CoordinateSystemKind.Ellipsoidal:
                                    coordinateTypeCoordinatesLocal.Geodetic = CreateGeodeticCoordinateType(position);
                                    CreateLocalCoordinateType(technicalPoint, ref coordinateTypeCoordinatesLocal);
                                    break;
                                // Grid positions get no derived values. Geodetic and Cartesian are
                                // cleared so only the grid form is written.
                                case CoordinateSystemKind.Projected:
                                case CoordinateSystemKind.Grid:
                                    coordinateTypeCoordinatesLocal.Grid = CreateGridCoordinateType(position);
                                    coordinateTypeCoordinatesLocal.Geodetic = null;
                                    coordinateTypeCoordinatesLocal.Cartesian = null;
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(LandXmlNamespace.CoordinateGeometry,
                                        I18N.LandXml.Message.MSG_8796.FormatWith());
                            }
#endif
                        }

                        // For a datum other than WGS84 or Local, both blocks stay null and the
                        // record carries no coordinate values.
                        hexagonLandXMLPoint.Coordinates.WGS84 = coordinateTypeCoordinatesWGS84;
                        hexagonLandXMLPoint.Coordinates.Local = coordinateTypeCoordinatesLocal;
                    }

                    SetPointQuality(hexagonLandXMLPoint, CreatePointQuality(technicalPoint));
                }
            }

            // The default value is not written. Setting the Specified flag is what makes the
            // serializer emit subClass.
#if OTHER_DOMAIN_VERSION // CS0165
            if (subClass != default(SubClassType))
            {
                hexagonLandXMLPoint.subclassSpecified = true;
                hexagonLandXMLPoint.subclass = subClass;
            }
#endif

            // Images are looked up by the point returned from the reference lookup. Points without
            // entries get no image list.
            if (this.assignedImages != null && this.assignedImages.TryGetValue(technicalPoint, out var images))
            {
                List<DocFileRef> docFiles = new List<DocFileRef>(images.Count);
                docFiles.AddRange(images.Select(ToDocFileRef));
                hexagonLandXMLPoint.OnboardImages = docFiles.ToArray();
            }

            return hexagonLandXMLPoint;
        }

        /// <summary>
        /// Adds derived local grid, geodetic and Cartesian values only where the block does not
        /// already hold one, so values taken directly from the position take priority. A null block
        /// is created first.
        /// </summary>
        private void CreateLocalCoordinateType(ITechnicalPoint technicalPoint,
            ref CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal)
        {
            if (coordinateTypeCoordinatesLocal == null)
                coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();

#if OTHER_DOMAIN_VERSION // CS1503, DataContext.Workspace
            ExtendedPosition extendedPosition =
                new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider,
                    DataContext.Workspace);
#endif

#if OTHER_DOMAIN_VERSION // ExtendedPosition.LocalProjectedPosition
            if (coordinateTypeCoordinatesLocal.Grid == null && extendedPosition.LocalProjectedPosition != null)
            {
                var coor = CreateGridCoordinateType(extendedPosition.LocalProjectedPosition);
                coordinateTypeCoordinatesLocal.Grid = coor;
            }
#endif

#if OTHER_DOMAIN_VERSION // extendedPosition (guarded above)
            if (coordinateTypeCoordinatesLocal.Geodetic == null && extendedPosition.LocalEllipsoidalPosition != null)
            {
                coordinateTypeCoordinatesLocal.Geodetic =
                    CreateGeodeticCoordinateType(extendedPosition.LocalEllipsoidalPosition);
            }
#endif

#if OTHER_DOMAIN_VERSION // extendedPosition (guarded above)
            if (coordinateTypeCoordinatesLocal.Cartesian == null && extendedPosition.LocalCartesianPosition != null)
            {
                coordinateTypeCoordinatesLocal.Cartesian =
                    CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
            }
#endif
        }

        /// <summary>
        /// Builds a local block from whatever derived positions exist. It returns null, not an
        /// empty block, when none of the three can be derived.
        /// </summary>
        private CoordinateTypeCoordinatesLocal CreateLocalCoordinateType(ITechnicalPoint technicalPoint)
        {
            CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal = null;
#if OTHER_DOMAIN_VERSION // DataContext.Workspace
            ExtendedPosition extendedPosition =
                new ExtendedPosition(technicalPoint, (OrdinateProvider) this.DataContext.OrdinateProvider,
                    (ITransformationSetProvider) this.DataContext.Workspace);
#endif

#if OTHER_DOMAIN_VERSION // ExtendedPosition.LocalProjectedPosition
            if (extendedPosition.LocalProjectedPosition != null)
            {
                CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal2 =
                    new CoordinateTypeCoordinatesLocal();
                var coor = CreateGridCoordinateType(extendedPosition.LocalProjectedPosition);
                coordinateTypeCoordinatesLocal2.Grid = coor;
                coordinateTypeCoordinatesLocal = coordinateTypeCoordinatesLocal2;
            }
#endif

#if OTHER_DOMAIN_VERSION // extendedPosition (guarded above)
            if (extendedPosition.LocalEllipsoidalPosition != null)
            {
                if (coordinateTypeCoordinatesLocal == null)
                    coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                coordinateTypeCoordinatesLocal.Geodetic =
                    CreateGeodeticCoordinateType(extendedPosition.LocalEllipsoidalPosition);
            }
#endif

#if OTHER_DOMAIN_VERSION // extendedPosition (guarded above)
            if (extendedPosition.LocalCartesianPosition != null)
            {
                if (coordinateTypeCoordinatesLocal == null)
                    coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                coordinateTypeCoordinatesLocal.Cartesian =
                    CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
            }
#endif

            return coordinateTypeCoordinatesLocal;
        }
    }
}
