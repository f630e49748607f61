using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    using Alrinor.Sprout.Data.LandXml.HeXml.V16;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Persistence.Contracts;
    using LandXmlDocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;

    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        #region ResidualDistrKindType Mapping

        private static ResidualDistrKindType ToResidualDistrKindType(
            Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            // Unknown distribution kinds fall back to nodistribution instead of failing, so any
            // enum value can be exported.
            switch (residualDistributionKind)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.NoDistribution:
                    return ResidualDistrKindType.nodistribution;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.DistributionWith1Distance:
                    return ResidualDistrKindType.distributionwith1distance;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.DistributionWith1Distance2:
                    return ResidualDistrKindType.distributionwith1distance2;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.DistributionWith1Distance32:
                    return ResidualDistrKindType.distributionwith1distance32;
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.MultiQuadraticDistribution:
                    return ResidualDistrKindType.multiquadraticdistribution;
                default:
                    return ResidualDistrKindType.nodistribution;
            }
        }

        #endregion

        #region TransformationModelType Mapping

        private static TransformationModelType ToTransformationModelType(
            TransformationModelKind transformationModelKind)
        {
            // Only Bursa-Wolf and Molodensky exist in the output schema. Any other model kind
            // throws, which aborts the CsCs model export.
            if (transformationModelKind == TransformationModelKind.BursaWolfTransformation)
            {
                return TransformationModelType.bursaWolf;
            }

            if (transformationModelKind == TransformationModelKind.MolodenskyTransformation)
            {
                return TransformationModelType.molodensky;
            }

            throw new ArgumentOutOfRangeException("transformationModelKind");
        }

        #endregion

        #region UseKind Mapping

        private static UseKind ToUseKind(ControlPointUsage controlPointUsage)
        {
            // Unrecognised usages map to none, the same as an explicit None.
            switch (controlPointUsage)
            {
                case ControlPointUsage.None:
                    return UseKind.none;
                case ControlPointUsage.PositionX:
                    return UseKind.Item2d;
                case ControlPointUsage.PositionY:
                    return UseKind.Item1d;
                case ControlPointUsage.PositionZ:
                    return UseKind.Item3d;
                default:
                    return UseKind.none;
            }
        }

        #endregion

        #region CoordinateSystem

        private void AddHexagonCoordinateSystem(ICatalogOperationUnit workUnit)
        {
            // Without a transformation set, a fixed WGS84 system with every sub-element left null
            // is written instead. The early return means a file never carries both a
            // CoordinateSystem and a TransformationSet from this method.
            if (this.TransformationSet == null)
            {
                var coordinateSystem = new HexagonLandXMLCoordinateSystem
                                           {
                                               name = "WGS84!Lat=0:lonO=0",
                                               CsCsModel = null, 
                                               Ellipsoid = null, 
                                               GeoidModel = null, 
                                               Projection = null, 
                                               DatumTransformation = null
                                           };

                this.rawHexagonLandXml.CoordinateSystem = coordinateSystem;

                return;
            }

            // The output's coordinate system settings come only from the transformation set. The
            // workUnit is passed on so referenced model files can be resolved to their full names.
            this.rawHexagonLandXml.CoordinateSystem = this.CreateTransformationSet(
                this.TransformationSet, workUnit);
        }

        #endregion

        #region Approx1DTransformationType

        private Approx1DTransformationType CreateApprox1DTransformationType(
            IApprox1D transformationParam)
        {
            // A missing 1D approximation yields null, so the optional element is left out of the
            // output.
            if (transformationParam == null)
            {
                return null;
            }

            // The reference date is written as its default string form, so the text depends on the
            // current culture.
            var rawTransformationParam = new Approx1DTransformationType()
                                             {
#if OTHER_DOMAIN_VERSION
                                                 horDeformationModel = transformationParam.HorizontalDeformationModel,
#endif
#if OTHER_DOMAIN_VERSION
                                                 horRefDate = transformationParam.HorizontalReferenceDate.ToString(),
#endif
                                                 parA = transformationParam.A,
                                                 parB = transformationParam.B
                                             };

            // Only the lower-left corner is exported as the origin point, converted to the
            // export's linear unit.
#if OTHER_DOMAIN_VERSION
            rawTransformationParam.pnt1OrigX = transformationParam.LowerLeft.X.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            rawTransformationParam.pnt1OrigY = transformationParam.LowerLeft.Y.ToDistanceInUnit(this.LinearUnit);
#endif

            return rawTransformationParam;
        }

        #endregion

        #region Projection

        private object CreateCassiniSoldnerProjectionParameters(
            ICassiniSoldner projectionParam)
        {
            // Null input yields null so the caller can try each projection kind in turn and keep
            // whichever one applies.
            if (projectionParam == null)
            {
                return null;
            }

            // Distances use LinearUnit, while latitude and longitude use LatLongAngularUnit rather
            // than AngularUnit.
            var rawProjectionParam
                = new HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection()
                      {
                          falseE =
                              projectionParam.FalseE.ToDistanceInUnit(
                              this.LinearUnit)
                      };

            rawProjectionParam.falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit);
