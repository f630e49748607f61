using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Geo = Alrinor.Sprout.Math;
using Dom = Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.LandXml.Export;

internal sealed partial class HeXml18FileExport : LandXml12FileExport
{
	private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
	CreateHelmert3DTransformationCommonPointPair(
		Dom::CoordinateSystems.Transformations.IControlPointPair controlPointPair)
	{
		// A pair with either endpoint missing yields null rather than a partial element, and the
		// caller filters those nulls out, so incomplete pairs are silently omitted from the
		// export.
		if (controlPointPair?.SourcePoint is null || controlPointPair.DestinationPoint is null)
		{
			return null;
		}
		// useKind is set before the positions are checked, but the object is discarded if either
		// position is invalid, so only fully populated pairs reach the output.
		var target = new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart
		{
			useKind = ToUseKindType(controlPointPair.ControlPointUsage)
		};
		var controlPoint = controlPointPair.SourcePoint;
		var position = controlPoint.Position;
		if (!position.IsValid)
		{
			return null;
		}

		target.systemAPtId = controlPoint.PointId;
		target.systemAX = position.X.ToDistanceInUnit(LinearUnit);
		target.systemAY = position.Y.ToDistanceInUnit(LinearUnit);
		target.systemAZ = position.Z.ToDistanceInUnit(LinearUnit);
		// heightKind is only written when the source position carries a CRS, so a position without
		// one leaves the XML attribute at its default value.
		if (position.CRS is not null)
		{
			target.heightKind = ToHeightKindType(position.CRS.HeightKind);
		}

		var destinationPosition = controlPointPair.DestinationPoint.Position;
		if (!destinationPosition.IsValid)
		{
			return null;
		}

		target.systemBPtId = controlPointPair.DestinationPoint.PointId;
		target.systemBX = destinationPosition.X.ToDistanceInUnit(LinearUnit);
		target.systemBY = destinationPosition.Y.ToDistanceInUnit(LinearUnit);
		target.systemBZ = destinationPosition.Z.ToDistanceInUnit(LinearUnit);
		if (destinationPosition.CRS is not null)
		{
			target.heightKindB = ToHeightKindType(destinationPosition.CRS.HeightKind);
		}

		// Residuals are copied as raw values with no conversion to LinearUnit, unlike the
		// coordinates above them.
		var v = controlPointPair.DestinationResidual;
		target.X = v.X;
		target.Y = v.Y;
		target.Z = v.Z;
		return target;
	}

	private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation
	CreateHelmert3DTransformationType
	(Dom::CoordinateSystems.Transformations.IHelmert3D transformationParam
	,IEnumerable<Dom::CoordinateSystems.Transformations.IControlPointPair> controlPointPairs
	)
	{
		// Rotations use AngularUnit and the rotation origin and shifts use LinearUnit, while scale
		// is copied unchanged because it is dimensionless.
		var helmert3DTransformation =
			new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation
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
		// A null sequence leaves CommonPointPairCart unset, whereas an empty sequence produces an
		// empty array.
		if (controlPointPairs != null)
		{
			// The explicit Func cast selects the overload for Select, and WhereNotNull drops every
			// pair that the factory rejected, so the array can be shorter than the input or empty,
			// but never holds null entries.
			helmert3DTransformation.CommonPointPairCart
				= controlPointPairs
				.Select( (Func<Dom::CoordinateSystems.Transformations.IControlPointPair, HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart>)CreateHelmert3DTransformationCommonPointPair)
				.WhereNotNull()
				.ToArray();
		}
		return helmert3DTransformation;
	}

