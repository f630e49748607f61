#nullable disable
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using System;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using V12 = Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Only Bursa and ThreeParameter are mapped: Bursa becomes bursaWolf and ThreeParameter
        /// becomes molodensky. Any other kind throws ArgumentOutOfRangeException, which stops the
        /// surrounding Helmert 2D or 3D export.
        /// </summary>
        private static TransformationModelType ToTransformationModelType(TransformationModelKind transformationModelKind) => transformationModelKind != TransformationModelKind.Bursa ? (transformationModelKind != TransformationModelKind.ThreeParameter ? throw new ArgumentOutOfRangeException(nameof (transformationModelKind)) : TransformationModelType.molodensky) : TransformationModelType.bursaWolf;

        private void AddHexagonCoordinateSystem(ICatalogOperationUnit workUnit)
        {
            // With no transformation set, a coordinate system named "Default" is written with
            // every child section explicitly set to null, so the file always carries a
            // coordinate-system element.
            if (TransformationSet != null)
                this.rawHexagonLandXml.CoordinateSystem = (HexagonLandXMLCoordinateSystem)this.CreateTransformationSet(this.TransformationSet, workUnit);
            else
                this.rawHexagonLandXml.CoordinateSystem = new HexagonLandXMLCoordinateSystem()
                {
                    name = "Default"
                }.PopulateCsCsModel((HexagonLandXMLCoordinateSystemCsCsModel) null).PopulateProjection((object) null).PopulateEllipsoid((HexagonLandXMLCoordinateSystemEllipsoid) null).PopulateGeoidModel((HexagonLandXMLCoordinateSystemGeoidModel) null).PopulateDatumTransformation((HexagonLandXMLCoordinateSystemDatumTransformation) null).PopulateProjectedTransformation((object) null);
        }

        /// <summary>
        /// Returns null for a missing parameter so the hybrid element simply omits its 1D part.
        /// </summary>
        private Approx1DTransformationType CreateApprox1DTransformationType(IApprox1D transformationParam)
        {
            if (transformationParam == null)
                return (Approx1DTransformationType) null;
            // Only the barycentre's X and Y are converted to the linear unit; A, B and C are
            // written unconverted.
            return new Approx1DTransformationType().PopulateParameterA(transformationParam.A).PopulateParameterB(transformationParam.B).PopulateParameterC(transformationParam.C).PopulateX0(transformationParam.Barycentre.X.ToDistanceInUnit(LinearUnit)).PopulateY0(transformationParam.Barycentre.Y.ToDistanceInUnit(LinearUnit)).PopulateHeightKind(ToHeightKindType(transformationParam.HeightKind));
        }

        /// <summary>
        /// Projection builders return null for a missing parameter so the projection section is
        /// left out. Distances use LinearUnit, and latitudes and longitudes use LatLongAngularUnit
        /// rather than AngularUnit.
        /// </summary>
        private object CreateCassiniSoldnerProjectionParameters(ICassiniSoldner projectionParam)
        {
            if (projectionParam == null)
                return (object) null;
            return (object) new HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection().PopulateFalseE(projectionParam.FalseE.ToDistanceInUnit(LinearUnit)).PopulateFalseN(projectionParam.FalseN.ToDistanceInUnit(LinearUnit)).PopulateLambda0(projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit)).PopulatePhi0(projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit));
        }

#if OTHER_DOMAIN_VERSION // CS0161
        private HexagonLandXMLCoordinateSystemCsCsModel CreateCscsModel(
          ICscsModel cscsModel,
          ICatalogOperationUnit workUnit)
        {
            V12::DocFileRef docFileRef;
            // Unlike the optional projection and transformation builders, a missing CSCS model is
            // a caller error and throws.
            if (cscsModel == null)
                throw new ArgumentNullException(nameof (cscsModel));
            // The model file is copied or referenced next to the export path; an empty or null
            // result means no file could be produced, and the model is then written without a file
            // reference instead of with a blank one.
            string str = LandXml12FileExport.CreateFieldFile(CscsModelManager.GetFullCscsModelFileName(workUnit, cscsModel), this.Path);
            if (!string.IsNullOrEmpty(str))
            {
                docFileRef = new V12::DocFileRef();
                docFileRef.coordinateSystemFile = str;
                // The reference carries its target in the attribute and keeps an empty element
                // value.
                docFileRef.Value = string.Empty;
            }
            else
                docFileRef = (V12::DocFileRef) null;
            return new HexagonLandXMLCoordinateSystemCsCsModel().PopulateReference(cscsModel.Reference).PopulateModelKind(cscsModel.ModelKind.ToCscsModelKindType()).PopulateFile(docFileRef);
        }