#if OTHER_DOMAIN_VERSION
            rawProjectionParam.latOrigin = projectionParam.OriginLatitude.ToLatitudeInUnit(this.LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
            rawProjectionParam.longOriginCentral
                = projectionParam.CentralMeridian.ToLongitudeInUnit(this.LatLongAngularUnit);
#endif

            return rawProjectionParam;
        }

        private object CreateDoubleStereographicProjectionParameters(
            IDoubleStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var rawProjectionParam
                = new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection()
                      {
                          falseE =
                              projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit)
                      };

            rawProjectionParam.falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit);
#if OTHER_DOMAIN_VERSION
            rawProjectionParam.latOrigin = projectionParam.OriginLatitude.ToLatitudeInUnit(this.LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
            rawProjectionParam.longOriginCentral
                = projectionParam.CentralMeridian.ToLongitudeInUnit(this.LatLongAngularUnit);
#endif
            // The scale factor is unitless and is copied unchanged.
            rawProjectionParam.scale0 = projectionParam.Scale;

            return rawProjectionParam;
        }

        #endregion

        #region CsCsModel

        private HexagonLandXMLCoordinateSystemCsCsModel CreateCscsModel(
            ICscsModel cscsModel,
            ICatalogOperationUnit workUnit)
        {
            // Unlike the optional parameter builders, a missing model is a caller error here and
            // throws.
            if (cscsModel == null)
            {
                throw new ArgumentNullException("cscsModel");
            }

            LandXmlDocFileRef docFileRef = null;

            // A file reference is written only when the model names a file and its full path can
            // be made relative to the export path. An empty result leaves DocFileRef null. The
            // location is left empty because the name already holds the relative path.
            if (!string.IsNullOrEmpty(cscsModel.FileName))
            {
                // Relative paths keep the exported file valid when it is copied together with its
                // model files onto an instrument.
                var fileName = CscsModelManager.GetFullCscsModelFileName(workUnit, cscsModel)
                    .ToRelativePath(this.Path);

                if (!string.IsNullOrEmpty(fileName))
                {
                    docFileRef = new LandXmlDocFileRef
                                     {
                                         name = fileName,
                                         location = string.Empty
                                     };
                }
            }

            var rawCscsModel = new HexagonLandXMLCoordinateSystemCsCsModel();
            rawCscsModel.name = cscsModel.Name;
            // This call throws for model kinds other than Bursa-Wolf or Molodensky.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            rawCscsModel.modelType = ToTransformationModelType(cscsModel.ModelKind);
#endif
            rawCscsModel.DocFileRef = docFileRef;

            return rawCscsModel;
        }

        #endregion

        #region Ellipsoid

        private HexagonLandXMLCoordinateSystemEllipsoid CreateEllipsoid(
            IEllipsoid ellipsoid)
        {
            // The ellipsoid is mandatory, so null throws instead of omitting the element.
            if (ellipsoid == null)
            {
                throw new ArgumentNullException("ellipsoid");
            }

            var rawEllipsoid = new HexagonLandXMLCoordinateSystemEllipsoid
                                   {
                                       name = ellipsoid.Name
                                   };
#if OTHER_DOMAIN_VERSION
            rawEllipsoid.polarRadius = ellipsoid.SemiMajorAxis.ToDistanceInUnit(this.LinearUnit)
                * (1.0D - (1.0D / ellipsoid.InverseFlattening));
#endif
            // The semi-major axis is a distance and follows the export's linear unit.
            rawEllipsoid.SemiMajorAxis = ellipsoid.SemiMajorAxis.ToDistanceInUnit(this.LinearUnit);

            return rawEllipsoid;
        }

        #endregion

        #region GeoidModel

        private HexagonLandXMLCoordinateSystemGeoidModel CreateGeoidModel(
            IGeoidModel geoidModel,
            ICatalogOperationUnit workUnit)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            LandXmlDocFileRef docFileRef = null;

            // This follows the same rule as the CsCs model: the reference is set only for a named
            // file whose relative path is non-empty.
            if (!string.IsNullOrEmpty(geoidModel.FileName))
            {
                var fileName = GeoidModelManager.GetFullGeoidModelFileName(workUnit, geoidModel)
                    .ToRelativePath(this.Path);

                if (!string.IsNullOrEmpty(fileName))
                {
                    docFileRef = new LandXmlDocFileRef
                                     {
                                         name = fileName,
                                         location = string.Empty
                                     };
                }
            }

            var rawGeoidModel = new HexagonLandXMLCoordinateSystemGeoidModel();
            rawGeoidModel.name = geoidModel.Name;
#if OTHER_DOMAIN_VERSION
            rawGeoidModel.modelType = ToGeoidModelType(geoidModel.ModelKind);
#endif
#if OTHER_DOMAIN_VERSION
            rawGeoidModel.interpolation = ToInterpolationType(geoidModel.Interpolation);
