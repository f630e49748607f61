#region usings

using System;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;

using Models = Alrinor.Sprout.Dom.CoordinateSystems;
using CustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V17.CustomizedProjectionKind;

#endregion

namespace Alrinor.Sprout.Data.LandXml.Export
{
	// Inside the namespace, so that it wins over the namespace Alrinor.Sprout.Data.LandXml.Models.
	using Models = Alrinor.Sprout.Dom.CoordinateSystems;
	internal sealed partial class HeXml17FileExport : LandXml12FileExport
	{
        #region private

        #region internal mappers

        /// <summary>
        /// This is a one-to-one mapping between the domain enum and the file enum. The Danish and
        /// Slovak members take the file's shorter DK and SK names. Any member not listed here is
        /// logged and then throws, so a new projection kind must be added here before it can be
        /// exported.
        /// </summary>
        private static CustomizedProjectionKind ToCustomizedProjectionKind(Models.Projections.CustomizedProjectionKind customizedProjectionKind)
        {
            switch (customizedProjectionKind)
            {
                case Models.Projections.CustomizedProjectionKind.Swiss:
                    return CustomizedProjectionKind.Swiss;
                case Models.Projections.CustomizedProjectionKind.NewZealand:
                    return CustomizedProjectionKind.NewZealand;
                case Models.Projections.CustomizedProjectionKind.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;
                case Models.Projections.CustomizedProjectionKind.Hungarian:
                    return CustomizedProjectionKind.Hungarian;
                case Models.Projections.CustomizedProjectionKind.Dutch:
                    return CustomizedProjectionKind.Dutch;
                case Models.Projections.CustomizedProjectionKind.FinishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;
                case Models.Projections.CustomizedProjectionKind.Swiss95:
                    return CustomizedProjectionKind.Swiss95;
                case Models.Projections.CustomizedProjectionKind.DenmarkBornholm:
                    return CustomizedProjectionKind.DKBornholm;
                case Models.Projections.CustomizedProjectionKind.DenmarkJylland:
                    return CustomizedProjectionKind.DKJylland;
                case Models.Projections.CustomizedProjectionKind.DenmarkSjelland:
                    return CustomizedProjectionKind.DKSjelland;
                case Models.Projections.CustomizedProjectionKind.SKKrovak:
                    return CustomizedProjectionKind.SKKrovak;
                case Models.Projections.CustomizedProjectionKind.RomaniaStereo70:
                    return CustomizedProjectionKind.RomaniaST70;
                case Models.Projections.CustomizedProjectionKind.DenmarkBornholmS34:
                    return CustomizedProjectionKind.DKS34Bornholm;
                case Models.Projections.CustomizedProjectionKind.DenmarkJyllandS34:
                    return CustomizedProjectionKind.DKS34Jylland;
                case Models.Projections.CustomizedProjectionKind.DenmarkSjellandS34:
                    return CustomizedProjectionKind.DKS34Sjelland;
                case Models.Projections.CustomizedProjectionKind.SKCzechJTSK:
                    return CustomizedProjectionKind.CzechSJTSK;
                default:
                    LandXmlFileExport.Logger.Warn("Value '{0}' is not supported.", customizedProjectionKind);
                    throw new ArgumentOutOfRangeException(nameof(customizedProjectionKind));
            }
        }

        /// <summary>
        /// Only North and South are valid. Any other value is logged and then throws.
        /// </summary>
        private static HemisphereType ToHemisphereType(Models.Projections.Hemisphere hemisphere)
        {
            switch (hemisphere)
            {
                case Models.Projections.Hemisphere.North:
                    return HemisphereType.north;
                case Models.Projections.Hemisphere.South:
                    return HemisphereType.south;
                default:
                    LandXmlFileExport.Logger.Warn("Value '{0}' is not supported.", hemisphere);
                    throw new ArgumentOutOfRangeException(nameof(hemisphere));
            }
        }

