using System;
using System.IO;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using CustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind;
using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;
using HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
using ResidualDistributionKind = Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps the domain's customized projection kinds one-to-one onto the file format's enum of
        /// the same member names. An unmapped value is logged and then thrown as
        /// ArgumentOutOfRangeException, so a new domain member makes export fail until a case is
        /// added here.
        /// </summary>
        private static CustomizedProjectionKind ToCustomizedProjectionKind(Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind customizedProjectionKind)
        {
            switch (customizedProjectionKind)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand:
                    return CustomizedProjectionKind.NewZealand;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss:
                    return CustomizedProjectionKind.Swiss;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian:
                    return CustomizedProjectionKind.Hungarian;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch:
                    return CustomizedProjectionKind.Dutch;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95:
                    return CustomizedProjectionKind.Swiss95;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKBornholm:
                    return CustomizedProjectionKind.DKBornholm;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKJylland:
                    return CustomizedProjectionKind.DKJylland;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKSjelland:
                    return CustomizedProjectionKind.DKSjelland;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKKrovak:
                    return CustomizedProjectionKind.SKKrovak;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaST70:
                    return CustomizedProjectionKind.RomaniaST70;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Bornholm:
                    return CustomizedProjectionKind.DKS34Bornholm;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Jylland:
                    return CustomizedProjectionKind.DKS34Jylland;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Sjelland:
                    return CustomizedProjectionKind.DKS34Sjelland;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.CzechSJTSK:
                    return CustomizedProjectionKind.CzechSJTSK;
                    
                default:
                    Logger.Warn("Unknown customized projection kind. CustomizedProjectionKind = {0}", customizedProjectionKind);
                    throw new ArgumentOutOfRangeException("customizedProjectionKind");
            }
        }
        
        /// <summary>
        /// Converts the domain hemisphere to the lowercase schema value. Any value other than North
        /// or South is logged and rejected with ArgumentOutOfRangeException.
        /// </summary>
        private static HemisphereType ToHemisphereType(Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere hemisphere)
        {
            switch (hemisphere)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North:
                    return HemisphereType.north;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South:
                    return HemisphereType.south;
                    
                default:
                    Logger.Warn("Unknown hemisphere type. Hemisphere = {0}", hemisphere);
                    throw new ArgumentOutOfRangeException("hemisphere");
            }
        }
        
        /// <summary>
        /// Unlike the projection and hemisphere mappings, an unrecognised residual distribution
        /// kind does not throw. It falls back to None, so export continues and writes "no
        /// distribution".
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None:
                    return ResidualDistributionKind.None;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s:
                    return ResidualDistributionKind.Item1s;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s2:
                    return ResidualDistributionKind.Item1s2;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s32:
                    return ResidualDistributionKind.Item1s32;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Multiquatratic:
                    return ResidualDistributionKind.Multiquatratic;
                    
                default:
                    return ResidualDistributionKind.None;
            }
        }
        
        /// <summary>
        /// This maps the same domain enum as ToResidualDistributionKind, but onto the other schema
        /// type used by the Helmert 2D element. Keep the two switches in step when members change.
        /// Here too an unknown value silently becomes nodistribution.
        /// </summary>
        private static ResidualDistrKindType ToResidualDistrKindType(Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None:
                    return ResidualDistrKindType.nodistribution;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s:
                    return ResidualDistrKindType.distributionwith1distance;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s2:
                    return ResidualDistrKindType.distributionwith1distance2;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s32:
                    return ResidualDistrKindType.distributionwith1distance32;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Multiquatratic:
                    return ResidualDistrKindType.multiquadraticdistribution;
                    
                default:
                    return ResidualDistrKindType.nodistribution;
            }
        }
        
        /// <summary>
        /// Only Molodensky and BursaWolf have file equivalents. Any other model kind throws
        /// ArgumentOutOfRangeException, and unlike the enum switches above nothing is logged first.
        /// </summary>
        private static TransformationModelType ToTransformationModelType(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind transformationModelKind)
        {
            if (transformationModelKind == Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind.Molodensky)
            {
                return TransformationModelType.molodensky;
            }
            
            if (transformationModelKind == Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind.BursaWolf)
            {
                return TransformationModelType.bursaWolf;
            }
            
            throw new ArgumentOutOfRangeException("transformationModelKind");
        }
        
        /// <summary>
        /// Control point usage becomes the number of dimensions the point constrains: fully in
        /// control is 3d, X only is 1d, and XY only is 2d. Any other usage, including a not-used
        /// state, is written as none rather than rejected.
        /// </summary>
        private static UseKind ToUseKind(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage controlPointUsage)
        {
            switch (controlPointUsage)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.FullyInControl:
                    return UseKind.Item3d;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.XOnly:
                    return UseKind.Item1d;
                    
                case Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.XYOnly:
                    return UseKind.Item2d;
                    
                default:
                    return UseKind.none;
            }
        }
        
        /// <summary>
        /// A transformation set, when present, supplies the whole coordinate system element.
        /// Otherwise a named placeholder is written with every sub-element null, so the file still
        /// carries a coordinate system entry that has no datum, ellipsoid, geoid, transformations
        /// or projection.
        /// </summary>
        private void AddHexagonCoordinateSystem(ICatalogOperationUnit workUnit)
        {
            if (TransformationSet != null)
            {
                rawHexagonLandXml.CoordinateSystem = CreateTransformationSet(TransformationSet, workUnit);
            }
            else
            {
                var rawHexagonCoordinateSystem1 = new HexagonLandXMLCoordinateSystem();
                rawHexagonCoordinateSystem1.name = HexagonLandXMLStrings.HexagonCs;
                rawHexagonCoordinateSystem1.Datum = null;
                rawHexagonCoordinateSystem1.Ellipsoid = null;
                rawHexagonCoordinateSystem1.GeoidModel = null;
                rawHexagonCoordinateSystem1.VerticalDatumTransformation = null;
                rawHexagonCoordinateSystem1.HorizontalDatumTransformation = null;
                rawHexagonCoordinateSystem1.Projection = null;
                rawHexagonLandXml.CoordinateSystem = rawHexagonCoordinateSystem1;
            }
        }
        
        /// <summary>
        /// A null parameter yields null, so the optional element is left out of the file rather
        /// than written empty. The four base parameters are filled first, then the extra terms.
        /// </summary>
        private Approx1DTransformationType CreateApprox1DTransformationType(IApprox1D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }
            
            var rawApprox1DTransformationType = new Approx1DTransformationType();
            rawApprox1DTransformationType.parA = CreateFourParameters(transformationParam);
            rawApprox1DTransformationType.a = transformationParam.B;
            rawApprox1DTransformationType.b = transformationParam.C;
            // The two components of A are written as lengths in the export linear unit under
            // aziMod and tilt. B and C are copied without unit conversion.
