/*
 * Turns the survey points and coordinate-system parts of a LandXML document into model objects.
 * Points are read from SurveyData and passed one at a time to ImportPoint, except averaged ones.
 * Geoid models, CSCS models and transformations are looked up by name in dictionaries held by the
 * accessor, and each is built only the first time its name is seen, so repeated references share
 * one model instance. The transformation builders nest: a datum transformation holds a Helmert 3D
 * parameter set, and a projected transformation holds a hybrid 3D made of an approx 1D height part
 * and a Helmert 2D position part. Distances are converted with LinearUnit, rotations with
 * AngularUnit, and latitudes and longitudes with LatLongAngularUnit, while scales and polynomial
 * coefficients are copied unchanged.
 */
using System;

namespace LandXmlImport
{
	using Alrinor.Sprout.Data.LandXml.HeXml.V11;

	using Dom = Alrinor.Sprout.Dom;
	using Math = Alrinor.Sprout.Math;

	/// <summary>
	/// Accessor for reading coordinate systems and points of a LandXML document into the model.
	/// </summary>
	internal sealed partial class LandXmlImportAccessor : ImportBase.AccessorBase
	{
		/// <summary>
		/// Imports points.
		/// </summary>
		private void ProcessLandXmlPoints()
		{
			// Without survey data there is nothing to read, so the method returns before touching
			// the model.
			if (this.SurveyData == null)
			{
				return;
			}

			// A null result passes this cast and is handled by the check below, but a non-null
			// object that is not a HexagonLandXMLPoint array makes the cast throw
			// InvalidCastException.
			var points = (HexagonLandXMLPoint[])GetLandXmlPoint(this.SurveyData);

			if (points != null)
			{
				foreach (var point in points)
				{
					// Averaged points are not imported.
					if (GetPointClass(point) != PointClassType.averaged)
					{
						// Points are imported in the order the array holds them.
						this.ImportPoint(point);
					}
				}
			}
		}

		/// <summary>
		/// Get geoid model.
		/// </summary>
		/// <param name="geoidModel">Geoid model in LandXML document.</param>
		/// <returns>Geoid model in model.</returns>
		private Dom.CoordinateSystems.GeoidModel GetGeoidModel(HexagonLandXMLCoordinateSystemGeoidModel geoidModel)
		{
			#region Check Parameters

			// A null or empty name returns null, so a nameless geoid model is neither converted
			// nor cached, because the name is the cache key below.
			if (IsNullOrEmptyString(GetGeoidModelName(geoidModel)))
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.GeoidModel result;
			// Name lookup makes conversion happen once per name: the first request for "G1"
			// converts and stores the model, and a later request for "G1" returns that same
			// instance even if its other fields differ.
			if (!this.GeoidModels.TryGetValue((string)GetGeoidModelName(geoidModel), out result))
			{
				// The conversion goes through ToPointValue and is then cast, so the cast throws if
				// that call returns some other type.
				result = (Dom.CoordinateSystems.GeoidModel)ToPointValue(geoidModel);

				// This runs only after TryGetValue missed, so the key is not yet in the dictionary
				// here.
				this.GeoidModels.AddChecked((string)GetGeoidModelName(geoidModel), result);
			}

			return result;
		}

		/// <summary>
		/// Get cscs model.
		/// </summary>
		/// <param name="cscsModel">CSCS model in LandXML document.</param>
		/// <returns>CSCS model in model.</returns>
		private Dom.CoordinateSystems.CscsModel GetCscsModel(HexagonLandXMLCoordinateSystemCsCsModel cscsModel)
		{
			#region Check Parameters

			// The same empty-name rule as for geoid models applies, and nameless CSCS models are
			// never cached.
			if (IsNullOrEmptyString(GetCsModelName(cscsModel)))
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.CscsModel result;
			// CSCS models use their own dictionary, separate from geoid models, so the same name
			// can appear in both without a clash.
			if (!this.CSCSModels.TryGetValue((string)GetCsModelName(cscsModel), out result))
			{
				// The conversion result is cast to CscsModel, so a different return type from
				// ToStandardValue throws here.
				result = (Dom.CoordinateSystems.CscsModel)ToStandardValue(cscsModel);

				this.CSCSModels.AddChecked((string)GetCsModelName(cscsModel), result);
			}

			return result;
		}

