/*
 * Copies survey content from a parsed LandXML document into the domain model. ImportSurveys walks
 * each survey. It attaches TPS corrections to instrument details already held in
 * TPSInstrumentDetails. For each instrument setup it then updates the matching entry in
 * TPSInstrumentSetups and imports each raw observation as a technical point. Corrections are
 * shared through the TPSCorrections dictionary keyed by unique id, so instrument details naming
 * the same id share one TPSCorrection object. ApplyPointData fills a technical point's role,
 * coordinates, point code and first onboard image from a LandXML point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;

namespace LandXmlImport
{
	internal sealed partial class SurveyAccessor : ImportBase.AccessorBase
	{
		/// <summary>
		/// Sets the role first, then the position, then the code and the image. Each later part is
		/// skipped on its own when its source element is null, so a point without coordinates still
		/// gets a role and a code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPointData(ITechnicalPoint technicalPoint, HexagonLandXMLPoint landXmlPoint)
		{
			// With a sub class present, the role is resolved from the class and sub class
			// together; otherwise the class alone decides it.
			SetPointRole(technicalPoint, IsSubClassSpecified(landXmlPoint)
				? ResolvePointRole2(GetPointClass(landXmlPoint), GetPointSubClass(landXmlPoint))
				: ToPointRole(GetPointClass(landXmlPoint)));
			if (GetCoordinates(landXmlPoint) != null)
			{
				CoordinateTypeCoordinates coordinates = (CoordinateTypeCoordinates)GetCoordinates(landXmlPoint);
				// The coordinates are written into the point's existing position object. If that
				// position is not a Position, no coordinate data is imported, and the sub class
				// adjustment below is skipped too.
				Position position = GetTechnicalPointPosition(technicalPoint) as Position;
				if (position != null)
				{
					// The CRS is set before the typed coordinate. The datum and system kinds are
					// read from the original LandXML coordinates, not from the converted position.
					SetPositionCrs(position, ConvertToPosition(coordinates));
					GeodeticDatumKind geodeticDatumKind = GetOriginalGeodeticDatumKind(GetCoordinates(landXmlPoint));
					// Only the WGS84 and Local datums are handled, and any other datum leaves just
					// the CRS set. WGS84 takes ellipsoidal or cartesian values; Local also takes
					// grid values.
					switch (geodeticDatumKind)
					{
					case GeodeticDatumKind.WGS84:
						CoordSysKind wgs84CoordSysKind = GetOriginalCoordSysKind(GetCoordinates(landXmlPoint));
						switch (wgs84CoordSysKind)
						{
						case CoordSysKind.Ellipsoidal:
							SetGeodeticCoordinate(position, (GeodeticCoordinateType)GetWgs84Geodetic(GetWgs84Coordinates(coordinates)));
							break;
						case CoordSysKind.Cartesian:
							SetCartesianCoordinate(position, (CartesianCoordinateType)GetWgs84Cartesian(GetWgs84Coordinates(coordinates)));
							break;
						}
						break;
					case GeodeticDatumKind.Local:
						CoordSysKind localCoordSysKind = GetOriginalCoordSysKind(GetCoordinates(landXmlPoint));
						switch (localCoordSysKind)
						{
						case CoordSysKind.Cartesian:
							SetCartesianCoordinate(position, (CartesianCoordinateType)GetLocalCartesian(GetLocalCoordinates(coordinates)));
							break;
						case CoordSysKind.Ellipsoidal:
							SetGeodeticCoordinate(position, (GeodeticCoordinateType)GetLocalGeodetic(GetLocalCoordinates(coordinates)));
							break;
						case CoordSysKind.Grid:
							SetGridCoordinate(position, (GridCoordinateType)GetLocalGrid(GetLocalCoordinates(coordinates)));
							break;
						}
						break;
					}
					// A sub class can strip part of a coordinate set above. NaN marks an axis as
					// absent, and the shape dimension is changed to match.
					if (IsSubClassSpecified(landXmlPoint))
					{
						SubClassType subClassType = GetPointSubClass(landXmlPoint);
						switch (subClassType)
						{
						// Example: a heightOnly point with X, Y and Z keeps only Z and becomes a
						// Height shape. A heightOnly point without X and Y is left unchanged.
						case SubClassType.heightOnly:
							if (HasXYCoordinates(position))
							{
								SetPoint3X(position, double.NaN);
								SetPoint3Y(position, double.NaN);
								SetShapeDimension(position, DimensionKind.Height);
							}
							break;
						// Z is cleared and the shape marked as Position only when a Z value
						// exists.
						case SubClassType.positionOnly:
							if (HasZCoordinate(position))
							{
								SetPoint3Z(position, double.NaN);
								SetShapeDimension(position, DimensionKind.Position);
							}
							break;
						}
					}
				}
			}
			if (GetPointCode(landXmlPoint) != null)
			{
				ImportPointCode(technicalPoint, (HexagonLandXMLPointPointCode)GetPointCode(landXmlPoint));
			}
			// Only the first image reference is loaded and any further onboard images are ignored.
			// A null first entry skips images altogether.
			if (GetOnboardImages(landXmlPoint) != null && Enumerable.FirstOrDefault<DocFileRef>((IEnumerable<DocFileRef>)GetOnboardImages(landXmlPoint)) != null)
			{
				Image image = LoadImage(Enumerable.FirstOrDefault<DocFileRef>((IEnumerable<DocFileRef>)GetOnboardImages(landXmlPoint)));
				if (image != null)
				{
					// The image is linked only if loading returned one. The cast needs
					// technicalPoint to be a concrete TechnicalPoint.
					AddImageOwner(image, (TechnicalPoint)technicalPoint);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportSurveys()
		{
			if (SurveyData == null)
			{
				return;
			}
			HexagonLandXMLSurvey[] array = (HexagonLandXMLSurvey[])GetSurvey(SurveyData);
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					HexagonLandXMLSurvey hexagonLandXMLSurvey = array[i];
					// Within each survey, corrections are handled before setups. A correction
					// whose instrument details id has no entry in TPSInstrumentDetails is dropped.
					// A later correction for the same details replaces the earlier one.
					if (GetTpsCorrection(hexagonLandXMLSurvey) != null)
					{
						HexagonLandXMLSurveyTPSCorrection[] tpscorrection = (HexagonLandXMLSurveyTPSCorrection[])GetTpsCorrection(hexagonLandXMLSurvey);
						for (int m = 0; m < tpscorrection.Length; m++)
						{
							HexagonLandXMLSurveyTPSCorrection hexagonLandXMLSurveyTPSCorrection = tpscorrection[m];
							LandXmlFileImport.TPSInstrumentDetail tpsinstrumentDetail;
							if (this.TPSInstrumentDetails.TryGetValue((string)GetInstrumentDetailsId(hexagonLandXMLSurveyTPSCorrection), out tpsinstrumentDetail))
							{
								// GetOrAddTpsCorrection returns null for a correction without a
								// unique id, and that null is stored on the details.
								tpsinstrumentDetail.TPSCorrection = this.GetOrAddTpsCorrection(hexagonLandXMLSurveyTPSCorrection);
							}
						}
					}
					HexagonLandXMLSurveyInstrumentSetup[] instSetup = (HexagonLandXMLSurveyInstrumentSetup[])GetInstrumentSetup(hexagonLandXMLSurvey);
					if (instSetup != null)
					{
						for (int k = 0; k < instSetup.Length; k++)
						{
							HexagonLandXMLSurveyInstrumentSetup hexagonLandXMLSurveyInstrumentSetup = instSetup[k];
							// The setup is applied before its raw observations are imported. A
							// setup that is not found still has its observations imported.
							this.ImportInstrumentSetup(hexagonLandXMLSurveyInstrumentSetup);
							if (GetRawObservation(hexagonLandXMLSurveyInstrumentSetup) != null)
							{
								HexagonLandXMLSurveyInstrumentSetupRawObservation[] rawObservations = (HexagonLandXMLSurveyInstrumentSetupRawObservation[])GetRawObservation(hexagonLandXMLSurveyInstrumentSetup);
								for (int l = 0; l < rawObservations.Length; l++)
								{
									HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonLandXMLSurveyInstrumentSetupRawObservation = rawObservations[l];
									this.ImportTechnicalPoint(hexagonLandXMLSurveyInstrumentSetupRawObservation);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the shared correction for the unique id, creating and registering it the first
		/// time that id is seen. The LandXML values are reapplied on every call, so a repeated id
		/// updates the same object with the later element's specified fields. A null or empty id
		/// yields null and stores nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TPSCorrection GetOrAddTpsCorrection(HexagonLandXMLSurveyTPSCorrection correction)
		{
			if (IsNullOrEmptyString(GetTpsCorrectionUniqueId(correction)))
			{
				return null;
			}
			TPSCorrection tpscorrection;
			if (!this.TPSCorrections.TryGetValue((string)GetTpsCorrectionUniqueId(correction), out tpscorrection))
			{
				tpscorrection = new TPSCorrection();
				// This is reached only after TryGetValue missed, so the key is new at this point.
				this.TPSCorrections.AddChecked((string)GetTpsCorrectionUniqueId(correction), tpscorrection);
			}
			this.ApplyTpsCorrection(tpscorrection, correction);
			return tpscorrection;
		}

		/// <summary>
		/// Only specified fields are written; unspecified ones keep whatever the target already
		/// holds. Distances, temperatures and pressure are converted from the document's declared
		/// units.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTpsCorrection(ITPSCorrection target, HexagonLandXMLSurveyTPSCorrection correction)
		{
			if (correction == null)
			{
				return;
			}
			if (IsReferenceRadiusSpecified(correction))
			{
				SetReferenceRadius(target, ConvertToDistance(GetReferenceRadius(correction), LinearUnit));
			}
			if (IsOffsetCentralMeridianSpecified(correction))
			{
				SetOffsetCentralMeridian(target, ConvertToDistance(GetOffsetCentralMeridian(correction), LinearUnit));
			}
			if (IsScaleFactorCentralMeridianSpecified(correction))
			{
				SetScaleFactorCentralMeridian(target, GetScaleFactorCentralMeridian(correction));
			}
			if (IsDryTemperatureSpecified(correction))
			{
				SetDryTemperature(target, ConvertToTemperature(GetDryTemperature(correction), TemperatureUnit));
			}
			if (IsWetTemperatureSpecified(correction))
			{
				SetWetTemperature(target, ConvertToTemperature(GetWetTemperature(correction), TemperatureUnit));
			}
			if (IsPressureSpecified(correction))
			{
				SetPressure(target, ConvertToPressure(GetPressure(correction), PressureUnit));
			}
			if (IsRefractionCoefficientSpecified(correction))
			{
				SetRefractionCoefficient(target, (double)ConvertToDouble(GetRefractionCoefficient(correction)));
			}
			if (IsAtmosphericPpmSpecified(correction))
			{
				SetAtmosphericPpm(target, GetAtmosphericPpm(correction));
			}
			// The geometric ppm is the sum of the projection, height reduction and individual ppm
			// values that are present. It is reset to zero only if at least one of them is given,
			// so a correction with none keeps its old value. Example: projection 12 and individual
			// -3 give 0 + 12 - 3 = 9.
			if (IsProjectionPpmSpecified(correction) || IsHeightReductionPpmSpecified(correction) || IsIndividualPpmSpecified(correction))
			{
				SetGeometricPpm(target, 0d);
			}
			if (IsProjectionPpmSpecified(correction))
			{
				SetGeometricPpm(target, GetGeometricPpm(target) + GetProjectionPpm(correction));
			}
			if (IsHeightReductionPpmSpecified(correction))
			{
				SetGeometricPpm(target, GetGeometricPpm(target) + GetHeightReductionPpm(correction));
			}
			if (IsIndividualPpmSpecified(correction))
			{
				SetGeometricPpm(target, GetGeometricPpm(target) + GetIndividualPpm(correction));
			}
		}

		/// <summary>
		/// Updates a setup already registered in TPSInstrumentSetups. A setup without an id is
		/// ignored, and one whose id is not registered is logged and skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup setup)
		{
			TPSInstrumentSetup tpsinstrumentSetup;
			if (IsNullOrEmptyString(GetSetupUniqueId(setup)))
			{
				return;
			}
			if (!this.TPSInstrumentSetups.TryGetValue((string)GetSetupUniqueId(setup), out tpsinstrumentSetup))
			{
				LogInfo(LandXmlFileImport.Logger, FormatWithProvider(GetInvariantCulture(), "TPSInstrumentSetup with InstrumentSetupID '{0}' could not found for InstrumentSetup with InstrumentSetupID '{1}'", new object[]
				{
					setup,
					GetSetupUniqueId(setup)
				}));
				return;
			}
			this.ApplyInstrumentSetup(tpsinstrumentSetup, setup);
		}

		/// <summary>
		/// If the setup has no application yet, one is created only when a setup method is given,
		/// and the method returns there. The setup result is therefore applied only to setups that
		/// already had an application.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyInstrumentSetup(ITPSInstrumentSetup instrumentSetup, HexagonLandXMLSurveyInstrumentSetup setup)
		{
			ITPSSetupApplication itpssetupApplication = (ITPSSetupApplication)GetSetupApplication(instrumentSetup);
			if (itpssetupApplication == null)
			{
				if (IsTpsSetupMethodSpecified(setup))
				{
					TPSSetupApplication tpsSetupApplication = new TPSSetupApplication();
					SetSetupMethod(tpsSetupApplication, ConvertToSetupMethod(GetTpsSetupMethod(setup)));
					SetSetupApplication(instrumentSetup, tpsSetupApplication);
				}
				return;
			}
			if (IsTpsSetupMethodSpecified(setup))
			{
				SetApplicationSetupMethod(itpssetupApplication, ConvertToSetupMethod(GetTpsSetupMethod(setup)));
				// ApplyDeltaAngleRight runs only when the setup method has just been replaced
				// here.
				ApplyDeltaAngleRight(instrumentSetup);
			}
			// The setup result is applied whether or not a setup method was given.
			if (GetTpsSetupResult(setup) != null)
			{
				this.ApplySetupResult(instrumentSetup, (HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)GetTpsSetupResult(setup));
			}
		}
	}
}
