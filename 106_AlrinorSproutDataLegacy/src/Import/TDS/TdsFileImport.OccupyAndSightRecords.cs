/*
 * These handlers turn parsed TDS records into instrument setups, technical points and
 * measurements, and they share state across calls through the partial class's fields. An occupy
 * record creates or reuses a point and starts a setup, which becomes
 * lastProcessedTpsInstrumentSetup. A following line-of-sight record sets that setup's instrument
 * height and the reflector height used afterwards. Backsight records orient a setup, and sideshot
 * records add measurements. Both look the setup up by occupied point id, so they are dropped
 * unless an occupy record for that point came first.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.Tds;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

#endregion

namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
	internal sealed partial class TdsFileImport : TdsFile
	{
		private void ProcessDataRecord(OccupyPointRecord occupyPointRecord)
		{
			if (occupyPointRecord == null || string.IsNullOrEmpty(occupyPointRecord.PointNumber))
			{
				return;
			}

			// An unknown point number gets a new Scannable point on the local grid, built from
			// northing, easting and elevation converted with linearUnit. If creation yields null,
			// the method returns before any setup is made.
			if (!technicalPointsByPointId.TryGetValue(occupyPointRecord.PointNumber, out var technicalPoint))
			{
				technicalPoint = CreateTechnicalPoint(occupyPointRecord.PointNumber, new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid), occupyPointRecord.Northing.ToDistance(linearUnit), occupyPointRecord.Easting.ToDistance(linearUnit), occupyPointRecord.Elevation.ToDistance(linearUnit), Geometry.Contracts.DimensionKind.XYZ), occupyPointRecord.Description);

				if (technicalPoint == null)
				{
					return;
				}

				technicalPoint.PointRole = PointRole.Scannable;
				technicalPoints.Add(technicalPoint);
				technicalPointsByPointId.AddOrUpdate(occupyPointRecord.PointNumber, technicalPoint);
			}

			// Every occupy record starts a new setup with zero orientation, even for a known
			// point. AddOrUpdate makes later setups at the same point id replace earlier ones in
			// the lookup. The reflector height resets to zero until a line-of-sight record
			// arrives.
			lastProcessedTpsInstrumentSetup = new TPSInstrumentSetup { DataSource = DataSource, TechnicalPoint = technicalPoint, OrientationAzimuth = 0.0 };
			tpsInstrumentSetups.Add(lastProcessedTpsInstrumentSetup);
			tpsInstrumentSetupsByPointId.AddOrUpdate(occupyPointRecord.PointNumber, lastProcessedTpsInstrumentSetup);
			lastProcessedReflectorHeight = 0.0;

			// A resection needs at least two stored observations. Fewer are discarded, so they
			// cannot attach to a later occupy record.
			if (resectionSetupObservations == null || resectionSetupObservations.Count < 2)
			{
				resectionSetupObservations = null;
				return;
			}

			var setup = lastProcessedTpsInstrumentSetup;

			setup.SetupApplication = new TPSSetupApplication { SetupMethod = TPSSetupMethod.Resection };
			setup.SetupApplication.SetupObservations.AddRange(resectionSetupObservations);

			// Normal, Backsight and Control roles are promoted to Scannable, and any other role is
			// kept.
			if (technicalPoint.PointRole == PointRole.Normal || technicalPoint.PointRole == PointRole.Backsight || technicalPoint.PointRole == PointRole.Control)
			{
				technicalPoint.PointRole = PointRole.Scannable;
			}

			// Clearing the list means collected resection observations are consumed by exactly one
			// setup.
			resectionSetupObservations = null;
		}

		private void ProcessDataRecord(BacksightRecord backsightRecord)
		{
			if (string.IsNullOrWhiteSpace(backsightRecord?.OccupyPoint))
			{
				return;
			}

			if (!tpsInstrumentSetupsByPointId.TryGetValue(backsightRecord.OccupyPoint, out TPSInstrumentSetup backsighSetup))
			{
				return;
			}

			// A NaN angle is treated as zero.
			double angularValue = double.IsNaN(backsightRecord.Backsight) ? 0.0 : backsightRecord.Backsight.ToAngle(angularUnit);

			double observedBacksight =
				double.IsNaN(backsightRecord.BackCircle)
				? 0.0
				: backsightRecord.BackCircle.ToAngle(angularUnit);

			// The orientation is the backsight angle minus the circle reading. With both already
			// converted, 1.5 and 0.5 give 1.0 before the final ToAngle call.
			double orientationAzimuth = (angularValue - observedBacksight).ToAngle(AngularUnit.Radians);

			// Only a setup without an application gets one here. A back point found in the lookup
			// gives a known-backsight observation; otherwise the entered azimuth is used.
			if (backsighSetup.SetupApplication == null)
			{
				backsighSetup.OrientationAzimuth = orientationAzimuth;

				var setupApplication = new TPSSetupApplication();

				if (!string.IsNullOrWhiteSpace(backsightRecord.BackPoint) && technicalPointsByPointId.TryGetValue(backsightRecord.BackPoint, out var backsightTechnicalPoint))
				{
					setupApplication.SetupMethod = TPSSetupMethod.KnownBacksight;

					var backsight =
						new TPSInstrumentMeasurement
						{
							DataSource = DataSource,
							HorizontalAngle = angularValue,
							Source = backsighSetup,
							Target = new TPSTarget
							{
								DataSource = DataSource,
								Reflector = tpsReflectors.GetOrAdd(new TPSReflector(string.Empty, 0.0, DataSource)), // use default reflector here
								TechnicalPoint = new TechnicalPoint(backsightTechnicalPoint) { PointRole = PointRole.Target, DataSource = DataSource }
							},
							FaceKind = Dom.Tps.FaceKind.One,
							Correction = tpsCorrection
						};

					var setupObservation = new TPSSetupObservation(backsight) { TargetSource = backsightTechnicalPoint };

					setupApplication.SetupObservations.Add(setupObservation);
				}
				else
				{
					setupApplication.SetupMethod = TPSSetupMethod.SetOrientation;
					setupApplication.UserEnteredAzimuth = backsightRecord.Backsight.ToAngle(angularUnit);
				}

				backsighSetup.SetupApplication = setupApplication;
				return;
			}

			// Setups that already have a non-resection application, for example from an earlier
			// backsight record, are left unchanged.
			if (backsighSetup.SetupApplication.SetupMethod != TPSSetupMethod.Resection)
			{
				return;
			}

			IPosition position = null;
			double horizontalDistance = 0.0;
			double verticalDistance = 0.0;

			// For a resection, each stored observation gets this setup as source if it has none,
			// plus the last reflector height. Missing distances are derived where possible. A
			// target whose position cannot be computed keeps its old position.
			foreach (var measurement in from observation in backsighSetup.SetupApplication.SetupObservations select observation.Measurement)
			{
				if (measurement.Source == null)
				{
					measurement.Source = backsighSetup;
				}

				if (measurement.Target is TPSTarget target)
				{
					target.ReflectorHeight = lastProcessedReflectorHeight;
				}

				if ((double.IsNaN(measurement.HorizontalDistance) || double.IsNaN(measurement.VerticalDistance))
					&& measurement.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
				{
					measurement.HorizontalDistance = horizontalDistance;
					measurement.VerticalDistance = verticalDistance;
				}

				var targetPoint = measurement.Target.TechnicalPoint;

				if (!measurement.CalculateTargetPosition(out position))
				{
					continue;
				}

				targetPoint.Position = position;
			}

			backsighSetup.OrientationAzimuth = orientationAzimuth;
		}

		private void ProcessDataRecord(LineOfSightRecord lineOfSightRecord)
		{
			if (lineOfSightRecord == null)
			{
				return;
			}

			// Heights always apply to the most recent setup, and NaN values become zero.
			if (lastProcessedTpsInstrumentSetup == null)
			{
				return;
			}

			lastProcessedTpsInstrumentSetup.InstrumentHeight = double.IsNaN(lineOfSightRecord.HeightOfInstrument) ? 0.0 : lineOfSightRecord.HeightOfInstrument.ToDistance(linearUnit);

			lastProcessedReflectorHeight = double.IsNaN(lineOfSightRecord.HeightOfRod) ? 0.0 : lineOfSightRecord.HeightOfRod.ToDistance(linearUnit);
		}

		private void ProcessDataRecord(SideshotRecord sideshotRecord)
		{
			if (sideshotRecord == null || string.IsNullOrEmpty(sideshotRecord.OccupyPoint))
			{
				return;
			}

			if (string.IsNullOrWhiteSpace(sideshotRecord.ForesightPoint))
			{
				return;
			}

			if (!tpsInstrumentSetupsByPointId.TryGetValue(sideshotRecord.OccupyPoint, out var tpsInstrumentSetup))
			{
				return;
			}

			// The last line-of-sight reflector height is used only when this sideshot belongs to
			// the most recent setup; otherwise zero is passed.
			TPSInstrumentMeasurement tpsInstrumentMeasurement =
				CreateTpsInstrumentMeasurement(
					tpsInstrumentSetup,
					sideshotRecord.ForesightPoint,
					sideshotRecord.AngleLeft.ToAngle(angularUnit),
					sideshotRecord.AngleRight.ToAngle(angularUnit),
					sideshotRecord.Zenith.ToAngle(angularUnit),
					sideshotRecord.SlopeDistance.ToDistance(linearUnit),
					sideshotRecord.HorizontalDistance.ToDistance(linearUnit),
					sideshotRecord.ChangeElevation.ToDistance(linearUnit),
					ReferenceEquals(lastProcessedTpsInstrumentSetup, tpsInstrumentSetup) ? lastProcessedReflectorHeight : 0,
					sideshotRecord.Description);

			// Null or invalid measurements are silently skipped.
			if (tpsInstrumentMeasurement != null && tpsInstrumentMeasurement.IsValid)
			{
				tpsMeasurements.Add(tpsInstrumentMeasurement);
			}
		}
	}
}
