using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Implements a LandXML file export for the HeXML v1.7 specification.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the 2D Helmert element used as the position part of a hybrid 3D transformation.
        /// Returns null for a null input, so a hybrid whose position part is not a Helmert 2D gets
        /// no Helmert2DTransformation element.
        /// </summary>
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.Helmert2DTransformationType CreateHelmert2DTransformationType(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D transformationParam)
        {
            if (transformationParam == null)
            {
                return null;
            }
            return new Alrinor.Sprout.Data.LandXml.HeXml.V17.Helmert2DTransformationType
            {
                rotation = transformationParam.Rotation.ToRawAngleInUnit(AngularUnit),
                rotationOriginX = transformationParam.RotationOrigin.X.ToDistanceInUnit(LinearUnit),
                rotationOriginY = transformationParam.RotationOrigin.Y.ToDistanceInUnit(LinearUnit),
                shiftdX = transformationParam.Shift.X.ToDistanceInUnit(LinearUnit),
                shiftdY = transformationParam.Shift.Y.ToDistanceInUnit(LinearUnit),
                scale = transformationParam.Scale,
#if OTHER_DOMAIN_VERSION // IHelmert2D.ScaleApprox stands in no part
                scaleapprox = transformationParam.ScaleApprox,
#endif
            };
        }
        /// <summary>
        /// Builds one common point pair for a 3D Helmert datum transformation from the pair's
        /// cartesian control points. Returns null when either side is missing, and callers filter
        /// such pairs out, so an incomplete pair drops silently instead of failing the export.
        /// </summary>
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart CreateHelmert3DTransformationCommonPointPair(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair controlPointPair)
        {
            if (controlPointPair == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // IControlPointPair.CartesianControlPointFrom, IControlPointPair.CartesianControlPointTo stand in no part
            if (controlPointPair.CartesianControlPointFrom == null || controlPointPair.CartesianControlPointTo == null)
            {
                return null;
            }
#endif

            var pointPair = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
            {
                useKind = ToUseKind(controlPointPair.ControlPointUsage),
            };

            // Point id and coordinates are read through separate type checks, so a control point
            // that is not also a position is written with an id but no coordinates, and a bare
            // position gets coordinates but no id.
#if OTHER_DOMAIN_VERSION // IControlPointPair.CartesianControlPointFrom stands in no part
            if (controlPointPair.CartesianControlPointFrom is IControlPoint controlPointFrom)
            {
                // The "as string" cast leaves the id null for any non-string PointId, which omits
                // the attribute and does not throw.
                pointPair.systemAPtId = controlPointFrom.PointId as string;
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.CartesianControlPointFrom stands in no part
            if (controlPointPair.CartesianControlPointFrom is IPosition posFrom)
            {
                pointPair.systemAX = posFrom.X.ToDistanceInUnit(LinearUnit);
                pointPair.systemAY = posFrom.Y.ToDistanceInUnit(LinearUnit);
                pointPair.systemAZ = posFrom.Z.ToDistanceInUnit(LinearUnit);
                // The height kind is only written when the point carries a coordinate reference
                // system; otherwise heightKindA keeps its default.
                if (posFrom.CRS is ICoordinateReferenceSystem refSystemFrom)
                {
                    pointPair.heightKindA = ToHeightKindType(refSystemFrom.HeightKind);
                }
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.CartesianControlPointTo stands in no part
            if (controlPointPair.CartesianControlPointTo is IControlPoint controlPointTo)
            {
                pointPair.systemBPtId = controlPointTo.PointId as string;
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.CartesianControlPointTo stands in no part
            if (controlPointPair.CartesianControlPointTo is IPosition posTo)
            {
                pointPair.systemBX = posTo.X.ToDistanceInUnit(LinearUnit);
                pointPair.systemBY = posTo.Y.ToDistanceInUnit(LinearUnit);
                pointPair.systemBZ = posTo.Z.ToDistanceInUnit(LinearUnit);
                if (posTo.CRS is ICoordinateReferenceSystem refSystemTo)
                {
                    pointPair.heightKindB = ToHeightKindType(refSystemTo.HeightKind);
                }
            }
#endif

            // Residuals are taken from UserData only when it holds a Vector3D. They are copied
            // raw, not converted to the linear unit like the coordinates are.
#if OTHER_DOMAIN_VERSION // IControlPointPair.UserData stands in no part
            if (controlPointPair.UserData is Alrinor.Sprout.Math.Vector3D pointPairVector)
            {
                pointPair.systemErrX = pointPairVector.X;
                pointPair.systemErrY = pointPairVector.Y;
                pointPair.systemErrZ = pointPairVector.Z;
            }
#endif

            return pointPair;
        }
        /// <summary>
        /// Builds the 3D Helmert datum transformation element together with its common point pairs.
        /// transformationParam must not be null here, because its members are read without a check.
        /// </summary>
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation CreateHelmert3DTransformationType(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D transformationParam, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> controlPointPairs)
        {
            var trafo = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation
            {
                rotationX = transformationParam.Rotation.X.ToRawAngleInUnit(AngularUnit),
                rotationY = transformationParam.Rotation.Y.ToRawAngleInUnit(AngularUnit),
                rotationZ = transformationParam.Rotation.Z.ToRawAngleInUnit(AngularUnit),
                rotationOriginalX = transformationParam.RotationOrigin.X.ToDistanceInUnit(LinearUnit),
                rotationOriginalY = transformationParam.RotationOrigin.Y.ToDistanceInUnit(LinearUnit),
                rotationOriginalZ = transformationParam.RotationOrigin.Z.ToDistanceInUnit(LinearUnit),
                shiftdX = transformationParam.Shift.X.ToDistanceInUnit(LinearUnit),
                shiftdY = transformationParam.Shift.Y.ToDistanceInUnit(LinearUnit),
                shiftdZ = transformationParam.Shift.Z.ToDistanceInUnit(LinearUnit),
                scale = transformationParam.Scale,
                heightKind = ToHeightKindType(transformationParam.HeightKind),
                transformationModel = ToTransformationModelType(transformationParam.ModelKind)
            };

            // A null pair list leaves CommonPointPairCart unset, while an empty list produces an
            // empty array. Pairs that cannot be converted are dropped by WhereNotNull, so the
            // array length can be smaller than the input count.
            if (controlPointPairs != null)
            {
                trafo.CommonPointPairCart = controlPointPairs.Select(
                    pair => CreateHelmert3DTransformationCommonPointPair(pair)).WhereNotNull().ToArray();
            }
         
            return trafo;
        }
        /// <summary>
        /// The IHybrid3D, IOnestep and ITwostep overloads all map onto the same hybrid 3D element:
        /// an approximate 1D height part plus a 2D Helmert position part. A sub-transformation of
        /// any other type is cast to null and its element is left out.
        /// </summary>
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHybrid3D transformationParam, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> controlPointPairs)
        {
            var trafo = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
            {
                Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D),
                Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)
            };

            if (controlPointPairs != null)
            {
                trafo.CommonPointPair = controlPointPairs.Select(
                    pair => CreateHybrid3DTransformationCommonPointPair(pair)).WhereNotNull().ToArray();
            }

            return trafo;
        }
      
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep transformationParam, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> controlPointPairs)
        {
            var trafo = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
            {
                Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D),
                Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)
            };

            if (controlPointPairs != null)
            {
                trafo.CommonPointPair = controlPointPairs.Select(
                    pair => CreateHybrid3DTransformationCommonPointPair(pair)).WhereNotNull().ToArray();
            }

            return trafo;
        }
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep transformationParam, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> controlPointPairs)
        {
            var trafo = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
            {
                Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D),
                Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)
            };

            if (controlPointPairs != null)
            {
                trafo.CommonPointPair = controlPointPairs.Select(
                    pair => CreateHybrid3DTransformationCommonPointPair(pair)).WhereNotNull().ToArray();
            }

            return trafo;
        }
        /// <summary>
        /// Same layout as the cartesian pair builder, but this one reads the position control
        /// points, and a pair missing either of them is skipped. Keep both builders in step when
        /// attributes change.
        /// </summary>
        private Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair CreateHybrid3DTransformationCommonPointPair(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair controlPointPair)
        {
            if (controlPointPair == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // IControlPointPair.PositionControlPointFrom, IControlPointPair.PositionControlPointTo stand in no part
            if (controlPointPair.PositionControlPointFrom == null || controlPointPair.PositionControlPointTo == null)
            {
                return null;
            }
#endif

            var pointPair = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair()
            {
                useKind = ToUseKind(controlPointPair.ControlPointUsage),
            };

#if OTHER_DOMAIN_VERSION // IControlPointPair.PositionControlPointFrom stands in no part
            if (controlPointPair.PositionControlPointFrom is IControlPoint controlPointFrom)
            {
                pointPair.systemAPtId = controlPointFrom.PointId as string;
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.PositionControlPointFrom stands in no part
            if (controlPointPair.PositionControlPointFrom is IPosition posFrom)
            {
                pointPair.systemAX = posFrom.X.ToDistanceInUnit(LinearUnit);
                pointPair.systemAY = posFrom.Y.ToDistanceInUnit(LinearUnit);
                pointPair.systemAZ = posFrom.Z.ToDistanceInUnit(LinearUnit);
                // Here a plain null check is used instead of a pattern match on
                // ICoordinateReferenceSystem, since CRS is read directly for its HeightKind.
                if (posFrom.CRS != null)
                {
                    pointPair.heightKindA = ToHeightKindType(posFrom.CRS.HeightKind);
                }
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.PositionControlPointTo stands in no part
            if (controlPointPair.PositionControlPointTo is IControlPoint controlPointTo)
            {
                pointPair.systemBPtId = controlPointTo.PointId as string;
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.PositionControlPointTo stands in no part
            if (controlPointPair.PositionControlPointTo is IPosition posTo)
            {
                pointPair.systemBX = posTo.X.ToDistanceInUnit(LinearUnit);
                pointPair.systemBY = posTo.Y.ToDistanceInUnit(LinearUnit);
                pointPair.systemBZ = posTo.Z.ToDistanceInUnit(LinearUnit);
                if (posTo.CRS != null)
                {
                    pointPair.heightKindB = ToHeightKindType(posTo.CRS.HeightKind);
                }
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPointPair.UserData stands in no part
            if (controlPointPair.UserData is Alrinor.Sprout.Math.Vector3D pointPairVector)
            {
                pointPair.systemErrX = pointPairVector.X;
                pointPair.systemErrY = pointPairVector.Y;
                pointPair.systemErrZ = pointPairVector.Z;
            }
#endif

            return pointPair;
        }
        /// <summary>
        /// Writes the Lambert variant without a scale factor, which defines the cone by two
        /// standard parallels, Phi1 and Phi2, instead of a scale.
        /// </summary>
        private object CreateLambert2ProjectionParameters(Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2 projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var param = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();

            param.falseEasting = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
            param.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
            // The central meridian goes through the longitude conversion and the latitudes through
            // the raw angle conversion, so longitude-specific handling is applied only to Lambda0.
            // All of these use the lat/long angular unit, not the general AngularUnit.
            param.centralMeridian = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
            param.latitudeOfOrigin = projectionParam.Phi0.ToRawAngleInUnit(LatLongAngularUnit);

            param.latitude1St = projectionParam.Phi1.ToRawAngleInUnit(LatLongAngularUnit);
            param.latitude2Nd = projectionParam.Phi2.ToRawAngleInUnit(LatLongAngularUnit);
            return param;
        }
        /// <summary>
        /// Writes the one-parallel Lambert conformal conic form: a single latitude Phi plus the
        /// scale Scale0, which is copied unitless.
        /// </summary>
        private object CreateLambertProjectionParameters(Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var param = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
            {
                falseEasting = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseNorthing = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                centralMeridian = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                latitudeOfOrigin = projectionParam.Phi0.ToRawAngleInUnit(LatLongAngularUnit),
                phi = projectionParam.Phi.ToRawAngleInUnit(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // ILambert.Scale0 stands in no part
                scale0 = projectionParam.Scale0,
#endif
            };

            return param;
        }

        /// <summary>
        /// Mercator writes only false origin and central meridian; no scale or latitude parameter
        /// is exported.
        /// </summary>
        private object CreateMercatorProjectionParameters(Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var param = new Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionMercatorProjection();

            param.falseEasting = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
            param.falseNorthing = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
            param.centralMeridian = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);

            return param;
        }
    }
}
