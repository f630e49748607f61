using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

using DataResource = Alrinor.Sprout.Data.LandXml.Properties.DataResource;
using AngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    ///   <para>
    ///  Implements a file export for Landxml 1.2b standard.
    /// </para>
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region Private methods

        /// <summary>
        /// Converts the given <see cref="CoordinateSystems.Transformations.ControlPointUsage"/> to <see cref="UseKind"/>
        /// </summary>
        /// <param name="controlPointUsage">The control point usage.</param>
        /// <returns></returns>
        private static UseKind ToUseKind(ControlPointUsage controlPointUsage)
        {
            // Horizontal maps to 2D, vertical to 1D and spatial to 3D; none and any unrecognised
            // usage both fall through to none instead of throwing.
            switch (controlPointUsage)
            {
                case ControlPointUsage.Horizontal:
                    return UseKind.Item2d;
                case ControlPointUsage.Vertical:
                    return UseKind.Item1d;
                case ControlPointUsage.Spatial:
                    return UseKind.Item3d;
                case ControlPointUsage.None:
                default:
                    return UseKind.none;
            }
        }

        /// <summary>
        /// With a transformation set, the full definition is written; otherwise a named system with
        /// every component null is written, so readers must handle an empty coordinate system.
        /// </summary>
        private void AddHexagonCoordinateSystem(ICatalogOperationUnit workUnit)
        {
            if (TransformationSet != null)
            {
                rawHexagonLandXml.CoordinateSystem =
                    CreateTransformationSet(TransformationSet, workUnit);
            }
            else
            {
                HexagonLandXMLCoordinateSystem hexagonLandXmlCoordinateSystems = new HexagonLandXMLCoordinateSystem
                {
                    name = DataResource.DefaultTargetCoordinateSystemName
                };
                hexagonLandXmlCoordinateSystems.Ellipsoid = null;
                hexagonLandXmlCoordinateSystems.GeoidModel = null;
                hexagonLandXmlCoordinateSystems.Projection = null;
                hexagonLandXmlCoordinateSystems.CsCsModel = null;
                hexagonLandXmlCoordinateSystems.DatumTransformation = null;
                rawHexagonLandXml.CoordinateSystem = hexagonLandXmlCoordinateSystems;
            }
        }

        /// <summary>
        /// Returns null for a missing parameter set so the caller can leave the element out. Only
        /// the barycentre coordinates are converted to the export length unit; A, B, C and parC are
        /// written as stored.
        /// </summary>
        private Approx1DTransformationType CreateApprox1DTransformationType(IApprox1D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }
            return new Approx1DTransformationType
            {
#if OTHER_DOMAIN_VERSION // IApprox1D.Hk
                A = transformationParam.Hk,
#endif
#if OTHER_DOMAIN_VERSION // IApprox1D.Gk
                B = transformationParam.Gk,
#endif
#if OTHER_DOMAIN_VERSION // IApprox1D.W0
                C = transformationParam.W0,
#endif
                H0 = transformationParam.Barycentre.X.ToDistanceInUnit(LinearUnit),
                N0 = transformationParam.Barycentre.Y.ToDistanceInUnit(LinearUnit),
#if OTHER_DOMAIN_VERSION // IApprox1D.RotationAngle
                parC = transformationParam.RotationAngle
#endif
            };
        }

        /// <summary>
        /// Returns object because the result is assigned to a projection slot that can hold several
        /// projection types; null means no Cassini-Soldner element.
        /// </summary>
        private object CreateCassiniSoldnerProjectionParameters(ICassiniSoldner projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            return new HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit)
            };
        }

        /// <summary>
        /// Unlike the optional parameter builders, a null model is a caller error here and throws.
        /// </summary>
        private HexagonLandXMLCoordinateSystemCsCsModel CreateCscsModel(ICscsModel cscsModel,
            ICatalogOperationUnit workUnit)
        {
            if (cscsModel == null)
            {
                throw new ArgumentNullException("cscsModel");
            }
            DocFileRef outerFile = null;

            // A file reference is written only when the model has a name and the resolved grid
            // file path is not empty; otherwise FileRef stays null and only the name and kind are
            // exported.
            if (!cscsModel.Name.IsEmptyString())
            {
#if OTHER_DOMAIN_VERSION // GeometricPersistence missing
                var xmlModelFilePath = GeometricPersistence.GetFullCsCsGridFileName(workUnit, cscsModel).Path;
#endif
#if OTHER_DOMAIN_VERSION // xmlModelFilePath guarded above
                if (!xmlModelFilePath.IsEmptyString())
                {
                    DocFileRef outer = new DocFileRef
                    {
                        name = xmlModelFilePath
                    };
                    outer.desc = string.Empty;
                    outerFile = outer;
                }
#endif
            }

            HexagonLandXMLCoordinateSystemCsCsModel result = new HexagonLandXMLCoordinateSystemCsCsModel
            {
                name = cscsModel.Name,
                csCsModelKind = ToCscsModelKindType(cscsModel.ModelKind),
                DocFileRef = outerFile
            };
            return result;
        }

        /// <summary>
        /// Only Helmert 3D transformations can be written as a datum transformation; null or any
        /// other transformation type yields null and the element is left out.
        /// </summary>
        private HexagonLandXMLCoordinateSystemDatumTransformation CreateDatumTransformation(
            ITransformation transformation)
        {
            if (transformation == null)
            {
                return null;
            }

            IHelmert3D transformationParam = transformation as IHelmert3D;

            if (transformationParam == null)
            {
                return null;
            }

            return new HexagonLandXMLCoordinateSystemDatumTransformation
            {
                name = transformation.Name,
                Helmert3DTransformation = CreateHelmert3DTransformationType(transformationParam, transformation.ControlPointPairs)
            };
        }

        /// <summary>
        /// Same pattern as Cassini-Soldner plus the scale factor, which is unitless and written
        /// unconverted.
        /// </summary>
        private object CreateDoubleStereographicProjectionParameters(IDoubleStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            return new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit),
                scale0 = projectionParam.Scale
            };
        }

        /// <summary>
        /// A null ellipsoid throws, since the export cannot describe the system without one.
        /// </summary>
        private HexagonLandXMLCoordinateSystemEllipsoid CreateEllipsoid(IEllipsoid ellipsoid)
        {
            if (ellipsoid == null)
            {
                throw new ArgumentNullException("ellipsoid");
            }
            HexagonLandXMLCoordinateSystemEllipsoid hexagonLandXmlCoordinateSystemEllipsoid =
                new HexagonLandXMLCoordinateSystemEllipsoid
                {
                    name = ellipsoid.Name
                };
            // The file stores inverse flattening, so for a flattening of 0.0033528 this writes
            // about 298.257. A flattening of zero gives positive infinity, not an exception.
            hexagonLandXmlCoordinateSystemEllipsoid.ReciprocFlattening = 1.0 / ellipsoid.Flattening;
            hexagonLandXmlCoordinateSystemEllipsoid.SemiMajorAxis =
                ellipsoid.SemiMajorAxis.ToDistanceInUnit(LinearUnit);

            return hexagonLandXmlCoordinateSystemEllipsoid;
        }

        private HexagonLandXMLCoordinateSystemGeoidModel CreateGeoidModel(IGeoidModel geoidModel,
            ICatalogOperationUnit workUnit)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }
            DocFileRef outerFile = null;
            // A file reference is added only for a named model whose resolved path is not empty.
            if (!geoidModel.Name.IsEmptyString())
            {
#if OTHER_DOMAIN_VERSION // string.Path
                var xmlModelFilePath = GeoidModelManager.GetFullGeoidModelFileName(workUnit, geoidModel).Path;
#endif
#if OTHER_DOMAIN_VERSION // xmlModelFilePath guarded above
                if (!xmlModelFilePath.IsEmptyString())
                {
                    DocFileRef ourerFile = new DocFileRef()
                    {
                        name = xmlModelFilePath
                    };
                    ourerFile.desc = string.Empty;
                    outerFile = ourerFile;
                }
#endif
            }
            HexagonLandXMLCoordinateSystemGeoidModel outerGeoidModel = new HexagonLandXMLCoordinateSystemGeoidModel();
            outerGeoidModel.name = geoidModel.Name;
            // The stored datum kind is cast to GeodeticDatumKindEnum before conversion, so both
            // enums must keep matching underlying values.