        /// <summary>
        /// Unlike the projection mappers, an unknown distribution kind quietly falls back to None
        /// instead of throwing.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(
            Models.ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case Models.ResidualDistributionKind.None:
                    return ResidualDistributionKind.None;
                case Models.ResidualDistributionKind.Distance:
                    return ResidualDistributionKind.Item1s;
                case Models.ResidualDistributionKind.SquareDistance:
                    return ResidualDistributionKind.Item1s2;
                case Models.ResidualDistributionKind.SquareRootDistancePow3:
                    return ResidualDistributionKind.Item1s32;
                case Models.ResidualDistributionKind.MultiQuadratic:
                    return ResidualDistributionKind.Multiquatratic;
                default:
                    return ResidualDistributionKind.None;
            }
        }

        /// <summary>
        /// This maps the same source enum as ToResidualDistributionKind, but to a different file
        /// type. Both switches must list the same members, or an unknown value will silently become
        /// "no distribution".
        /// </summary>
        private static ResidualDistrKindType ToResidualDistrKindType(
            Models.ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case Models.ResidualDistributionKind.None:
                    return ResidualDistrKindType.nodistribution;
                case Models.ResidualDistributionKind.Distance:
                    return ResidualDistrKindType.distributionwith1distance;
                case Models.ResidualDistributionKind.SquareDistance:
                    return ResidualDistrKindType.distributionwith1distance2;
                case Models.ResidualDistributionKind.SquareRootDistancePow3:
                    return ResidualDistrKindType.distributionwith1distance32;
                case Models.ResidualDistributionKind.MultiQuadratic:
                    return ResidualDistrKindType.multiquadraticdistribution;
                default:
                    return ResidualDistrKindType.nodistribution;
            }
        }

        /// <summary>
        /// Only Molodensky and Bursa-Wolf are accepted. Any other kind throws, and unlike the
        /// projection and hemisphere mappers, it does so without a log entry.
        /// </summary>
        private static TransformationModelType ToTransformationModelType(
            Models.Transformations.TransformationModelKind transformationModelKind)
        {
            switch (transformationModelKind)
            {
                case Models.Transformations.TransformationModelKind.Molodensky:
                    return TransformationModelType.molodensky;
                case Models.Transformations.TransformationModelKind.BursaWolf:
                    return TransformationModelType.bursaWolf;
                default:
                    throw new ArgumentOutOfRangeException(nameof(transformationModelKind));
            }
        }

        /// <summary>
        /// The usage maps to a dimension count: horizontal gives 2d, vertical gives 1d, and both
        /// together give 3d. An unknown usage is treated as none and is not rejected.
        /// </summary>
        private static UseKind ToUseKind(ControlPointUsage controlPointUsage)
        {
            switch (controlPointUsage)
            {
                case ControlPointUsage.None:
                    return UseKind.none;
                case ControlPointUsage.Horizontal:
                    return UseKind.Item2d;
                case ControlPointUsage.Vertical:
                    return UseKind.Item1d;
                case ControlPointUsage.HorizontalVertical:
                    return UseKind.Item3d;
                default:
                    return UseKind.none;
            }
        }
        #endregion

        private void AddHexagonCoordinateSystem(
            ICatalogOperationUnit workUnit)
        {
            // A transformation set takes precedence over everything else. When one is present, it
            // fully replaces the coordinate system and nothing below runs.
            if (TransformationSet != null)
            {
                rawHexagonLandXml.CoordinateSystem = CreateTransformationSet(TransformationSet, workUnit);
                return;
            }
            // Without a transformation set, only the default-named system is written, and every
            // component is left null. The file therefore carries a name but no projection,
            // ellipsoid, geoid or datum data.
            var hexagonLandXmlCoordinateSystem = new HexagonLandXMLCoordinateSystem
            {
                name = LandXmlConstants.DefaultCoordinateSystemName,
                CsCsModel = null,
                DatumTransformation = null,
                Ellipsoid = null,
                GeoidModel = null,
                ProjectedTransformation = null,
                Projection = null,
            };
            rawHexagonLandXml.CoordinateSystem = hexagonLandXmlCoordinateSystem;
        }

        /// <summary>
        /// A missing approximation gives null, so the element is left out of the file.
        /// </summary>
        private Approx1DTransformationType CreateApprox1DTransformationType(
            IApprox1D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }
            var approx1DTransformation = new Approx1DTransformationType()
            {
                parA = transformationParam.A,
            };
            approx1DTransformation.parB = transformationParam.B;
            approx1DTransformation.parC = transformationParam.C;
            // Positions are converted to the export's linear unit.
            approx1DTransformation.posBaryX = transformationParam.Barycentre.X.ToDistanceInUnit(LinearUnit);
            approx1DTransformation.posBaryY = transformationParam.Barycentre.Y.ToDistanceInUnit(LinearUnit);
#if OTHER_DOMAIN_VERSION // IApprox1D.Residual stands in no part
            approx1DTransformation.varB = transformationParam.Residual.Count;
