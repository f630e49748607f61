using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// Export of levelling data.
	/// </summary>
	internal sealed partial class HeXml19FileExport : LandXml12FileExport
	{
		#region Processing of the Tps/Level Data

		/// <summary>
		/// Exports the level line applications of a survey.
		/// </summary>
		/// <param Name="surveyId">Survey id.</param>
		/// <param Name="instrumentDetailsId">Id of the employed instrument.</param>
		/// <param Name="dataSource">Tps data source.</param>
		/// <param Name="levelInstrumentInfo">Employed instrument.</param>
		/// <param Name="levelLineApplications">Level line applications of the survey.</param>
		protected override void ProcessLevelLineApplications (
			string surveyId,
			string instrumentDetailsId,
			IDataSource dataSource,
			ILevelInstrumentInfo levelInstrumentInfo,
			IEnumerable<LevelLineApplication> levelLineApplications)
		{
			var hexagonLandXMLSurvey = new HexagonLandXMLSurvey { name = surveyId };

#if OTHER_DOMAIN_VERSION // LandXmlFileExport.TryGetSurveyHeaderComponents stands nowhere built
			if (TryGetSurveyHeaderComponents (dataSource, out var creator, out var description1, out var description2))
			{
				hexagonLandXMLSurvey.Creator = creator;
				hexagonLandXMLSurvey.Description1 = description1;
				hexagonLandXMLSurvey.Description2 = description2;
			}
#endif

			// Export level line applications:

			// Collection for Level Setups
			var hexagonLandXMLSurveyLevelSetups = new List<HexagonLandXMLSurveyLevelSetups>();

			// Collection for Level Staff CorrectionExpansion Coefficient
			var hexagonLandXMLSurveyLevelCorrections = new IdentityDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection>();

			foreach (var llApplication in levelLineApplications)
			{
				// Corrections are keyed by reference identity, so a staff correction object shared
				// by several lines is exported once, while equal but distinct objects each get
				// their own entry.
				var hexagonLevelSetups = CreateHexagonLevelSetups (instrumentDetailsId, llApplication, hexagonLandXMLSurveyLevelCorrections);
				// A line that yields no setups gets no application result either, because the
				// result must reference the setups' unique id.
				if (hexagonLevelSetups != null)
				{
					hexagonLandXMLSurveyLevelSetups.AddIfNotNull (hexagonLevelSetups);
					// Called once per exported line; the generic results below are written into
					// the application results it prepares.
					CreateHexagonApplicationResults ();

					var appresGeneric = CreateHexagonGenericApplicationResult (llApplication, hexagonLevelSetups);

					if(appresGeneric != null)
					{
						// The results array is rebuilt on each pass so every application appends
						// its own generic result; assigning a new one-element array instead would
						// drop earlier applications.
						var applicationGenerics = this.rawHexagonLandXml.ApplicationResults.ApplicationGeneric?.ToList () ?? new List<HexagonLandXMLApplicationResultsApplicationGeneric> ();
						applicationGenerics.Add (appresGeneric);
						this.rawHexagonLandXml.ApplicationResults.ApplicationGeneric = applicationGenerics.ToArray ();
					}
				}
			}

			// Empty collections are left unset so the survey carries no empty LevelSetups or
			// LevelCorrection elements.
			if (hexagonLandXMLSurveyLevelSetups.Count > 0)
				hexagonLandXMLSurvey.LevelSetups = hexagonLandXMLSurveyLevelSetups.ToArray ();

			if (hexagonLandXMLSurveyLevelCorrections.Count > 0)
				hexagonLandXMLSurvey.LevelCorrection = hexagonLandXMLSurveyLevelCorrections.Values.ToArray ();

			// The survey is added even when no line produced setups, so header data alone still
			// reaches the file.
			this.hexagonXmlSurveys.Add (hexagonLandXMLSurvey);
		}

		/// <summary>
		/// Measure modes with no counterpart fall back to Single.
		/// </summary>
		private static LevelMeasModeType ToLevelMeasModeType (LevelMeasureMode levelMeasureMode)
		{
			switch (levelMeasureMode)
			{
				case LevelMeasureMode.Single:
					return LevelMeasModeType.Single;

				case LevelMeasureMode.Mean:
					return LevelMeasModeType.Mean;

				case LevelMeasureMode.MeanS:
					return LevelMeasModeType.Mean_S;

				case LevelMeasureMode.Median:
					return LevelMeasModeType.Median;

				case LevelMeasureMode.RepSingle:
					return LevelMeasModeType.RepSingle;

				default:
					return LevelMeasModeType.Single;
			}
		}

		/// <summary>
		/// Combined and user-defined methods, and any unlisted value, are exported as UserDefined.
		/// </summary>
		private static LevelMethodType ToLevelMethod (LevelMethod levelMethod)
		{
			switch (levelMethod)
			{
				case LevelMethod.BF:
					return LevelMethodType.BF;

				case LevelMethod.BFFB:
					return LevelMethodType.BFFB;

				case LevelMethod.BBFF:
					return LevelMethodType.BBFF;

				case LevelMethod.BFBF:
					return LevelMethodType.BFBF;

				case LevelMethod.ABF:
					return LevelMethodType.ABF;

				case LevelMethod.ABFFB:
					return LevelMethodType.ABFFB;

				case LevelMethod.AFBBF:
					return LevelMethodType.AFBBF;

				case LevelMethod.SimBF:
					return LevelMethodType.SimBF;

				case LevelMethod.SimBFFB:
					return LevelMethodType.SimBFFB;

				case LevelMethod.UserDefined:
				case LevelMethod.BFFB_ABF:
				case LevelMethod.ABFFB_BF:
					return LevelMethodType.UserDefined;

				default:
					return LevelMethodType.UserDefined;
			}
		}

		/// <summary>
		/// Kinds not listed, including any right-side side shot, are written as normal.
		/// </summary>
		private static purposeType ToPurposeType(LevelMeasurementKind levelMeasurementKind)
		{
			switch (levelMeasurementKind)
			{
				case LevelMeasurementKind.LeftBackSight:
				case LevelMeasurementKind.RightBackSight:
				{
					return purposeType.backsight;
				}
				case LevelMeasurementKind.LeftForeSight:
				case LevelMeasurementKind.RightForeSight:
				{
					return purposeType.foresight;
				}
				case LevelMeasurementKind.LeftSideShot:
				{
					return purposeType.sideshot;
				}
				default:
				{
					return purposeType.normal;
				}
			}
		}

		private HexagonLandXMLApplicationResultsApplicationGeneric CreateHexagonGenericApplicationResult (ILevelLineApplication levelLineApplication, HexagonLandXMLSurveyLevelSetups hexagonLevelSetups)
		{
			// Without a setups id the reference result would point at nothing, so no application
			// result is built.
			if (levelLineApplication == null || string.IsNullOrEmpty (hexagonLevelSetups?.uniqueID))
				return null;

			HexagonLandXMLApplicationResultsApplicationGeneric appresGeneric = new HexagonLandXMLApplicationResultsApplicationGeneric
			{
				nameID = "ApplLevelLine",
				nameSrc = GetApplicationNumber(levelLineApplication)
			};

			// DateTime.MinValue marks an unset time; the timestamp and its Specified flag stay off
			// so no placeholder time is written.
			if (levelLineApplication.DateTime != DateTime.MinValue)
			{
				appresGeneric.timeStamp = levelLineApplication.DateTime;
				appresGeneric.timeStampSpecified = true;
			}

			//get the parameter for the LevelLine and extract some application specific properties and values
			var llParameter = levelLineApplication.Parameter;
			string resAccuracyCode = null;
			if (llParameter != null)
			{
				var levelBalanceMethod = llParameter.BalanceMethod;
				// Only the two distribution methods produce an accuracy text; NoBalancing,
				// Balancing and any other value leave it null, so no accuracy result is added.
				switch (levelBalanceMethod)
				{
					case LevelLineBalanceMethod.NoBalancing:
					case LevelLineBalanceMethod.Balancing:
						break;

					case LevelLineBalanceMethod.DistributeRemainingErrorToSetups:
						resAccuracyCode = "From setups: ";
						break;

					case LevelLineBalanceMethod.DistributeRemainingErrorToLineStations:
						resAccuracyCode = "From line stations: ";
						break;
				}
			}

			// result of the applications are the used setups
			var appresSetups = new List<HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult>();
			var result = new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
			{
				descriptionRef = "UID_ApplResSetup",
				displayMode = true,
				physicalQuantityType = GenAppPhysicalQuantityTypes.None,
				valueType = GenAppValueTypes.Reference,
				value = hexagonLevelSetups.uniqueID
			};
			// The setups reference always comes first and is present in every result built here.
			appresSetups.Add (result);

			if (!string.IsNullOrEmpty (resAccuracyCode))
			{
				var resAccuracy = new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
				{
					descriptionRef = "UID_ApplResAccuracy",
					displayMode = true,
					physicalQuantityType = GenAppPhysicalQuantityTypes.None,
					valueType = GenAppValueTypes.Text,
					value = resAccuracyCode
				};
				appresSetups.Add (resAccuracy);
			}

			// The final reduced level is written only when accuracy is known and the level is
			// defined, so an unset value is never exported.
#if OTHER_DOMAIN_VERSION // ILevelLineParameter.CalculatedReducedLevelOfLastPoint, ILevelLineParameter.IsKnownAccuracy
			if (llParameter != null && llParameter.IsKnownAccuracy && llParameter.CalculatedReducedLevelOfLastPoint.IsDefined ())
			{
				var resultHeightDifference = new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
				{
					descriptionRef = "UID_ApplResInclination",
					displayMode = true,
					physicalQuantityType = GenAppPhysicalQuantityTypes.Length,
					valueType = GenAppValueTypes.Real,
				};
				var height = llParameter.CalculatedReducedLevelOfLastPoint.ConvertTo (HeightUnit);
				// Formatted with the geodesy culture instead of the thread culture so the decimal
				// separator matches what readers of the file expect.
				resultHeightDifference.value = height.ToString (Geodesy.CurrentCulture);
				appresSetups.Add (resultHeightDifference);
			}
#endif

			appresGeneric.GenericApplResult = appresSetups.ToArray ();

			return appresGeneric;
		}

		/// <summary>
		/// Builds a correction entry with a fresh unique id; returns null when there is no staff
		/// correction.
		/// </summary>
		private HexagonLandXMLSurveyLevelCorrection CreateHexagonLevelCorrection (
			string instrumentDetailsId,
			ILevelStaffCorrection levelStaffCorrection)
		{
			if (levelStaffCorrection == null) return null;

			// uniqueID
			var hexagonLandXMLSurveyLevelCorrection = new HexagonLandXMLSurveyLevelCorrection
			{
				uniqueID = GetUniqueId ()
			};
			// InstrumentDetailsUID
			hexagonLandXMLSurveyLevelCorrection.instrumentDetailsID = instrumentDetailsId;

			// Check if instrumentinfos has list "LevelInstrumentInfos"
			if (LevelInstrumentInfos.TryGetValue (instrumentDetailsId, out var levelInstrumentInfo))
			{
				if (levelInstrumentInfo.CollimationError.IsDefined())
				{
					hexagonLandXMLSurveyLevelCorrection.collimationErrorSpecified = true;
					hexagonLandXMLSurveyLevelCorrection.collimationError = levelInstrumentInfo.CollimationError.ToRawAngleInUnit (AngularUnit);
				}
			}

			// Each optional value sets its Specified flag together with the value, since the
			// serializer writes a value type only when that flag is true.
			if (levelStaffCorrection.Temperature.IsDefined())
			{
				// TemperatureAccuracySpecified
				hexagonLandXMLSurveyLevelCorrection.TemperatureAccuracySpecified = true;
				// TemperatureAccuracy
				hexagonLandXMLSurveyLevelCorrection.TemperatureAccuracy = levelStaffCorrection.Temperature.ToTemperatureInUnit (TemperatureUnit);
			}

#if OTHER_DOMAIN_VERSION // ILevelStaffCorrection.Expansion
			if (levelStaffCorrection.Expansion.IsDefined())
			{
				// ExpansionCoeffSpecified
				hexagonLandXMLSurveyLevelCorrection.expansionCoeffSpecified = true;
				hexagonLandXMLSurveyLevelCorrection.expansionCoeff = levelStaffCorrection.Expansion;
			}
#endif

			return hexagonLandXMLSurveyLevelCorrection;
		}
		#endregion
	}
}