#if OTHER_DOMAIN_VERSION // GeodeticDatumKindFromHexXml19Converter missing
            outerGeoidModel.geodeticDatumKind =
                ((LandXml.Import.GeodeticDatumKindFromHexXml19Converter) sGeodeticDatumKindFromHexXml19Converter)
                .Convert((GeodeticDatumKindEnum) geoidModel.GeodeticDatum);
#endif
            outerGeoidModel.DocFileRef = outerFile;
            return outerGeoidModel;
        }

        /// <summary>
        /// The rotation angle uses the general angular unit, not the latitude and longitude unit;
        /// displacement and centroid use the export length unit, and scale stays unitless.
        /// </summary>
        private Helmert2DTransformationType CreateHelmert2DTransformationType(
            IHelmert2D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }

            Helmert2DTransformationType helmert2DTransformation = new Helmert2DTransformationType
            {
#if OTHER_DOMAIN_VERSION // IHelmert2D.RotationAngle
                Alpha = transformationParam.RotationAngle.ToAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.Displacement
                H0 = transformationParam.Displacement.X.ToDistanceInUnit(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.Displacement
                N0 = transformationParam.Displacement.Y.ToDistanceInUnit(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.CentroidOfRotationScale
                HBary = transformationParam.CentroidOfRotationScale.X.ToDistanceInUnit(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.CentroidOfRotationScale
                NBary = transformationParam.CentroidOfRotationScale.Y.ToDistanceInUnit(LinearUnit),
#endif
                scale = transformationParam.Scale,
#if OTHER_DOMAIN_VERSION // IHelmert2D.TransformationModelKind
                transformationModel = ToTransformationModelType(transformationParam.TransformationModelKind)
#endif
            };
            return helmert2DTransformation;
        }

        private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
            CreateHelmert3DTransformationCommonPointPair(IControlPointPair controlPointPair)
        {
            // A pair is exported only when both points exist and both positions are Cartesian;
            // otherwise null is returned and the caller must handle that.
#if OTHER_DOMAIN_VERSION // IControlPointPair.StartPoint, IControlPointPair.VResidual
            if (controlPointPair != null && controlPointPair.StartPoint != null &&
                controlPointPair.DestinationPoint != null)
            {
                HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
                    helmert3DTransformationCommonPointPairCart =
                    new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
                    {
                        use = ToUseKind(controlPointPair.ControlPointUsage)
                    };
                var result = helmert3DTransformationCommonPointPairCart;
                var startPoint = controlPointPair.StartPoint;
                var startPosition = startPoint.Position;

                if (startPosition is ICartesianCoordinates)
                {
                    result.systemAX = startPosition.X.ToDistanceInUnit(LinearUnit);
                    result.systemAY = startPosition.Y.ToDistanceInUnit(LinearUnit);
                    result.systemAZ = startPosition.Z.ToDistanceInUnit(LinearUnit);
                    // The height kind is written only when the position has a reference system;
                    // the cast assumes that system is an ICoordinateReferenceSystem.
                    if (startPosition.CRS != null)
                    {
                        result.systemAHeightKind =
                            ((LandXml.Import.HeightKindFromHexXml19Converter) sHeightKindFromHexXml19Converter).Convert(
                                ((ICoordinateReferenceSystem) startPosition.CRS).HeightKind);
                    }

                    var endPosition = controlPointPair.DestinationPoint.Position;
                    // Checked after side A is filled, but returning null here discards that partly
                    // filled result.
                    if (!(endPosition is ICartesianCoordinates))
                    {
                        return null;
                    }

                    // The pair takes the start point's identifier as its name.
                    result.name = startPoint.PointId;

                    // Filling of systemBX, systemBY, systemBZ
                    result.systemBX = endPosition.X.ToDistanceInUnit(LinearUnit);
                    result.systemBY = endPosition.Y.ToDistanceInUnit(LinearUnit);
                    result.systemBZ = endPosition.Z.ToDistanceInUnit(LinearUnit);
                    if (endPosition.CRS != null)
                    {
                        result.systemBHeightKind =
                            ((LandXml.Import.HeightKindFromHexXml19Converter) sHeightKindFromHexXml19Converter).Convert(
                                ((ICoordinateReferenceSystem) endPosition.CRS).HeightKind);
                    }

                    // Residuals are copied without unit conversion, unlike the coordinates above,
                    // so they stay in the internal unit.
                    var delta = controlPointPair.VResidual;
                    result.residualX = delta.X;
                    result.residualY = delta.Y;
                    result.residualZ = delta.Z;
                    return result;
                }
            }
#endif
            return null;
        }

        #endregion Private methods

        #region Private static exporter methods

        /// <summary>
        /// Converts the type of the residual distr kind.
        /// </summary>
        /// <param name="residualDistributionKind">Kind of the residual distribution.</param>
        /// <returns></returns>
        private static ResidualDistrKindType ToResidualDistrKindType(Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            // Unhandled distribution kinds silently become no distribution rather than throwing.
            switch (residualDistributionKind)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None:
                    return ResidualDistrKindType.nodistribution;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Distance:
                    return ResidualDistrKindType.distributionwith1distance;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.SquareDistance:
                    return ResidualDistrKindType.distributionwith1distance2;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.SquareRootDistancePow3:
                    return ResidualDistrKindType.distributionwith1distance32;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.MultiQuadratic:
                    return ResidualDistrKindType.multiquadraticdistribution;
                default:
                    return ResidualDistrKindType.nodistribution;
            }
        }

        /// <summary>
        /// Converts the type of the transformation model kind.
        /// </summary>
        /// <param name="transformationModelKind">Kind of the transformation model.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">transformationModelKind</exception>
        private static TransformationModelType ToTransformationModelType(TransformationModelKind transformationModelKind)
        {
            // Only Bursa-Wolf and Molodensky have a schema equivalent; any other model kind throws
            // instead of defaulting.
            switch (transformationModelKind)
            {
                case TransformationModelKind.BursaWolf:
                    return TransformationModelType.bursaWolf;
                case TransformationModelKind.molodenski:
                    return TransformationModelType.molodensky;
            }
            throw new ArgumentOutOfRangeException("transformationModelKind");
        }
        #endregion Private static exporter methods
    }
}
