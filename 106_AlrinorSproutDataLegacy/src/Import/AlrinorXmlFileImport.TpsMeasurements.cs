/*
 * Turns TPS measurement records from the parsed XML job into domain measurements and writes them,
 * together with codes and leftover points, into a catalog operation unit. CreateTPSMeasurement
 * builds one measurement from a record, its target point and an instrument setup, sharing
 * reflector and correction objects through caches and taking the target out of the independent
 * points. ImportTpsData sets the data source, opens the import unit and runs creation and the Put
 * steps in a fixed order, disposing the unit even if a step throws. PutTPSMeasurements fills in
 * target positions before storing, then adds transient setup stations back to the independent
 * points.
 */
using System;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.Legacy.Import
{
	#region AlrinorXmlFileImport

	internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
	{
		#region TPS

		/// <summary>
		/// Returns null when the record has no point id, no setup is given or the station cannot be
		/// resolved. Every numeric field the file did not specify becomes NaN, so later code can
		/// tell an absent value from zero.
		/// </summary>
		private Dom.Tps.ITPSMeasurement CreateTPSMeasurement(
			AlrinorXmlJobTpsMeasurement? alrinorXmlJobTpsMeasurement,
			Dom.ITechnicalPoint targetTechnicalPoint,
			Dom.Tps.ITPSInstrumentSetup? tpsInstrumentSetup)
		{
			if (string.IsNullOrEmpty(alrinorXmlJobTpsMeasurement?.PointId))
			{
				return null;
			}

			if (tpsInstrumentSetup is null)
			{
				return null;
			}

			string
				stationId =
					Dom.TechnicalPointExtensions.PointId(tpsInstrumentSetup.TechnicalPoint);

			Dom.IAbstractPoint?
				station =
					GetOrCreateAbstractPoint(stationId);

			if (station is null)
			{
				return null;
			}

			// The target now belongs to a measurement, so it is no longer written as a standalone
			// point.
			independentTechnicalPoints.Remove(targetTechnicalPoint);

			Dom.Tps.TPSTarget
				tpsMeasurementTarget =
					new Dom.Tps.TPSTarget
					{
						ReflectorHeight =
							alrinorXmlJobTpsMeasurement.ReflectorHeightSpecified
								? alrinorXmlJobTpsMeasurement.ReflectorHeight
								: double.NaN,
						Reflector =
							GetOrCreateTpsReflector(
								alrinorXmlJobTpsMeasurement
									.PrismConst),
						TechnicalPoint = targetTechnicalPoint,
						DataSource = targetTechnicalPoint.DataSource
					};

			// A target measured without a prism gets TpsAutoLocation; any prism reflector gets
			// TpsAutoLocationRequired.
			targetTechnicalPoint.PointRole =
				Dom.Tps.TPSReflectorComparer.Instance.Equals(
					tpsMeasurementTarget.Reflector,
					Dom.Tps.TPSReflector.Reflectorless)
					? Dom.PointRole.TpsAutoLocation
					: Dom.PointRole.TpsAutoLocationRequired;

			// FaceKind is Two only when a vertical angle is given and exceeds pi; for example 4.5
			// rad gives Two, while 1.6 rad or a missing angle gives One. A missing date or time
			// yields a zero-tick local DateTime.
			Dom.Tps.TPSInstrumentMeasurement
				tpsMeasurement =
					new Dom.Tps.TPSInstrumentMeasurement
					{
						DataSource = DataSource,
						HorizontalAngle =
							alrinorXmlJobTpsMeasurement
								.HzCircleSpecified
								? alrinorXmlJobTpsMeasurement
									.HzCircle
								: double.NaN,
						VerticalAngle =
							alrinorXmlJobTpsMeasurement.VerticalAngleSpecified
								? alrinorXmlJobTpsMeasurement.VerticalAngle
								: double.NaN,
						HorizontalDistance =
							alrinorXmlJobTpsMeasurement
								.HorizontalDistanceSpecified
								? alrinorXmlJobTpsMeasurement
									.HorizontalDistance
								: double.NaN,
						SlopeDistance =
							alrinorXmlJobTpsMeasurement
								.SlopeDistanceSpecified
								? alrinorXmlJobTpsMeasurement
									.SlopeDistance
								: double.NaN,
						FaceKind =
							alrinorXmlJobTpsMeasurement.VerticalAngleSpecified &&
							alrinorXmlJobTpsMeasurement.VerticalAngle >
							System.Math.PI
								? Dom.Tps.FaceKind.Two
								: Dom.Tps.FaceKind.One,
						DateTime =
							alrinorXmlJobTpsMeasurement
								.DateSpecified &&
							alrinorXmlJobTpsMeasurement
								.TimeSpecified
								? ToDateTime(alrinorXmlJobTpsMeasurement
									.Date,
										alrinorXmlJobTpsMeasurement
											.Time)
								: new DateTime(0L, DateTimeKind.Local),
						Correction =
							alrinorXmlJobTpsMeasurement.PpmCorrectionSpecified
								? GetOrCreateTpsCorrection(
									alrinorXmlJobTpsMeasurement
										.PpmCorrection)
								: null,
						Target
							= tpsMeasurementTarget
					};

			// Source is set after the initializer, linking the measurement to the instrument setup
			// it was taken from.
			tpsMeasurement.Source = tpsInstrumentSetup;

			// Computed distances only fill values the file left as NaN; distances read from the
			// file are kept as they are.
			if (Dom.TPSMeasurementExtensions.CalculateHorizontalAndVerticalDistance(
				tpsMeasurement,
				out double horizontalDistance,
				out double verticalDistance))
			{
				if (!double.IsNaN(horizontalDistance) &&
					double.IsNaN(tpsMeasurement.HorizontalDistance))
				{
					tpsMeasurement.HorizontalDistance =
						horizontalDistance;
				}

				if (!double.IsNaN(verticalDistance) &&
					double.IsNaN(tpsMeasurement.VerticalDistance))
				{
					tpsMeasurement.VerticalDistance = verticalDistance;
				}
			}

			return tpsMeasurement;
		}

		/// <summary>
		/// Corrections are cached by their ppm value, so records with the same value share one
		/// instance; NaN gives no correction.
		/// </summary>
		private Dom.Tps.ITPSCorrection GetOrCreateTpsCorrection(
			double ppmCorrection)
		{
			return
				double.IsNaN(ppmCorrection)
					? null
					: tpsCorrections.GetOrAdd(
						ppmCorrection,
						ppm => new Dom.Tps.TPSCorrection
						{
							AtmosphericPPM = ppm
						});
		}

		/// <summary>
		/// Checks run in order and the first match wins: NaN gives the reflectorless target, then
		/// the constant is compared with known reflectors using AlmostEqual. Constants close to the
		/// mini, mini 360 or MPR122 constants return the 360 prism instance. Any other constant
		/// goes through the reflector cache as an unnamed reflector.
		/// </summary>
		private Dom.Tps.TPSReflector GetOrCreateTpsReflector(
			double prismConst)
		{
			return
				double.IsNaN(prismConst)
					? Dom.Tps.TPSReflector.Reflectorless
					: MathPrecision.AlmostEqual(
						prismConst,
						Dom.Tps.TPSReflector.AlrinorCircPrism.Constant)
						? Dom.Tps.TPSReflector.AlrinorCircPrism
						: MathPrecision.AlmostEqual(
							prismConst,
							Dom.Tps.TPSReflector.Reflectorless.Constant)
							? Dom.Tps.TPSReflector.Reflectorless
							: MathPrecision.AlmostEqual(
							prismConst,
							Dom.Tps.TPSReflector.Alrinor360Prism.Constant)
							? Dom.Tps.TPSReflector.Alrinor360Prism
							: MathPrecision.AlmostEqual(
							prismConst,
							Dom.Tps.TPSReflector.AlrinorMiniPrism.Constant)
							? Dom.Tps.TPSReflector.Alrinor360Prism
							: MathPrecision.AlmostEqual(
							prismConst,
							Dom.Tps.TPSReflector.AlrinorMini360.Constant)
							? Dom.Tps.TPSReflector.Alrinor360Prism
							: MathPrecision.AlmostEqual(
							prismConst,
							Dom.Tps.TPSReflector.MPR122.Constant)
							? Dom.Tps.TPSReflector.Alrinor360Prism
							: tpsReflectors.GetOrAdd(
								new Dom.Tps.TPSReflector(
									string.Empty,
									prismConst,
									DataSource));
		}

		private ImportResult ImportTpsData(
			DataContext dataContext,
			Dom.IDataSource? dataSource)
		{
			// Without a supplied data source, one is created from the file name.
			this.DataSource = dataSource ?? CreateDataSource(this.fileName, null);

			ICatalogOperationUnit?
				catalogOperationUnit =
					BeginImport(dataContext);

			bool
				success;

			try
			{
				// The result reports whether CreateTpsData produced data, but it is forced to true
				// below when existing entities were modified.
				success =
					CreateTpsData(dataContext.Options);

				EnsureQualitySet(dataContext);

				// Measurements go before independent points because PutTPSMeasurements adds
				// transient setup stations to independentTechnicalPoints, which the later step
				// writes.
				PutTPSMeasurements(catalogOperationUnit);

				PutFreeCodes(catalogOperationUnit);

				PutCodeLookupTable(catalogOperationUnit);

				PutIndependentTechnicalPoints(catalogOperationUnit);

				if (modifiedExistingEntities.Count > 0)
				{
					PutModifiedExistingEntities(catalogOperationUnit);

					success = true;
				}
			}
			finally
			{
				catalogOperationUnit?.Dispose();
			}

			ImportResult
				importResult =
					new ImportResult
					{
						DataSource = DataSource
					};

			importResult.HasDataImported = success;

			return importResult;
		}

		private void PutTPSMeasurements(
			ICatalogOperationUnit catalogOperationUnit)
		{
			foreach (Dom.Tps.ITPSMeasurement
				tpsMeasurement in tpsMeasurements)
			{
				// Only MeasurementEntity instances can be put into the unit; other implementations
				// are skipped.
				if (tpsMeasurement is not
					Dom.MeasurementEntity measurementEntity)
				{
					continue;
				}

				Dom.ITechnicalPoint
					targetTechnicalPoint =
						Dom.MeasurementExtensions.TargetTechnicalPoint(tpsMeasurement);

				// A control target keeps its known position. Otherwise the target position is
				// derived from the measurement, if it can be computed.
				if (targetTechnicalPoint.Position is not null &&
					Dom.TechnicalPointExtensions.IsControl(targetTechnicalPoint))
				{
				}
				else if (Dom.TPSMeasurementExtensions.CalculateTargetPosition(
					tpsMeasurement,
					out Dom.IPosition targetPosition))
				{
					targetTechnicalPoint.Position = targetPosition;
				}

				// Every stored measurement is stamped with this import's data source.
				measurementEntity.DataSource = DataSource;

				catalogOperationUnit.Put<Dom.MeasurementEntity>(
					measurementEntity,
					true);
			}

			foreach (Dom.Tps.ITPSInstrumentSetup
				tpsInstrumentSetup in tpsInstrumentSetups.Values)
			{
				// Only setups that have a station point and are still transient add that point, so
				// it is stored by PutIndependentTechnicalPoints.
				if (tpsInstrumentSetup.TechnicalPoint is
						Dom.ITechnicalPoint technicalPoint &&
					Model.MetadataProviderExtensions.IsTransientNoThrow(
						tpsInstrumentSetup))
				{
					independentTechnicalPoints.Add(technicalPoint);
				}
			}
		}

		#endregion

		private void AddAbstractPoint(
			Dom.AbstractPoint
				abstractPoint)
		{
			// TryAdd keeps the first point registered for an id; later points with the same id are
			// ignored.
			abstractPoints.TryAdd(abstractPoint.PointId, abstractPoint);
		}
	}

	#endregion
}
