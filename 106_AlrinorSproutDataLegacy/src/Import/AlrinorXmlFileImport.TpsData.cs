/*
 * Walks the raw job items of a loaded XML job in file order and turns stations, measurements,
 * points and codes into instrument setups, technical points and TPS measurements, held in the
 * class's shared collections. A station item becomes the current setup for the measurements that
 * follow it. A measurement item waits as pending until a point item with the same id arrives, or
 * it binds at once to the last point if that point is still unmeasured. Code items go to points
 * according to the GSI coding kind and store kind. The result is true when anything was produced.
 */
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.Collections.Generic;
using static Alrinor.Sprout.Dom.CoordinateReferenceSystem;

namespace Alrinor.Sprout.Data.Legacy.Import
{
	/// <summary>
	/// Holds data that come from a Alrinor XML file
	/// </summary>
	internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
	{
		private bool CreateTpsData(IDataOptions dataOptions)
		{
			// Last code item that has not yet been applied; it is reset to null once it has been
			// used.
			AlrinorXmlJobCode currentAlrinorXmlJobCode = null;
			var jobItems = (object[])this.rawAlrinorXml.Items;
			var jobItemsCnt = jobItems.Length;

			ITPSInstrumentSetup tpsInstrumentSetup = null;
			AlrinorXmlJobTpsMeasurement pendingTpsMeasurement = null;
			ITechnicalPoint technicalPoint = null;
			ITPSMeasurement tpsMeasurement;

			// Blocks a second measurement item with the same id from binding to a point that is
			// already measured.
			var technicalPointMeasured = false;
			// Points read under Iso19452 since the last code item, so that one code can be stored
			// as a free code on several points.
			var skippedTePoints = new List<ITechnicalPoint>();
			GsiCodingKind gsiCodingKind;
			GsiCodingStoreKind gsiCodingStoreKind;

			// Options that are not GSI import options fall back to the default coding kind and
			// store kind.
			var gsiImportOptions = dataOptions as IGsiImportOptions;
			if (gsiImportOptions == null)
			{
				gsiImportOptions = new GsiImportOptions();
			}

			gsiCodingKind = gsiImportOptions.CodingKind;
			gsiCodingStoreKind = gsiImportOptions.CodingStoreKind;

			for (var i = 0; i < jobItemsCnt; i++)
			{
				var jobItem = jobItems[i];

				if (jobItem is AlrinorXmlJobTpsStation tpsStation)
				{
					var createdTpsInstrumentSetup = CreateTPSInstrumentSetup(tpsStation);
					if (createdTpsInstrumentSetup != null)
					{
						// The current setup changes whatever TryAdd returns, so the measurements
						// that follow use the latest valid station.
						tpsInstrumentSetup = createdTpsInstrumentSetup;
						tpsInstrumentSetups.TryAdd(tpsStation.PointId, tpsInstrumentSetup);
					}

					continue;
				}

				if (jobItem is AlrinorXmlJobTpsMeasurement alrinorXmlJobTpsMeasurement)
				{
					pendingTpsMeasurement = alrinorXmlJobTpsMeasurement;

					// Covers a measurement that comes after its point, for example point "7"
					// followed by measurement "7".
					if (technicalPoint != null && !technicalPointMeasured &&
					    string.Equals(technicalPoint.PointId, pendingTpsMeasurement.PointId))
					{
						tpsMeasurement = CreateTPSMeasurement(pendingTpsMeasurement, technicalPoint, tpsInstrumentSetup);
						tpsMeasurements.Add(tpsMeasurement);
						pendingTpsMeasurement = null;
						technicalPointMeasured = true;
					}

					continue;
				}

				var tmpJobCode = jobItem as AlrinorXmlJobCode;
				if (tmpJobCode != null)
				{
					currentAlrinorXmlJobCode = tmpJobCode;

					// A code that comes before any point stays current and is not applied.
					if (technicalPoint == null)
					{
						continue;
					}

					// With non-ISO coding, a code without a point id is attached only under Free
					// coding, to the last point.
					if (gsiCodingKind != GsiCodingKind.Iso19452 && string.IsNullOrEmpty(currentAlrinorXmlJobCode.PointId))
					{
						if (gsiCodingKind == GsiCodingKind.Free)
						{
							CreateFreeCode(technicalPoint, currentAlrinorXmlJobCode);
							currentAlrinorXmlJobCode = null;
						}

						continue;
					}

					// A code with a point id is applied only if it matches the last point;
					// otherwise it stays current.
					if (!string.IsNullOrEmpty(currentAlrinorXmlJobCode.PointId))
					{
						if (string.Equals(technicalPoint.PointId, currentAlrinorXmlJobCode.PointId))
						{
							ProcessPointCodes(technicalPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode);
							currentAlrinorXmlJobCode = null;
						}

						continue;
					}

					// Under ISO coding, the store kind decides what happens to a code that has no
					// point id.
					switch (gsiCodingStoreKind)
					{
						case GsiCodingStoreKind.Point:
						{
							ProcessPointCodes(technicalPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode);
							currentAlrinorXmlJobCode = null;
						}
							break;

						// These kinds keep the code current, and the Iso19452 branch below applies
						// it when the next point is read.
						case GsiCodingStoreKind.FollowingPoint:
						case GsiCodingStoreKind.PreviousPoint:
							break;

						case GsiCodingStoreKind.LastPointId:
						{
							skippedTePoints.ForEach(persistentPoint => CreateFreeCode(persistentPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode));
							currentAlrinorXmlJobCode = null;
						}
							break;

						// Unlike LastPointId, the code stays current, so later points can receive
						// it as well.
						case GsiCodingStoreKind.FreeCode:
						{
							skippedTePoints.ForEach(persistentPoint => CreateFreeCode(persistentPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode));
						}
							break;

						default:
						{
							currentAlrinorXmlJobCode = null;
						}
							break;
					}

					// The list of skipped points is emptied after every code item that reaches the
					// switch.
					skippedTePoints.Clear();
					continue;
				}

				if (!(jobItem is AlrinorXmlJobPoint alrinorXmlJobPoint))
				{
					continue;
				}

				technicalPoint = CreateTechnicalPoint(alrinorXmlJobPoint, PointRole.Unknown);

				// Every point read is recorded as an independent point, whether or not a
				// measurement binds to it.
				independentTechnicalPoints.AddIfNotNull(technicalPoint);

				technicalPointMeasured = false;

				// A pending measurement whose id differs is dropped; for example, pending "5"
				// followed by point "6" leaves no measurement.
				if (!string.Equals(alrinorXmlJobPoint.PointId, pendingTpsMeasurement?.PointId))
				{
					pendingTpsMeasurement = null;
					continue;
				}

				tpsMeasurement = CreateTPSMeasurement(pendingTpsMeasurement, technicalPoint, tpsInstrumentSetup);

				if (gsiCodingKind == GsiCodingKind.Iso19452)
				{
					skippedTePoints.Add(technicalPoint);

					// A code with a matching id is applied to this point; a code without an id is
					// handled by store kind; a code with another id stays current.
					if (currentAlrinorXmlJobCode != null)
					{
						if (string.Equals(alrinorXmlJobPoint.PointId, currentAlrinorXmlJobCode.PointId))
						{
							ProcessPointCodes(technicalPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode);
							currentAlrinorXmlJobCode = null;
						}
						else if (string.IsNullOrEmpty(currentAlrinorXmlJobCode.PointId))
						{
							switch (gsiCodingStoreKind)
							{
								case GsiCodingStoreKind.FollowingPoint:
								{
									ProcessPointCodes(technicalPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode);
									currentAlrinorXmlJobCode = null;
								}
									break;

								case GsiCodingStoreKind.PreviousPoint:
								case GsiCodingStoreKind.FreeCode:
								{
									skippedTePoints.ForEach(persistentPoint => CreateFreeCode(persistentPoint, (AlrinorXmlJobApplicationLineCode)currentAlrinorXmlJobCode));
								}
									break;
							}
						}

						// Cleared only when a current code exists, so points can build up while no
						// code is pending.
						skippedTePoints.Clear();
					}
				}

				tpsMeasurements.AddIfNotNull(tpsMeasurement);
				technicalPointMeasured = true;
				pendingTpsMeasurement = null;
			}

			// Points that were read without any station or measurement still count as imported
			// data.
			var hasTps = tpsInstrumentSetups.Count > 0 || tpsMeasurements.Count > 0;

			return hasTps || independentTechnicalPoints.Count > 0;
		}

		/// <summary>
		/// Returns null when the station is null, has an empty id, or no abstract point is obtained
		/// for that id.
		/// </summary>
		private ITPSInstrumentSetup CreateTPSInstrumentSetup(AlrinorXmlJobTpsStation alrinorXmlJobTpsStation)
		{
			if (alrinorXmlJobTpsStation is null)
			{
				return null;
			}

			var stationPointId = alrinorXmlJobTpsStation.PointId;
			if (string.IsNullOrEmpty(stationPointId))
			{
				return null;
			}

			var stationPoint = GetOrCreateAbstractPoint(stationPointId);
			if (stationPoint is null)
			{
				return null;
			}

			var technicalPoint = new TechnicalPoint();
			technicalPoint.AbstractPoint = stationPoint;
			technicalPoint.PointRole = PointRole.TPSSetup;
			// Coordinates are placed on the local grid in northing, easting and height order, and
			// any value not specified becomes NaN.
			technicalPoint.Position = new Position(
				new CoordinateReferenceSystem(LocalGrid),
				alrinorXmlJobTpsStation.NorthingSpecified
					? alrinorXmlJobTpsStation.Northing
					: double.NaN,
				alrinorXmlJobTpsStation.EastingSpecified
					? alrinorXmlJobTpsStation.Easting
					: double.NaN,
				alrinorXmlJobTpsStation.HeightOrthoSpecified
					? alrinorXmlJobTpsStation.HeightOrtho
					: double.NaN,
				DimensionKind.XYZ
			);
			// If the date or the time is missing, the value is a zero-tick local DateTime and not
			// the current time.
			technicalPoint.DateTime = alrinorXmlJobTpsStation.DateSpecified && alrinorXmlJobTpsStation.TimeSpecified
				? ToDateTime(alrinorXmlJobTpsStation.Date, alrinorXmlJobTpsStation.Time)
				: new DateTime(0L, DateTimeKind.Local);
			technicalPoint.DataSource = this.DataSource;

			var tpsInstrumentSetup = new TPSInstrumentSetup();
			tpsInstrumentSetup.DataSource = DataSource;
			tpsInstrumentSetup.DateTime = technicalPoint.DateTime;

			tpsInstrumentSetup.InstrumentHeight = alrinorXmlJobTpsStation.InstrumentHeightSpecified
				? alrinorXmlJobTpsStation.InstrumentHeight
				: double.NaN;

			tpsInstrumentSetup.CenteringHeightAccuracy = alrinorXmlJobTpsStation.InstrumentHeightAccuracySpecified
				? alrinorXmlJobTpsStation.InstrumentHeightAccuracy
				: double.NaN;
			tpsInstrumentSetup.CenteringPositionAccuracy = alrinorXmlJobTpsStation.CentringPositionAccuracySpecified
				? alrinorXmlJobTpsStation.CentringPositionAccuracy
				: double.NaN;
			// The orientation azimuth is always set to 0 here, whatever the station item holds.
			tpsInstrumentSetup.OrientationAzimuth = 0.0;
			tpsInstrumentSetup.TechnicalPoint = technicalPoint;

			return tpsInstrumentSetup;
		}
	}
}