		/// <summary>
		/// Get datum transformation.
		/// </summary>
		/// <param name="datumTransformation">Datum transformation in LandXML document.</param>
		/// <returns>Datum transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.Transformation GetDatumTransformation(
			HexagonLandXMLCoordinateSystemDatumTransformation datumTransformation)
		{
			#region Check Parameters

			if (IsNullOrEmptyString(GetDatumTransformationName(datumTransformation)))
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Transformation result;
			// Datum and projected transformations share the single Transformations dictionary, so
			// if one of each has the same name, the one built first is returned for both.
			if (!this.Transformations.TryGetValue((string)GetDatumTransformationName(datumTransformation), out result))
			{
				// The builder returns a Transformation carrying this same name, which is then
				// stored under that name.
				result = this.BuildDatumTransformation(datumTransformation);

				this.Transformations.AddChecked((string)GetDatumTransformationName(datumTransformation), result);
			}

			return result;
		}

		/// <summary>
		/// Get projected transformation.
		/// </summary>
		/// <param name="projectedTransformation">Projected transformation in LandXML document.</param>
		/// <returns>Projected transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.Transformation GetProjectedTransformation(
			HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformation)
		{
			#region Check Parameters

			// A projected transformation with a null or empty name yields null and is not cached.
			if (IsNullOrEmptyString(GetProjectedTransformationName(projectedTransformation)))
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Transformation result;
			// This looks in the same Transformations dictionary used for datum transformations.
			if (!this.Transformations.TryGetValue((string)GetProjectedTransformationName(projectedTransformation), out result))
			{
				result = this.BuildProjectedTransformation(projectedTransformation);

				this.Transformations.AddChecked((string)GetProjectedTransformationName(projectedTransformation), result);
			}

			return result;
		}

		/// <summary>
		/// Get projection parameter of cassini soldner.
		/// </summary>
		/// <param name="projection">Projection parameter in LandXML document.</param>
		/// <returns>Projection parameter in model.</returns>
		private Dom.CoordinateSystems.Projections.IProjectionParam BuildCassiniSoldnerProjection(
			HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection projection)
		{
			#region Check Parameters

			// A missing projection element gives a null parameter rather than a default
			// CassiniSoldner.
			if (projection == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Projections.CassiniSoldner parameter;

			parameter = new Dom.CoordinateSystems.Projections.CassiniSoldner();

			// False easting and northing are lengths, so they are converted with LinearUnit.
			SetCassiniSoldnerFalseE(parameter, ConvertToDistance(GetCassiniSoldnerFalseE(projection), LinearUnit));
			SetCassiniSoldnerFalseN(parameter, ConvertToDistance(GetCassiniSoldnerFalseN(projection), LinearUnit));

			// The origin longitude (Lambda0) and latitude (Phi0) use LatLongAngularUnit, not the
			// AngularUnit used for transformation rotations.
			SetCassiniSoldnerLambda0(parameter, ConvertToLongitude(GetCassiniSoldnerLambda0(projection), LatLongAngularUnit));
			SetCassiniSoldnerPhi0(parameter, ConvertToLatitude(GetCassiniSoldnerPhi0(projection), LatLongAngularUnit));

			return parameter;
		}

		/// <summary>
		/// Get projection parameter of double stereographic.
		/// </summary>
		/// <param name="projection">Projection parameter in LandXML document.</param>
		/// <returns>Projection parameter in model.</returns>
		private Dom.CoordinateSystems.Projections.IProjectionParam BuildDoubleStereographicProjection(
			HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection projection)
		{
			#region Check Parameters

			if (projection == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Projections.DoubleStereographic parameter;

			parameter = new Dom.CoordinateSystems.Projections.DoubleStereographic();

			// False easting and northing are converted with LinearUnit, as for Cassini-Soldner.
			SetDoubleStereographicFalseE(parameter, ConvertToDistance(GetDoubleStereographicFalseE(projection), LinearUnit));
			SetDoubleStereographicFalseN(parameter, ConvertToDistance(GetDoubleStereographicFalseN(projection), LinearUnit));

			// The origin longitude and latitude use LatLongAngularUnit.
			SetDoubleStereographicLambda0(parameter, ConvertToLongitude(GetDoubleStereographicLambda0(projection), LatLongAngularUnit));
			SetDoubleStereographicPhi0(parameter, ConvertToLatitude(GetDoubleStereographicPhi0(projection), LatLongAngularUnit));

			// The scale factor is a ratio and is copied without unit conversion.
			SetDoubleStereographicScale(parameter, GetDoubleStereographicScale0(projection));

			return parameter;
		}

		/// <summary>
		/// Build datum transformation.
		/// </summary>
		/// <param name="datumTransformation">Datum transformation in LandXML document.</param>
		/// <returns>Datum transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.Transformation BuildDatumTransformation(
			HexagonLandXMLCoordinateSystemDatumTransformation datumTransformation)
		{
			#region Check Parameters

			if (datumTransformation == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Transformation result;

			result = new Dom.CoordinateSystems.Transformations.Transformation();

			// The model transformation is given the document name, which is also the key it is
			// cached under in GetDatumTransformation.
			SetTransformationName(result, GetDatumTransformationName(datumTransformation));

			// If the document has no Helmert 3D element and the getter returns null, the cast
			// keeps null and ConvertHelmert3DType returns null, so the transformation is left with
			// a null parameter.
			SetTransformationParam(
				result,
				this.ConvertHelmert3DType((Helmert3DTransformationType)GetDatumTransformationHelmert3D(datumTransformation)));

			return result;
		}

		/// <summary>
		/// Build projected transformation.
		/// </summary>
		/// <param name="projectedTransformation">Projected transformation in LandXML document.</param>
		/// <returns>Projected transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.Transformation BuildProjectedTransformation(
			HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformation)
		{
			#region Check Parameters

			if (projectedTransformation == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Transformation result;

			result = new Dom.CoordinateSystems.Transformations.Transformation();

			// The name is copied so the result matches the key used in GetProjectedTransformation.
			SetTransformationName(result, GetProjectedTransformationName(projectedTransformation));

			// A missing hybrid 3D element leads to a null parameter, in the same way as for datum
			// transformations.
			SetTransformationParam(
				result,
				this.BuildHybrid3DTransformation(
					(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)GetProjectedTransformationHybrid3D(projectedTransformation)));

			return result;
		}

		/// <summary>
		/// Get hybrid 3D transformation.
		/// </summary>
		/// <param name="hybrid3D">Hybrid 3D transformation in LandXML document.</param>
		/// <returns>Hybrid 3D transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.ITransformationParam BuildHybrid3DTransformation(
			HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hybrid3D)
		{
			#region Check Parameters

			if (hybrid3D == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Hybrid3D result;

			result = new Dom.CoordinateSystems.Transformations.Hybrid3D();

			// The height part comes from the approx 1D element and the position part from the
			// Helmert 2D element; either can be null on its own if its element is missing.
			SetHybrid3DHeightTransformation(
				result,
				this.ConvertApprox1DType((Approx1DTransformationType)GetHybrid3DApprox1DTransformation(hybrid3D)));

			SetHybrid3DPositionTransformation(
				result,
				this.ConvertHelmert2DType((Helmert2DTransformationType)GetHybrid3DHelmert2DTransformation(hybrid3D)));

			return result;
		}

		/// <summary>
		/// Get helmert 3D transformation.
		/// </summary>
		/// <param name="helmert3D">Helmert 3D transformation in LandXML document.</param>
		/// <returns>Helmert 3D transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.ITransformationParam ConvertHelmert3DType(
			Helmert3DTransformationType helmert3D)
		{
			#region Check Parameters

			if (helmert3D == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Helmert3D result;

			result = new Dom.CoordinateSystems.Transformations.Helmert3D();

			// Each rotation axis is converted on its own from AngularUnit into a raw angle before
			// the vector is built.
			SetHelmert3DRotation(
				result,
				new Math.Vector3D(
					ConvertToRawAngle(GetHelmert3DRotationX(helmert3D), AngularUnit),
					ConvertToRawAngle(GetHelmert3DRotationY(helmert3D), AngularUnit),
					ConvertToRawAngle(GetHelmert3DRotationZ(helmert3D), AngularUnit)));
			// The rotation origin and the shift are lengths, so all six components are converted
			// with LinearUnit.
			SetHelmert3DRotationOrigin(
				result,
				new Math.Vector3D(
					ConvertToDistance(GetHelmert3DRotationOriginX(helmert3D), LinearUnit),
					ConvertToDistance(GetHelmert3DRotationOriginY(helmert3D), LinearUnit),
					ConvertToDistance(GetHelmert3DRotationOriginZ(helmert3D), LinearUnit)));
			SetHelmert3DShift(
				result,
				new Math.Vector3D(
					ConvertToDistance(GetHelmert3DShiftX(helmert3D), LinearUnit),
					ConvertToDistance(GetHelmert3DShiftY(helmert3D), LinearUnit),
					ConvertToDistance(GetHelmert3DShiftZ(helmert3D), LinearUnit)));
			// The scale is copied unchanged, and height kind and model kind are mapped from
			// document values to model enums by helpers.
			SetHelmert3DScale(result, GetHelmert3DScale(helmert3D));
			SetHelmert3DHeightKind(result, ToHeightKind(GetHelmert3DHeightKind(helmert3D)));
			SetHelmert3DModelKind(result, ConvertToTransformationModelKind(GetHelmert3DTransformationModel(helmert3D)));

			return result;
		}

		/// <summary>
		/// Get helmert 2D transformation.
		/// </summary>
		/// <param name="helmert2D">Helmert 2D transformation in LandXML document.</param>
		/// <returns>Helmert 2D transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.ITransformationParam ConvertHelmert2DType(
			Helmert2DTransformationType helmert2D)
		{
			#region Check Parameters

			if (helmert2D == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Helmert2D result;

			result = new Dom.CoordinateSystems.Transformations.Helmert2D();

			// A 2D Helmert has one rotation angle about the vertical axis, converted from
			// AngularUnit, instead of a rotation vector.
			SetHelmert2DRotation(result, ConvertToRawAngle(GetHelmert2DRotation(helmert2D), AngularUnit));
			SetHelmert2DRotationOrigin(
				result,
				new Math.Vector2D(
					ConvertToDistance(GetHelmert2DRotationOriginX(helmert2D), LinearUnit),
					ConvertToDistance(GetHelmert2DRotationOriginY(helmert2D), LinearUnit)));
			SetHelmert2DShift(
				result,
				new Math.Vector2D(
					ConvertToDistance(GetHelmert2DShiftX(helmert2D), LinearUnit),
					ConvertToDistance(GetHelmert2DShiftY(helmert2D), LinearUnit)));
			// The scale is copied unchanged, like the 3D scale.
			SetHelmert2DScale(result, GetHelmert2DScale(helmert2D));
			SetHelmert2DModelKind(result, ConvertToTransformationModelKind(GetHelmert2DTransformationModel(helmert2D)));

			return result;
		}

		/// <summary>
		/// Get approx 1D transformation.
		/// </summary>
		/// <param name="approx1D">Approx 1D transformation in LandXML document.</param>
		/// <returns>Approx 1D transformation in model.</returns>
		private Dom.CoordinateSystems.Transformations.ITransformationParam ConvertApprox1DType(
			Approx1DTransformationType approx1D)
		{
			#region Check Parameters

			if (approx1D == null)
			{
				return null;
			}

			#endregion

			Dom.CoordinateSystems.Transformations.Approx1D result;

			result = new Dom.CoordinateSystems.Transformations.Approx1D();

			// The A, B and C coefficients are copied without unit conversion, unlike the
			// barycentre below.
			SetApprox1DA(result, GetApprox1DParA(approx1D));
			SetApprox1DB(result, GetApprox1DParB(approx1D));
			SetApprox1DC(result, GetApprox1DParC(approx1D));
			// The barycentre X0 and Y0 are lengths and are converted with LinearUnit.
			SetApprox1DBarycentre(
				result,
				new Math.Vector2D(
					ConvertToDistance(GetApprox1DX0(approx1D), LinearUnit),
					ConvertToDistance(GetApprox1DY0(approx1D), LinearUnit)));
			// The height kind is mapped with the same ToHeightKind helper used for Helmert 3D.
			SetApprox1DHeightKind(result, ToHeightKind(GetApprox1DHeightKind(approx1D)));

			return result;
		}
	}
}