	private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
	CreateHybrid3DTransformation
	(Dom::CoordinateSystems.Transformations.IHybrid3D transformationParam
	,IEnumerable<Dom::CoordinateSystems.Transformations.IControlPointPair> controlPointPairs
	)
	{
		// The "as" casts yield null when the height or position part is of another kind, and the
		// result then depends on how the Create helpers treat null input.
		var hybrid3DTransformation =
			new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
			{
				Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as Dom::CoordinateSystems.Transformations.IApprox1D),
				Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as Dom::CoordinateSystems.Transformations.IHelmert2D)
			};
		if (controlPointPairs != null)
		{
			hybrid3DTransformation.CommonPointPair
				= controlPointPairs
				.Select( (Func<Dom::CoordinateSystems.Transformations.IControlPointPair, HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair>)CreateHybrid3DTransformationCommonPointPair)
				.WhereNotNull()
				.ToArray();
		}
		return hybrid3DTransformation;
	}

	/// <summary>
	/// This overload builds the same hybrid element as the IHybrid3D one, so a one-step
	/// transformation is written with the hybrid layout.
	/// </summary>
	private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
	CreateHybrid3DTransformation
	(Dom::CoordinateSystems.Transformations.IOnestep transformationParam
	,IEnumerable<Dom::CoordinateSystems.Transformations.IControlPointPair> controlPointPairs
	)
	{
		var hybrid3DTransformation =
			new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
			{
				Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as Dom::CoordinateSystems.Transformations.IApprox1D),
				Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as Dom::CoordinateSystems.Transformations.IHelmert2D)
			};
		if (controlPointPairs != null)
		{
			hybrid3DTransformation.CommonPointPair
				= controlPointPairs
				.Select( (Func<Dom::CoordinateSystems.Transformations.IControlPointPair, HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair>)CreateHybrid3DTransformationCommonPointPair)
				.WhereNotNull()
				.ToArray();
		}
		return hybrid3DTransformation;
	}

	/// <summary>
	/// Two-step transformations are likewise written with the hybrid layout; any change to one of
	/// these three overloads should be made to all of them.
	/// </summary>
	private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
	CreateHybrid3DTransformation
	(Dom::CoordinateSystems.Transformations.ITwostep transformationParam
	,IEnumerable<Dom::CoordinateSystems.Transformations.IControlPointPair> controlPointPairs
	)
	{
		var hybrid3DTransformation =
			new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
			{
				Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as Dom::CoordinateSystems.Transformations.IApprox1D),
				Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as Dom::CoordinateSystems.Transformations.IHelmert2D)
			};
		if (controlPointPairs != null)
		{
			hybrid3DTransformation.CommonPointPair
				= controlPointPairs
				.Select( (Func<Dom::CoordinateSystems.Transformations.IControlPointPair, HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair>)CreateHybrid3DTransformationCommonPointPair)
				.WhereNotNull()
				.ToArray();
		}
		return hybrid3DTransformation;
	}

	private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair
	CreateHybrid3DTransformationCommonPointPair(
		Dom::CoordinateSystems.Transformations.IControlPointPair controlPointPair)
	{
		// Same rule as the Cartesian pair: either endpoint missing means the pair is left out.
		if (controlPointPair?.SourcePoint is null || controlPointPair.DestinationPoint is null)
		{
			return null;
		}

		var target = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair
		{
			useKind = ToUseKindType(controlPointPair.ControlPointUsage)
		};
		var controlPoint = controlPointPair.SourcePoint;
		var position = controlPoint.Position;
		if (!position.IsValid)
		{
			return null;
		}

		target.systemAPtId = controlPoint.PointId;
		// Source X is written as northing and Y as easting, as for system B.
		target.systemANorthing = position.X.ToDistanceInUnit(LinearUnit);
		target.systemAEasting = position.Y.ToDistanceInUnit(LinearUnit);
		target.systemAZ = position.Z.ToDistanceInUnit(LinearUnit);
		if (position.CRS is not null)
		{
			target.heightKindA = ToHeightKindType(position.CRS.HeightKind);
		}

		// Both positions must be valid, so an invalid destination drops the whole pair even though
		// system A has already been filled in.
		var destinationPosition = controlPointPair.DestinationPoint.Position;
		if (!destinationPosition.IsValid)
		{
			return null;
		}

		target.systemBPtId = controlPointPair.DestinationPoint.PointId;
		target.systemBNorthing = destinationPosition.X.ToDistanceInUnit(LinearUnit);
		target.systemBEasting = destinationPosition.Y.ToDistanceInUnit(LinearUnit);
		target.systemBZ = destinationPosition.Z.ToDistanceInUnit(LinearUnit);
		if (destinationPosition.CRS is not null)
		{
			target.heightKindB = ToHeightKindType(destinationPosition.CRS.HeightKind);
		}

		var v = controlPointPair.DestinationResidual;
		target.X = v.X;
		target.Y = v.Y;
		target.Z = v.Z;
		return target;
	}

	/// <summary>
	/// Returns object because the projection element is chosen by type; null input gives a null
	/// element.
	/// </summary>
	private object CreateLambert2ProjectionParameters(Dom::CoordinateSystems.Projections.ILambert2 projectionParam)
	{
		if (projectionParam is null)
		{
			return null;
		}
		// This variant has no scale factor, so only the offsets, central meridian and three
		// latitudes are written.
		var projection =
			new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();
		projection.falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
		projection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
		// Longitudes and latitudes use LatLongAngularUnit, which can differ from the AngularUnit
		// used for other angles.
		projection.lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
		projection.phi1 = projectionParam.Phi1.ToLatitudeInUnit(LatLongAngularUnit);
		projection.phi2 = projectionParam.Phi2.ToLatitudeInUnit(LatLongAngularUnit);
		projection.phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
		return projection;
	}

	private object CreateLambertProjectionParameters(Dom::CoordinateSystems.Projections.ILambert projectionParam)
	{
		if (projectionParam is null)
		{
			return null;
		}

		// The conformal conic variant writes scale0 but no phi0.
		var projection =
			new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection();
		projection.falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
		projection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
		projection.lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION
		projection.phi1 = projectionParam.Phi1.ToLatInUnit(LatLongAngularUnit);
		projection.phi2 = projectionParam.Phi2.ToLatInUnit(LatLongAngularUnit);
#endif
		// Scale is a ratio and is copied without unit conversion.
		projection.scale0 = projectionParam.Scale;
		return projection;
	}

	private object CreateMercatorProjectionParameters(Dom::CoordinateSystems.Projections.IMercator projectionParam)
	{
		if (projectionParam is null)
		{
			return null;
		}

		// Only false easting, false northing and the central meridian are written for Mercator.
		var projection =
			new HexagonLandXMLCoordinateSystemProjectionMercatorProjection
			{
				falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit)
			};
		projection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
		projection.lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
		return projection;
	}

	private object CreateObliqueMercatorProjectionParameters(Dom::CoordinateSystems.Projections.IObliqueMercator projectionParam)
	{
		if (projectionParam is null)
		{
			return null;
		}

		var projection =
			new HexagonLandXMLCoordinateSystemProjectionObliqueMercator();
		projection.falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
		projection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
		projection.lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
		projection.phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
		// The azimuth is a plain angle, so it uses AngularUnit and not the latitude/longitude
		// unit.
#if OTHER_DOMAIN_VERSION
		projection.azimuth = projectionParam.Azimuth.ToRawAngleInUnit(AngularUnit);
#endif
		// ToXmlValue maps the angle choice to its XML representation.
#if OTHER_DOMAIN_VERSION
		projection.angleChoice = ToXmlValue(projectionParam.ChoiceOfAngle);
#endif
		projection.scale0 = projectionParam.Scale;
		return projection;
	}
}