#if OTHER_DOMAIN_VERSION
            rawApprox1DTransformationType.aziMod = transformationParam.A.X.ToDistanceInUnit(LinearUnit);
            rawApprox1DTransformationType.tilt = transformationParam.A.Y.ToDistanceInUnit(LinearUnit);
#endif
            rawApprox1DTransformationType.coordinateSystemKind = ToCoordinateSystemKindType(transformationParam.HeightKind);
            return rawApprox1DTransformationType;
        }
        
        /// <summary>
        /// The return type is object because the projection parameters go into a choice slot that
        /// takes any of the projection element types. A null input gives null, so no projection
        /// parameters are written.
        /// </summary>
        private object CreateCassiniSoldnerProjectionParameters(ICassiniSoldner projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            
            var rawCassiniSoldnerProjection = new HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection();
            rawCassiniSoldnerProjection.falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
            rawCassiniSoldnerProjection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
            // Origin longitude and latitude use the lat/long angular unit, not the general
            // AngularUnit used for rotations.
            rawCassiniSoldnerProjection.lambda0 = projectionParam.Lambda0.ToAngleInUnit(LatLongAngularUnit);
            rawCassiniSoldnerProjection.phi0 = projectionParam.Phi0.ToAngleInUnit(LatLongAngularUnit);
            return rawCassiniSoldnerProjection;
        }
        
        /// <summary>
        /// The model itself is required, and null throws. The file reference, however, is optional:
        /// it is only attached when the model is embedded and a non-empty file name can be
        /// resolved.
        /// </summary>
        private HexagonLandXMLCoordinateSystemCsCsModel CreateCscsModel(ICscsModel cscsModel, ICatalogOperationUnit workUnit)
        {
            if (cscsModel == null)
            {
                throw new ArgumentNullException("cscsModel");
            }
            
            DocFileRef rawFileRef = null;
#if OTHER_DOMAIN_VERSION
            if (cscsModel.IsEmbedded)
            {
                // Just the filename of the cscs-model is needed.
                string path3 = Path.GetFileName(GetCscsModelFilePath(workUnit, cscsModel));
                if (!string.IsNullOrEmpty(path3))
                {
                    var rawDocFileRef1 = new DocFileRef();
                    rawDocFileRef1.location = path3;
                    rawDocFileRef1.desc = string.Empty;
                    rawFileRef = rawDocFileRef1;
                }
            }
#endif
            
            var rawHexagonCscsModel1 = new HexagonLandXMLCoordinateSystemCsCsModel();
            // The element name is the model's FileName, which is separate from the resolved
            // embedded path.
            rawHexagonCscsModel1.name = cscsModel.FileName;
            rawHexagonCscsModel1.csCsModelKind = ToCscsModelKindType(cscsModel.ModelKind);
            rawHexagonCscsModel1.DocFileRef = rawFileRef;
            return rawHexagonCscsModel1;
        }
        
        /// <summary>
        /// Only Helmert 3D parameters are exported. A null transformation, a transformation with no
        /// parameters, or one with any other parameter type returns null, and the datum
        /// transformation element is then left out.
        /// </summary>
        private HexagonLandXMLCoordinateSystemDatumTransformation CreateDatumTransformation(ITransformation transformation)
        {
            ITransformationParam param;
            
            if (transformation == null)
            {
                param = null;
            }
            else
            {
                param = transformation.TransformationParam;
            }
            
            var helmert3D1 = param as IHelmert3D;
            if (helmert3D1 == null)
            {
                return null;
            }
            
            var rawHexagonHorizontalDatumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation();
            // Reaching this line means helmert3D1 is non-null, which in turn means transformation
            // was non-null, so dereferencing it here is sound.
            rawHexagonHorizontalDatumTransformation.name = transformation.Name;
            rawHexagonHorizontalDatumTransformation.Start = CreateHelmert3DTransformationType(helmert3D1, transformation.ControlPointPairs);
            return rawHexagonHorizontalDatumTransformation;
        }
        
        private object CreateDoubleStereographicProjectionParameters(IDoubleStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            
            var rawDoubleStereographicProjection = new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection();
            rawDoubleStereographicProjection.falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
            rawDoubleStereographicProjection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
            rawDoubleStereographicProjection.lambda0 = projectionParam.Lambda0.ToAngleInUnit(LatLongAngularUnit);
            rawDoubleStereographicProjection.phi0 = projectionParam.Phi0.ToAngleInUnit(LatLongAngularUnit);
            // Scale is a dimensionless factor and is written unconverted, unlike the false offsets
            // and the origin angles.
            rawDoubleStereographicProjection.scale0 = projectionParam.Scale;
            return rawDoubleStereographicProjection;
        }
        
        /// <summary>
        /// A null ellipsoid throws because a coordinate system with a projection or a datum needs
        /// one. Callers must check for null first if the ellipsoid is optional.
        /// </summary>
        private HexagonLandXMLCoordinateSystemEllipsoid CreateEllipsoid(IEllipsoid ellipsoid)
        {
            if (ellipsoid == null)
            {
                throw new ArgumentNullException("ellipsoid");
            }
            
            var rawHexagonLandXMLCoordinateSystemEllipsoid1 = new HexagonLandXMLCoordinateSystemEllipsoid();
            rawHexagonLandXMLCoordinateSystemEllipsoid1.name = ellipsoid.Name;
            // The file stores inverse flattening, while the domain stores flattening. For example,
            // a flattening of 1/298.257223563 gives 298.257223563. A flattening of zero, as for a
            // sphere, gives positive infinity here instead of throwing, because this is double
            // division.
            rawHexagonLandXMLCoordinateSystemEllipsoid1.inverseFlattening = 1 / ellipsoid.Flattening;
            // The semi-major axis is converted to the export linear unit, so its unit matches the
            // other lengths in the file.
            rawHexagonLandXMLCoordinateSystemEllipsoid1.SemiMajorAxis = ellipsoid.SemiMajorAxis.ToDistanceInUnit(LinearUnit);
            return rawHexagonLandXMLCoordinateSystemEllipsoid1;
        }
        
        /// <summary>
        /// The structure follows CreateCscsModel: the model is required, and a file reference is
        /// added only for an embedded model whose file name resolves to a non-empty value.
        /// </summary>
        private HexagonLandXMLCoordinateSystemGeoidModel CreateGeoidModel(IGeoidModel geoidModel, ICatalogOperationUnit workUnit)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }
            
            DocFileRef rawFileRef = null;