#endif
            rawGeoidModel.DocFileRef = docFileRef;

            return rawGeoidModel;
        }

        #endregion

        #region Helmert2DTransformationType

        private Helmert2DTransformationType CreateHelmert2DTransformationType(
            IHelmert2D transformationParam)
        {
            // A missing 2D Helmert yields null, and the optional element is omitted.
            if (transformationParam == null)
            {
                return null;
            }

            var rawTransformationParam = new Helmert2DTransformationType();
            // The rotation uses the general AngularUnit, not the latitude and longitude unit.
            rawTransformationParam.rotationAngle = transformationParam.Rotation.ToAngleInUnit(this.AngularUnit);
            rawTransformationParam.rotationOriginalX =
                transformationParam.RotationOrigin.X.ToDistanceInUnit(this.LinearUnit);
            rawTransformationParam.rotationOriginalY =
                transformationParam.RotationOrigin.Y.ToDistanceInUnit(this.LinearUnit);
            rawTransformationParam.shiftX = transformationParam.Shift.X.ToDistanceInUnit(this.LinearUnit);
            rawTransformationParam.shiftY = transformationParam.Shift.Y.ToDistanceInUnit(this.LinearUnit);
            // The scale is unitless and is copied unchanged.
            rawTransformationParam.scale = transformationParam.Scale;
            // The nested 3D Helmert is built by the same helper used for datum transformations.
#if OTHER_DOMAIN_VERSION
            rawTransformationParam.helmert3DTransformation =
                this.CreateHelmert3DTransformationType(transformationParam.Helmert3D);
#endif

            return rawTransformationParam;
        }

        #endregion

        #region DatumTransformation

        private HexagonLandXMLCoordinateSystemDatumTransformation CreateDatumTransformation(ITransformation transformation)
        {
            // A null transformation and a non-Helmert parameter set both end in a null result.
            // Only 3D Helmert datum transformations are exported here; other parameter kinds
            // produce no datum element.
            var transParam = transformation == null ? null : transformation.TransformationParam;
            var helmert = transParam as IHelmert3D;

            if (helmert == null)
            {
                return null;
            }

            // The control point pairs go along with the Helmert parameters, so the common point
            // pairs are written inside the same Helmert3DTransformation element.
            var datumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation
                                          {
                                              name = transformation.Name,
                                              Helmert3DTransformation = this.CreateHelmert3DTransformationType(
                                                  helmert, transformation.ControlPointPairs)
                                          };

            return datumTransformation;
        }

        #endregion

        #region Helmert3DTransformation

        private
            HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
            CreateHelmert3DTransformationCommonPointPair(IControlPointPair controlPointPair)
        {
            // Every early return yields null rather than a partial pair. A pair is emitted only
            // when the pair, both points and both IL84 positions exist.
            if (controlPointPair == null)
            {
                return null;
            }

            // The pair's own ID is set before the checks below. If any check fails, the object is
            // discarded and the ID goes with it.
            var item =
                new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
                    {
#if OTHER_DOMAIN_VERSION
                        Item = controlPointPair.ID
#endif
                    };

            var controlPoint = controlPointPair.SourcePoint;

            if (controlPoint == null)
            {
                return null;
            }

            if (controlPointPair.DestinationPoint == null)
            {
                return null;
            }

            // The IL84 position is read as an IPosition so that X, Y, Z and CRS are available. If
            // the source point has no IL84 position, the pair is skipped.
#if OTHER_DOMAIN_VERSION
            var il84Position = (IPosition)controlPoint.PositionIL84;
#endif

#if OTHER_DOMAIN_VERSION
            if (il84Position == null)
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            item.systemAPtId = controlPoint.ID;
#endif
#if OTHER_DOMAIN_VERSION
            item.systemAX = il84Position.X.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            item.systemAY = il84Position.Y.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            item.systemAZ = il84Position.Z.ToDistanceInUnit(this.LinearUnit);
#endif

            // The height kind is written only when a CRS is attached; otherwise the attribute
            // keeps its default.
#if OTHER_DOMAIN_VERSION
            if (il84Position.CRS != null)
            {
                item.heightKindA = il84Position.CRS.ToString();
            }
#endif

            // The destination point was already checked for null above, so only its position can
            // still be missing here.
#if OTHER_DOMAIN_VERSION
            var position = (IPosition)controlPointPair.DestinationPoint.PositionIL84;
#endif

#if OTHER_DOMAIN_VERSION
            if (position == null)
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            item.systemBPtId = controlPointPair.DestinationPoint.ID;
#endif
#if OTHER_DOMAIN_VERSION
            item.systemBX = position.X.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            item.systemBY = position.Y.ToDistanceInUnit(this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            item.systemBZ = position.Z.ToDistanceInUnit(this.LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (position.CRS != null)
            {
                item.heightKindB = position.CRS.ToString();
            }
#endif

            // Residuals are copied as they are, without the unit conversion applied to the
            // coordinates.
#if OTHER_DOMAIN_VERSION
            var pointResidual = controlPointPair.PointResidual;
#endif

#if OTHER_DOMAIN_VERSION
            item.residualX = pointResidual.X;
#endif
#if OTHER_DOMAIN_VERSION
            item.residualY = pointResidual.Y;
#endif
#if OTHER_DOMAIN_VERSION
            item.residualZ = pointResidual.Z;
#endif

            return item;
        }

        #endregion
    }
}