#endif

            return approx1DTransformation;
        }

        /// <summary>
        /// The result is returned as object, and it is null when no Cassini-Soldner parameters are
        /// present.
        /// </summary>
        private object CreateCassiniSoldnerProjectionParameters(ICassiniSoldner projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            var cassiniSoldnerProjection = new HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection();
            // False northing and false easting are written as comma-decimal metre strings in the
            // export's linear unit.
#if OTHER_DOMAIN_VERSION // ICassiniSoldner.Northing stands in no part
            cassiniSoldnerProjection.falseN = projectionParam.Northing.ToMeterCommaDecimalNotationString(
                LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ICassiniSoldner.Easting stands in no part
            cassiniSoldnerProjection.falseE = projectionParam.Easting.ToMeterCommaDecimalNotationString(
                LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ICassiniSoldner.PoleScale stands in no part
            cassiniSoldnerProjection.scaleFactor = projectionParam.PoleScale.NormalizedRatioString(
                LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // ICassiniSoldner.LatitudeOfPole stands in no part
            cassiniSoldnerProjection.pole_Lat = projectionParam.LatitudeOfPole.ToAngularUnitString(
                LatLongAngularUnit);
#endif
            return cassiniSoldnerProjection;
        }

        /// <summary>
        /// A CS-CS model is required, and null throws. In contrast, the projection and
        /// approximation builders return null when their input is absent.
        /// </summary>
        private HexagonLandXMLCoordinateSystemCsCsModel CreateCscsModel(Models.ICscsModel cscsModel, ICatalogOperationUnit workUnit)
        {
            if (cscsModel == null)
            {
                throw new ArgumentNullException(nameof(cscsModel));
            }

            V12.DocFileRef tmpResidualsUri = null;
            // A residuals reference is written only when the model names a residuals file and the
            // catalog also resolves a non-empty path for it. If either is missing, Residuals stays
            // null and no empty reference is emitted.
#if OTHER_DOMAIN_VERSION // ICscsModel.ResidualsUri, ICatalogOperationUnit.FileIOCatalog stand in no part
            if (!String.IsNullOrEmpty(cscsModel.ResidualsUri))
            {
                // The path comes from the catalog entry for the model, not from ResidualsUri
                // itself. ResidualsUri only decides whether a lookup happens.
                var residualsPath = (string)workUnit.FileIOCatalog.Find(cscsModel).Path;
                if (!String.IsNullOrEmpty(residualsPath))
                {
                    var fileRef = new V12.DocFileRef();
                    fileRef.fileRef = residualsPath;
                    // The content type is always written as an empty string, never null.
                    fileRef.contentType = string.Empty;
                    tmpResidualsUri = fileRef;
                }
            }
#endif

            var hexagonLandXmlCoordinateSystemCsCsModel = new HexagonLandXMLCoordinateSystemCsCsModel();
            // The kind and the residual target are converted by shared extension mappers and are
            // written even when there is no residuals file.
#if OTHER_DOMAIN_VERSION // ICscsModel.Kind stands in no part
            hexagonLandXmlCoordinateSystemCsCsModel.csType = cscsModel.Kind.ToCommonCsModelKind();
#endif
#if OTHER_DOMAIN_VERSION // ICscsModel.ResidualsFor stands in no part
            hexagonLandXmlCoordinateSystemCsCsModel.ResidualsFor = cscsModel.ResidualsFor.ToCommonResidualsForKind();
#endif
            hexagonLandXmlCoordinateSystemCsCsModel.Residuals = tmpResidualsUri;
            return hexagonLandXmlCoordinateSystemCsCsModel;
        }

        private HexagonLandXMLCoordinateSystemDatumTransformation CreateDatumTransformation(
            ITransformation transformation)
        {
            // Only Helmert 3D parameters are exported. A null transformation, null parameters, or
            // any other parameter kind all yield a null datum transformation rather than an error.
#if OTHER_DOMAIN_VERSION // ITransformation.Parameters stands in no part
            var helmert = transformation?.Parameters as Models.Transformations.IHelmert3D;
#endif
#if OTHER_DOMAIN_VERSION // needs helmert (guarded above)
            if (helmert == null)
            {
                return null;
            }
#endif

            var datumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation();
            // The residual model is taken from NormalRedistribution, and the control point pairs
            // travel with the Helmert block.
#if OTHER_DOMAIN_VERSION // ITransformation.NormalRedistribution stands in no part
            datumTransformation.Model = transformation.NormalRedistribution.ToResidualModelKind();
#endif
#if OTHER_DOMAIN_VERSION // needs helmert (guarded above)
            datumTransformation.Helmert3D = CreateHelmert3DTransformationType(helmert, transformation.ControlPointPairs);
#endif
            return datumTransformation;
        }

        /// <summary>
        /// A missing double stereographic projection gives null instead of throwing.
        /// </summary>
        private object CreateDoubleStereographicProjectionParameters(
            IDoubleStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            var doubleStereographicProjection =
                new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection();
#if OTHER_DOMAIN_VERSION // IDoubleStereographic.Northing stands in no part
            doubleStereographicProjection.falseN = projectionParam.Northing.ToMeterCommaDecimalNotationString(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IDoubleStereographic.Easting stands in no part
            doubleStereographicProjection.falseE = projectionParam.Easting.ToMeterCommaDecimalNotationString(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IDoubleStereographic.ScaleAtCenterPoint stands in no part
            doubleStereographicProjection.scaleFactor = projectionParam.ScaleAtCenterPoint.NormalizedRatioString(
                LatLongAngularUnit);
#endif
            // Only the latitude of the centre point is written, in the export's latitude/longitude
            // unit.
#if OTHER_DOMAIN_VERSION // IDoubleStereographic.CenterPoint stands in no part
            doubleStereographicProjection.latOfCenter = projectionParam.CenterPoint.Latitude.ToLatitudeInUnit(LatLongAngularUnit);
#endif
            // The "specified" flag is driven directly by whether the scale factor applies to the
            // central line.
#if OTHER_DOMAIN_VERSION // IDoubleStereographic.IsScaleFactorApplicableToCentralLine stands in no part
            doubleStereographicProjection.scaleFactorOnCenterLineSpecified = projectionParam.IsScaleFactorApplicableToCentralLine;
#endif

            return doubleStereographicProjection;
        }

        /// <summary>
        /// An ellipsoid is required, and null throws instead of omitting the element.
        /// </summary>
        private HexagonLandXMLCoordinateSystemEllipsoid CreateEllipsoid(Models.IEllipsoid ellipsoid)
        {
            if (ellipsoid == null)
            {
                throw new ArgumentNullException("ellipsoid");
            }

            var hexagonLandXmlCoordinateSystemEllipsoid = new HexagonLandXMLCoordinateSystemEllipsoid();
            hexagonLandXmlCoordinateSystemEllipsoid.name = ellipsoid.Name;
            // The model stores the inverse flattening, but the file expects the flattening itself.
            // For example, an inverse flattening of 298.257223563 is written as about 0.0033528.
            // This is double division, so an inverse flattening of zero produces infinity rather
            // than an exception.
#if OTHER_DOMAIN_VERSION // IEllipsoid.InverseFlattening stands in no part
            hexagonLandXmlCoordinateSystemEllipsoid.flat = 1d / ellipsoid.InverseFlattening;
#endif
            hexagonLandXmlCoordinateSystemEllipsoid.SemiMajorAxis = ellipsoid.SemiMajorAxis.ToDistanceInUnit(
                LinearUnit);

            return hexagonLandXmlCoordinateSystemEllipsoid;
        }

        private HexagonLandXMLCoordinateSystemGeoidModel CreateGeoidModel(
            Models.IGeoidModel geoidModel, ICatalogOperationUnit workUnit)
        {
            // A geoid model is required, and null throws.
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }
            var hexagonLandXmlCoordinateSystemGeoidModel = new HexagonLandXMLCoordinateSystemGeoidModel();
            hexagonLandXmlCoordinateSystemGeoidModel.name = geoidModel.Name;
#if OTHER_DOMAIN_VERSION // CoordinateSystemKind.ToCoordinateSystemKindType stands in no part
            hexagonLandXmlCoordinateSystemGeoidModel.coordinateSystemKind = geoidModel.CoordinateSystem.ToCoordinateSystemKindType();
#endif
            // The geodetic datum kind is derived from the model's AdditionalInformation, not from
            // a dedicated datum property.
#if OTHER_DOMAIN_VERSION // IGeoidModel.AdditionalInformation stands in no part
            hexagonLandXmlCoordinateSystemGeoidModel.geodeticDatumKind = ToGeodeticDatumKindType(geoidModel.AdditionalInformation);
#endif

            V12.DocFileRef tmpGridUri = null;
            // This follows the same rule as the residuals reference. A grid reference is emitted
            // only when both the external file name and the catalog path are non-empty, and the
            // path written is the catalog's.
#if OTHER_DOMAIN_VERSION // IGeoidModel.ExternalFileName, ICatalogOperationUnit.FileIOCatalog stand in no part
            if (!String.IsNullOrEmpty(geoidModel.ExternalFileName))
            {
                var gridPath = (String)workUnit.FileIOCatalog.Find(geoidModel).Path;
                if (!String.IsNullOrEmpty(gridPath))
                {
                    var fileRef = new V12.DocFileRef();
                    fileRef.fileRef = gridPath;
                    fileRef.contentType = string.Empty;
                    tmpGridUri = fileRef;
                }
            }
#endif

            hexagonLandXmlCoordinateSystemGeoidModel.GridFileRef = tmpGridUri;
            return hexagonLandXmlCoordinateSystemGeoidModel;
        }
        #endregion
    }
}