#if OTHER_DOMAIN_VERSION
            if (geoidModel.IsEmbedded)
            {
                // Just the filename of the geoid-model is needed.
                string path2 = Path.GetFileName(GetGeoidModelFilePath(workUnit, geoidModel));
                if (!string.IsNullOrEmpty(path2))
                {
                    var rawDocFileRef1 = new DocFileRef();
                    rawDocFileRef1.location = path2;
                    rawDocFileRef1.desc = string.Empty;
                    rawFileRef = rawDocFileRef1;
                }
            }
#endif
            
            var rawHexagonLandXMLCoordinateSystemGeoidModel1 = new HexagonLandXMLCoordinateSystemGeoidModel();
            rawHexagonLandXMLCoordinateSystemGeoidModel1.name = geoidModel.Name;
#if OTHER_DOMAIN_VERSION
            rawHexagonLandXMLCoordinateSystemGeoidModel1.coordinateSystemKind = ToGeoidModelKindType(geoidModel.ModelKind);
#endif
            // This flag is taken from the model whether or not it is embedded.
#if OTHER_DOMAIN_VERSION
            rawHexagonLandXMLCoordinateSystemGeoidModel1.haveGeoidModelWorldFile = geoidModel.HasWorldFile();
#endif
            rawHexagonLandXMLCoordinateSystemGeoidModel1.DocFileRef = rawFileRef;
            return rawHexagonLandXMLCoordinateSystemGeoidModel1;
        }
        
        /// <summary>
        /// A null parameter returns null, so the optional element is omitted. The rotation uses the
        /// general AngularUnit rather than the lat/long unit. Origin and shift components are
        /// lengths in LinearUnit, and scale is dimensionless.
        /// </summary>
        private Helmert2DTransformationType CreateHelmert2DTransformationType(IHelmert2D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }
            
            var rawHelmert2DTransformationType = new Helmert2DTransformationType();
            rawHelmert2DTransformationType.rotation = transformationParam.Rotation.ToAngleInUnit(AngularUnit);
            rawHelmert2DTransformationType.RotOrigX = transformationParam.RotationOrigin.X.ToDistanceInUnit(LinearUnit);
            rawHelmert2DTransformationType.RotOrigY = transformationParam.RotationOrigin.Y.ToDistanceInUnit(LinearUnit);
#if OTHER_DOMAIN_VERSION
            rawHelmert2DTransformationType.shiftdX = transformationParam.ShiftVector.X.ToDistanceInUnit(LinearUnit);
            rawHelmert2DTransformationType.shiftdY = transformationParam.ShiftVector.Y.ToDistanceInUnit(LinearUnit);
#endif
            rawHelmert2DTransformationType.scale = transformationParam.Scale;
#if OTHER_DOMAIN_VERSION
            rawHelmert2DTransformationType.ResidualDistrKind = ToResidualDistrKindType(transformationParam.ResidualDistributionKind);
#endif
            return rawHelmert2DTransformationType;
        }
    }
}