#endif

        private HexagonLandXMLCoordinateSystemDatumTransformation CreateDatumTransformation(
          ITransformation transformation)
        {
            if (transformation == null)
                return (HexagonLandXMLCoordinateSystemDatumTransformation) null;
            // Only Helmert 3D parameters produce a datum transformation; any other parameter type,
            // like a null transformation, leaves the section out rather than failing.
#if OTHER_DOMAIN_VERSION // ITransformation.Parameters
            IHelmert3D helmert3D = transformation.Parameters as IHelmert3D;
#endif
#if OTHER_DOMAIN_VERSION // helmert3D (guarded above)
            if (helmert3D == null)
                return (HexagonLandXMLCoordinateSystemDatumTransformation) null;
#endif
            return new HexagonLandXMLCoordinateSystemDatumTransformation()
            {
                name = transformation.Name,
#if OTHER_DOMAIN_VERSION // helmert3D (guarded above)
                Helmert3DTransformation = this.CreateHelmert3DTransformationType(helmert3D)
#endif
            };
        }

        private object CreateDoubleStereographicProjectionParameters(
          IDoubleStereographic projectionParam)
        {
            if (projectionParam == null)
                return (object) null;
            return (object) new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection()
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // IDoubleStereographic.ReductionPointScaleFactor
                reductionPointScaleFactor = projectionParam.ReductionPointScaleFactor
#endif
            };
        }

        private HexagonLandXMLCoordinateSystemEllipsoid CreateEllipsoid(IEllipsoid ellipsoid)
        {
            // A missing ellipsoid throws rather than omitting the section, since the inverse
            // flattening and axis cannot be derived without it.
            if (ellipsoid == null)
                throw new ArgumentNullException(nameof (ellipsoid));
            // The inverse flattening is unitless and written unconverted, unlike the
            // semi-major axis; a flattening of zero yields infinity (1.0 / 0.0) rather than
            // throwing.
            return new HexagonLandXMLCoordinateSystemEllipsoid().PopulateName(ellipsoid.Name).PopulateInverseFlattening(1.0 / ellipsoid.Flattening).PopulateSemiMajorAxis(ellipsoid.SemiMajorAxis.ToDistanceInUnit(LinearUnit));
        }

#if OTHER_DOMAIN_VERSION // CS0161, str (guarded above)
        private HexagonLandXMLCoordinateSystemGeoidModel CreateGeoidModel(
          IGeoidModel geoidModel,
          ICatalogOperationUnit workUnit)
        {
            V12::DocFileRef docFileRef;
            // A missing geoid model throws; the geoid file reference below may still be null when
            // no field file results.
            if (geoidModel == null)
                throw new ArgumentNullException(nameof (geoidModel));
            // Same file handling as the CSCS model: an empty result from CreateFieldFile drops the
            // geoid file reference.
            string str = LandXml12FileExport.CreateFieldFile(GeoidModelManager.GetGeoidModelFullFileName(workUnit, geoidModel), this.Path);
            if (!string.IsNullOrEmpty(str))
            {
                docFileRef = new V12::DocFileRef();
                docFileRef.coordinateSystemFile = str;
                docFileRef.Value = string.Empty;
            }
            else
                docFileRef = (V12::DocFileRef) null;
            return new HexagonLandXMLCoordinateSystemGeoidModel().PopulateMetaFileRef(geoidModel.MetaFileRef).PopulateCoordinateKind(ToCoordinateKindType(geoidModel.CoordinateSystem)).PopulateGeodeticDatum(ToGeodeticDatumKindType(geoidModel.GeoidGridCoordinateSystem)).PopulateGeoidFile(docFileRef);
        }
#endif

        /// <summary>
        /// Returns null when absent so the hybrid element omits its 2D part. Shifts use the linear
        /// unit and rotation the general angular unit, while scale is written as stored.
        /// </summary>
        private Helmert2DTransformationType CreateHelmert2DTransformationType(
          IHelmert2D transformationParam)
        {
            if (transformationParam == null)
                return (Helmert2DTransformationType) null;
            return new Helmert2DTransformationType()
            {
#if OTHER_DOMAIN_VERSION // IHelmert2D.ShiftBetweenTwoPoints
                shiftX = transformationParam.ShiftBetweenTwoPoints.X.ToDistanceInUnit(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.ShiftBetweenTwoPoints
                shiftY = transformationParam.ShiftBetweenTwoPoints.Y.ToDistanceInUnit(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.ShiftInDelta
                shiftdX = transformationParam.ShiftInDelta.X.ToDistanceInUnit(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IHelmert2D.ShiftInDelta
                shiftdY = transformationParam.ShiftInDelta.Y.ToDistanceInUnit(LinearUnit),
#endif
                scale = transformationParam.Scale,
                rotation = transformationParam.Rotation.ToRawAngleInUnit(AngularUnit),
                modelKind = ToTransformationModelType(transformationParam.ModelKind)
            };
        }

#if OTHER_DOMAIN_VERSION // CS0161
        private Helmert3DTransformationType CreateHelmert3DTransformationType(
          IHelmert3D transformationParam)
        {
            // The 3D rotation origin contributes only its Z component, while shifts keep X and Y
            // and delta shifts keep X, Y and Z. The parameter is dereferenced without a null
            // check, so callers must pass a non-null value; CreateDatumTransformation does so
            // after its type test.
            return new Helmert3DTransformationType().PopulateRotationX(transformationParam.Rotation.X.ToRawAngleInUnit(AngularUnit)).PopulateRotationY(transformationParam.Rotation.Y.ToRawAngleInUnit(AngularUnit)).PopulateRotationZ(transformationParam.Rotation.Z.ToRawAngleInUnit(AngularUnit)).PopulateShiftX(transformationParam.ShiftBetweenTwoPoints.X.ToDistanceInUnit(LinearUnit)).PopulateShiftY(transformationParam.ShiftBetweenTwoPoints.Y.ToDistanceInUnit(LinearUnit)).PopulateRotationZCenterOfRotation(transformationParam.RotationOrigin.Z.ToDistanceInUnit(LinearUnit)).PopulateShiftdX(transformationParam.ShiftInDelta.X.ToDistanceInUnit(LinearUnit)).PopulateShiftdY(transformationParam.ShiftInDelta.Y.ToDistanceInUnit(LinearUnit)).PopulateShiftdZ(transformationParam.ShiftInDelta.Z.ToDistanceInUnit(LinearUnit)).PopulateScale(transformationParam.Scale).PopulateHeightKind(ToHeightKindType(transformationParam.HeightKind)).PopulateModelKind(ToTransformationModelType(transformationParam.ModelKind));
        }
#endif

        /// <summary>
        /// The Hybrid3D, Onestep and Twostep overloads all map to the same hybrid element. Approx1D
        /// and Approx2D that are not of the expected interface become null children through the
        /// as-casts, and a null parameter object throws NullReferenceException.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
        CreateHybrid3DTransformation(IHybrid3D transformationParam)
        {
            return new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation()
            {
#if OTHER_DOMAIN_VERSION // IHybrid3D.Approx1D
                Approx1DTransformation = this.CreateApprox1DTransformationType(transformationParam.Approx1D as IApprox1D),
#endif
#if OTHER_DOMAIN_VERSION // IHybrid3D.Approx2D
                Helmert2DTransformation = this.CreateHelmert2DTransformationType(transformationParam.Approx2D as IHelmert2D)
#endif
            };
        }

        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
        CreateHybrid3DTransformation(IOnestep transformationParam)
        {
            return new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation()
            {
#if OTHER_DOMAIN_VERSION // IOnestep.Approx1D
                Approx1DTransformation = this.CreateApprox1DTransformationType(transformationParam.Approx1D as IApprox1D),
#endif
#if OTHER_DOMAIN_VERSION // IOnestep.Approx2D
                Helmert2DTransformation = this.CreateHelmert2DTransformationType(transformationParam.Approx2D as IHelmert2D)
#endif
            };
        }

        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
        CreateHybrid3DTransformation(ITwostep transformationParam)
        {
            return new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation()
            {
#if OTHER_DOMAIN_VERSION // ITwostep.Approx1D
                Approx1DTransformation = this.CreateApprox1DTransformationType(transformationParam.Approx1D as IApprox1D),
#endif
#if OTHER_DOMAIN_VERSION // ITwostep.Approx2D
                Helmert2DTransformation = this.CreateHelmert2DTransformationType(transformationParam.Approx2D as IHelmert2D)
#endif
            };
        }

        private object CreateLambert2ProjectionParameters(ILambert2 projectionParam)
        {
            if (projectionParam == null)
                return (object) null;
            return (object) new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale().PopulateFalseE(projectionParam.FalseE.ToDistanceInUnit(LinearUnit)).PopulateFalseN(projectionParam.FalseN.ToDistanceInUnit(LinearUnit)).PopulateLambda0(projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit)).PopulatePhi0(projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit)).PopulatePhi1(projectionParam.Phi1.ToLatitudeInUnit(LatLongAngularUnit)).PopulatePhi2(projectionParam.Phi2.ToLatitudeInUnit(LatLongAngularUnit));
        }

        private object CreateLambertProjectionParameters(ILambert projectionParam)
        {
            if (projectionParam == null)
                return (object) null;
            // The northing is populated before the easting; each goes to its own setter, so the
            // order does not change the output.
            return (object) new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection().PopulateFalseNorthing(projectionParam.FalseN.ToDistanceInUnit(LinearUnit)).PopulateFalseEasting(projectionParam.FalseE.ToDistanceInUnit(LinearUnit)).PopulateLambda0(projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit)).PopulatePhi0(projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit)).PopulatePhi(projectionParam.Phi.ToLatitudeInUnit(LatLongAngularUnit)).PopulateScaleFactor(projectionParam.Scale);
        }

        /// <summary>
        /// Only false easting, false northing and the central longitude are exported; no latitude
        /// of origin or scale factor is written for Mercator.
        /// </summary>
        private object CreateMercatorProjectionParameters(IMercator projectionParam)
        {
            if (projectionParam == null)
                return (object) null;
            return (object) new HexagonLandXMLCoordinateSystemProjectionMercatorProjection()
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit)
            };
        }
    }
}
