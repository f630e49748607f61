using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using NLog;

namespace Alrinor.Sprout.Geomatics.Tps
{
	/// <summary>
	/// Provides basic operations for reduced measurements.
	/// </summary>
	public abstract class TPSReducedNumerics
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Computes if all reduced measurements fulfilled the residuals determined with angular and linear residuals
		/// </summary>
		/// <param name="measurements">The measurements.</param>
		/// <param name="residualAngle">The angular tolerance.</param>
		/// <param name="residualLinear">The linear tolerance.</param>
		/// <returns>List of instrument measurements (raw measurements) outside tolerance (related to angular and linear residuals)</returns>
		public static IList<ITPSMeasurement> GetObservationsOutsideTolerance(
			Dictionary<ITPSMeasurement, MeasurementResiduals> measurements,
			double residualAngle,
			double residualLinear)
		{
			if (measurements == null)
				throw new ArgumentNullException(nameof(measurements));

			var elementsOutsideTolerance = new List<ITPSMeasurement>();

			foreach (var kv in measurements)
			{
				// Each measurement is listed at most once: the first exceeded check wins, and the
				// later checks are skipped.
				if (System.Math.Abs(kv.Value.HorizontalAngle) > residualAngle)
				{
					elementsOutsideTolerance.Add(kv.Key);
				}
				else if (System.Math.Abs(kv.Value.VerticalAngle) > residualAngle)
				{
					elementsOutsideTolerance.Add(kv.Key);
				}
				else if (System.Math.Abs(kv.Value.SlopeDistance) > residualLinear)
				{
					elementsOutsideTolerance.Add(kv.Key);
				}
			}

			return elementsOutsideTolerance;
		}

		/// <summary>
		/// Reduces the measurements.
		/// </summary>
		/// <param name="first">The first.</param>
		/// <param name="second">The second.</param>
		/// <returns>The reduced measurement, where the instrument measurement are face one / face two</returns>
		/// <exception cref="System.ArgumentNullException">
		/// first
		/// or
		/// second
		/// </exception>
		/// <exception cref="System.ArgumentException">Source, target or target point of the measurements are undefined or not identical.</exception>
		public static ReducedMeasurementResult ReduceMeasurements(ITPSMeasurement first, ITPSMeasurement second)
		{
			if (first == null)
				throw new ArgumentNullException(nameof(first), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (second == null)
				throw new ArgumentNullException(nameof(second), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (first.Source == null || first.Target == null)
				throw new ArgumentException(nameof(first), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (second.Source == null || second.Target == null)
				throw new ArgumentException(nameof(second), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));

			if (!first.Source.Equals(second.Source))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Source point of the measurements ({0}, {1}) are not identical.", first, second));

			if (first.TargetAbstractPoint() == null || second.TargetAbstractPoint() == null)
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Target point of the measurements ({0}, {1}) is undefined.", first, second));

			if (!first.TargetPointId().Equals(second.TargetPointId()))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Target point ({0}) of the measurements are not identical.", first, second));

			var horizontalAngles = ReduceHorizontalAngle(first, second);
			var verticalAngles = ReduceVerticalAngle(first, second);
			var horizontalDistance = ReduceHorizontalDistance(first, second);
			var slopeDistance = ReduceSlopeDistance(first, second);
			var verticalDistance = ReduceHeightDifference(first, second);

			var summaryResult = new ReducedMeasurementResult(
				horizontalAngles,
				verticalAngles,
				horizontalDistance,
				slopeDistance,
				verticalDistance);

			// The reduced result takes the later of the two timestamps.
			var measurementDateTime = first.DateTime < second.DateTime ? second.DateTime : first.DateTime;

			summaryResult.Value.Source = first.Source;
			summaryResult.Value.DateTime = measurementDateTime;

			// Calculates the adjusted target point
			var targetTechnicalPoint = new TechnicalPoint
			{
				AbstractPoint = first.TargetAbstractPoint(),
				PointRole = PointRole.TPSMeasuredReduced,
				DateTime = measurementDateTime
			};

			var firstDataSource = first.DataSource();
			var secondDataSource = second.DataSource();
			// The data source is copied only when both faces carry an equal one.
			if (firstDataSource != null && secondDataSource != null && firstDataSource.Equals(secondDataSource))
			{
				targetTechnicalPoint.DataSource = first.DataSource();
				((TPSMeasurement)summaryResult.Value).DataSource = first.DataSource();
			}

			if (TPSMeasurementExtensions.CalculateTargetPosition(summaryResult.Value, out var position))
			{
				if (position.HasXY())
				{
					targetTechnicalPoint.Position.X = position.X;
					targetTechnicalPoint.Position.Y = position.Y;
				}
				if (position.HasZ())
				{
					targetTechnicalPoint.Position.Z = position.Z;
				}
			}

			summaryResult.Value.Target = new TPSTarget { TechnicalPoint = targetTechnicalPoint };

			var firstReflector = first.Reflector();
			var secondReflector = second.Reflector();
			// The reflector is set only when both faces use an equivalent reflector.
			if (firstReflector != null && secondReflector != null && TPSReflectorComparer.Instance.Equals(firstReflector, secondReflector))
			{
				((TPSTarget)summaryResult.Value.Target).Reflector = first.Reflector();
			}

			return summaryResult;
		}

		/// <summary>
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="measurements">The necessary measurements for the reduction </param>
		/// <param name="residuals">The residuals of each measurement in relation to the reduced measurement.</param>
		/// <returns>
		/// The result of measurements of the same sensor and target point
		/// </returns>
		/// <exception cref="ArgumentNullException">measurements is null</exception>
		/// <exception cref="ArgumentException">Source points of the measurements are not identical.</exception>
		public static ITPSReducedMeasurement ReduceMeasurements(IList<ITPSInstrumentMeasurement> measurements,
			out Dictionary<ITPSMeasurement, MeasurementResiduals> residuals)
		{
			if (measurements == null)
				throw new ArgumentNullException(nameof(measurements));

			// The reference measurement must be complete and enabled; it supplies the target point
			// id, the reflector, the reflector height and the target point. If none qualifies, the
			// method returns null instead of throwing.
			var defaultTPSMeasurement = measurements.FirstOrDefault(m => m != null && m.Source != null && m.Target != null && m.Reflector() != null && !m.IsDisabledReducedMeasurement());

			if (defaultTPSMeasurement == null)
			{
				Logger.Error(CultureInfo.InvariantCulture, "Source point is undefined. Can not reduce measurements.");
				residuals = null;
				return null;
			}

			// Every measurement, including disabled ones, must share the reference target point
			// id. Otherwise the method logs, returns null and sets residuals to null.
			if (measurements.Any(measurement => !string.Equals(defaultTPSMeasurement.TargetPointId(), measurement.TargetPointId())))
			{
				Logger.Error(CultureInfo.InvariantCulture, "Target point ids are not identical. Can not reduce measurements.");
				residuals = null;
				return null;
			}

			var tPSReducedMeasurement = new TPSReducedMeasurement
			{
				Source = GetSource(measurements),
				Target = new TPSTarget() { Reflector = TPSReflector.Default, ReflectorHeight = double.NaN },
				DateTime = GetDateTime(measurements)
			};

			var defaultHasDataSourceMeasurement = measurements.FirstOrDefault(m => m.DataSource() != null);
			var defaultTpsReflector = defaultTPSMeasurement.Reflector();
			// A common reflector is set only when all measurements agree; otherwise the target
			// keeps TPSReflector.Default.
			if (defaultTpsReflector != null && measurements.All(measurement => measurement.Target != null && measurement.Reflector() != null && TPSReflectorComparer.Instance.Equals(defaultTpsReflector, measurement.Reflector())))
			{
				((TPSTarget)tPSReducedMeasurement.Target).Reflector = defaultTpsReflector; 
			}

			var defaultReflectorHeight = defaultTPSMeasurement.ReflectorHeight();
			((TPSTarget)tPSReducedMeasurement.Target).ReflectorHeight = defaultReflectorHeight;


			// A data source is assigned only when every measurement has one and all of them are
			// equal; a single measurement without one leaves it unset.
			if (defaultHasDataSourceMeasurement != null && measurements.All(measurement => measurement.DataSource() != null && measurement.DataSource().Equals(defaultHasDataSourceMeasurement.DataSource())))
			{
				tPSReducedMeasurement.DataSource = defaultHasDataSourceMeasurement.DataSource();
			}

			var angles = new List<double>();
			var orthogonalAngles = new List<double>();
			var horizontalDistances = new List<double>();
			var slopeDistances = new List<double>();
			var verticalDistances = new List<double>();

			foreach (var instrumentMeasurements in measurements)
			{
				// Disabled measurements still add a NaN to every list. This keeps the residual
				// index i aligned with Measurements[i], and the reductions skip NaN values when
				// computing the mean and deviation.
				if (instrumentMeasurements.IsDisabledReducedMeasurement())
				{
					angles.Add(double.NaN);
					orthogonalAngles.Add(double.NaN);
					horizontalDistances.Add(double.NaN);
					slopeDistances.Add(double.NaN);
					verticalDistances.Add(double.NaN);
				}
				else 
				{
					if (!instrumentMeasurements.IsFace2())
					{
						angles.Add(instrumentMeasurements.HorizontalAngle);
						orthogonalAngles.Add(instrumentMeasurements.VerticalAngle);
					}
					else
					{

						// Face-two readings are converted to face one so that both faces can be
						// averaged directly as a single set.
						angles.Add(Numerics.HorizontalAngleToFaceOne(instrumentMeasurements.HorizontalAngle));
						orthogonalAngles.Add(Numerics.VerticalAngleToFaceOne(instrumentMeasurements.VerticalAngle));
					}
					horizontalDistances.Add(instrumentMeasurements.HorizontalDistance);
					slopeDistances.Add(instrumentMeasurements.SlopeDistance);
					verticalDistances.Add(instrumentMeasurements.VerticalDistance);
				}
				
				tPSReducedMeasurement.Measurements.Add(instrumentMeasurements);
			}

			var hourdValueResult = ReduceAngles(angles);
			var orthogonalValueResult = ReduceAngles(orthogonalAngles);
			var slopeValueResult = ReduceLinear(slopeDistances);
			var horizontalValueResult = ReduceLinear(horizontalDistances);
			var heightValueResult = ReduceLinear(verticalDistances);

			tPSReducedMeasurement.HorizontalAngle = hourdValueResult.Value;
			tPSReducedMeasurement.SdHorizontalAngle = hourdValueResult.StandardDeviation;

			tPSReducedMeasurement.VerticalAngle = orthogonalValueResult.Value;
			tPSReducedMeasurement.SdVerticalAngle = orthogonalValueResult.StandardDeviation;

			tPSReducedMeasurement.HorizontalDistance = horizontalValueResult.Value;
			tPSReducedMeasurement.SdHorizontalDistance = horizontalValueResult.StandardDeviation;
			
			tPSReducedMeasurement.SlopeDistance = slopeValueResult.Value;
			tPSReducedMeasurement.SdSlopeDistance = slopeValueResult.StandardDeviation;

			tPSReducedMeasurement.VerticalDistance = heightValueResult.Value;
			tPSReducedMeasurement.SdVerticalDistance = heightValueResult.StandardDeviation;

			residuals = new Dictionary<ITPSMeasurement, MeasurementResiduals>(tPSReducedMeasurement.Measurements.Count);

			for (var i = 0; i < tPSReducedMeasurement.Measurements.Count; i++)
			{
				// A residual is taken from a reduction only when its mean is defined; otherwise
				// the residual is NaN. TryAdd silently drops a measurement that appears twice, so
				// the dictionary can hold fewer entries than Measurements.
				residuals.TryAdd(
					(ITPSMeasurement)tPSReducedMeasurement.Measurements[i],
					new MeasurementResiduals((ITPSMeasurement)tPSReducedMeasurement.Measurements[i],
						!double.IsNaN(hourdValueResult.Value) ? hourdValueResult.Residuals[i] : double.NaN,
						!double.IsNaN(orthogonalValueResult.Value) ? orthogonalValueResult.Residuals[i] : double.NaN,
						!double.IsNaN(slopeValueResult.Value) ? slopeValueResult.Residuals[i] : double.NaN
					)
				);
			}

			var targetTechnicalPoint = new TechnicalPoint()
			{
				AbstractPoint = defaultTPSMeasurement.TargetAbstractPoint(),
				PointRole = PointRole.TPSMeasuredReduced,
				DataSource = tPSReducedMeasurement.DataSource,
				DateTime = tPSReducedMeasurement.DateTime,
			};

			if (TPSMeasurementExtensions.CalculateTargetPosition(tPSReducedMeasurement, out var position))
			{
				if (position.HasXY())
				{
					targetTechnicalPoint.Position.X = position.X;
					targetTechnicalPoint.Position.Y = position.Y;
				}
				if (position.HasZ())
				{
					targetTechnicalPoint.Position.Z = position.Z;
				}
			}

			// TargetPosition() is assumed to be non-null here; the reference measurement was
			// checked only for its Target and reflector.
			targetTechnicalPoint.Position.CRS = defaultTPSMeasurement.TargetPosition().CRS;
			tPSReducedMeasurement.Target.TechnicalPoint = targetTechnicalPoint;

			return tPSReducedMeasurement;
		}

		/// <summary>
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="measurements">The necessary measurements for the reduction </param>
		/// <returns>The result of measurements of the same sensor and target point</returns>
		public static ITPSReducedMeasurement ReduceMeasurements(IList<ITPSInstrumentMeasurement> measurements)
		{
			return ReduceMeasurements(measurements, out var residuals);
		}

		/// <summary>
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="measurements">The necessary measurements for the reduction </param>
		/// <param name="residuals">The residuals of each measurement in relation to the reduced measurement.</param>
		/// <returns>
		/// The result of measurements of the same sensor and target point
		/// </returns>
		/// <exception cref="ArgumentNullException">measurements is null</exception>
		public static ITPSReducedMeasurement ReduceMeasurements(IList<IMeasurement> measurements,
			out Dictionary<IMeasurement, MeasurementResiduals> residuals)
		{
			if (measurements == null)
				throw new ArgumentNullException(nameof(measurements));

			var t = ReduceMeasurements(measurements.OfType<ITPSInstrumentMeasurement>().ToList(),
				out var residualsTmp);
			// The keys are re-typed to IMeasurement; residuals stays null whenever the reduction
			// failed.
			residuals = residualsTmp?.ToDictionary(kv => kv.Key as IMeasurement, kv => kv.Value);

			return t;
		}

		/// <summary>
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="tpsReducedMeasurement">The measurment to reduce</param>
		/// <param name="measurements">The necessary measurements for the reduction </param>
		/// <param name="residuals">The residuals of each measurement in relation to the reduced measurement.</param>
		/// <returns>The result of measurements of the same sensor and target point</returns>
		public static bool ReduceMeasurements(ref ITPSReducedMeasurement tpsReducedMeasurement,
		                                      IList<IMeasurement> measurements, out Dictionary<IMeasurement, MeasurementResiduals> residuals)
		{
			if (measurements == null)
			{
				residuals = null;
				return false;
			}

			var reducedMeasurement = ReduceMeasurements(measurements, out residuals);

			if (reducedMeasurement == null)
			{
				residuals = null;
				return false;
			}

			if (tpsReducedMeasurement == null)
			{
				tpsReducedMeasurement = reducedMeasurement;
				return true;
			}

			tpsReducedMeasurement.HorizontalAngle = reducedMeasurement.HorizontalAngle;
			tpsReducedMeasurement.SdHorizontalAngle = reducedMeasurement.SdHorizontalAngle;

			tpsReducedMeasurement.VerticalAngle = reducedMeasurement.VerticalAngle;
			tpsReducedMeasurement.SdVerticalAngle = reducedMeasurement.SdVerticalAngle;

			tpsReducedMeasurement.HorizontalDistance = reducedMeasurement.HorizontalDistance;
			tpsReducedMeasurement.SdHorizontalDistance = reducedMeasurement.SdHorizontalDistance;

			tpsReducedMeasurement.SlopeDistance = reducedMeasurement.SlopeDistance;
			tpsReducedMeasurement.SdSlopeDistance = reducedMeasurement.SdSlopeDistance;

			tpsReducedMeasurement.VerticalDistance = reducedMeasurement.VerticalDistance;
			tpsReducedMeasurement.SdVerticalDistance = reducedMeasurement.SdVerticalDistance;

			tpsReducedMeasurement.DateTime = reducedMeasurement.DateTime;
			tpsReducedMeasurement.Source = reducedMeasurement.Source;

			// The data source is only written when the target object supports grouping.
			if (tpsReducedMeasurement is IGroupable groupable)
			{
				groupable.DataSource = reducedMeasurement.DataSource();
			}

			// Measurements is replaced, not merged. When this method is called from the
			// single-argument overload, the source list is the same collection, so it is
			// materialized by the OfType/ToList step before this line clears it.
			tpsReducedMeasurement.Measurements.Clear();
			tpsReducedMeasurement.Measurements.AddRange(reducedMeasurement.Measurements);

			if (tpsReducedMeasurement.Target == null)
			{
				tpsReducedMeasurement.Target = reducedMeasurement.Target;
			}
			else
			{
				if (tpsReducedMeasurement.Target is ITPSTarget tPSTarget)
				{
					tPSTarget.Reflector = reducedMeasurement.Target.Reflector();
					tPSTarget.ReflectorHeight = reducedMeasurement.Target.ReflectorHeight();
				}
				var tpsReducedTargetTechnicalPoint = tpsReducedMeasurement.Target.TechnicalPoint;
				var reducedTargetTechnicalPoint = reducedMeasurement.Target.TechnicalPoint;
				// A target point that is missing or has a different role is replaced, so that the
				// existing object's point always ends up with the TransformableTargetPoint role.
				if (tpsReducedTargetTechnicalPoint == null || tpsReducedTargetTechnicalPoint.PointRole != PointRole.TPSMeasuredReduced)
				{
					tpsReducedMeasurement.Target.TechnicalPoint = new TechnicalPoint() { PointRole = PointRole.TPSMeasuredReduced };
					tpsReducedTargetTechnicalPoint = tpsReducedMeasurement.Target.TechnicalPoint;
				}

				tpsReducedTargetTechnicalPoint.DateTime = reducedTargetTechnicalPoint.DateTime;
				tpsReducedTargetTechnicalPoint.AbstractPoint = reducedTargetTechnicalPoint.AbstractPoint;
				tpsReducedTargetTechnicalPoint.Position = reducedTargetTechnicalPoint.Position;
				tpsReducedTargetTechnicalPoint.DataSource = reducedTargetTechnicalPoint.DataSource();
			}
			
			return true;
		}

		/// <summary>
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="measurements">The necessary measurements for the reduction </param>
		/// <returns>The result of measurements of the same sensor and target point</returns>
		public static ITPSReducedMeasurement ReduceMeasurements(IList<IMeasurement> measurements)
		{
			return ReduceMeasurements(measurements, out var residuals);
		}

		/// <summary>
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="tpsReducedMeasurement">The measurment to reduce</param>
		/// <returns>The result of measurements of the same sensor and target point</returns>
		public static bool ReduceMeasurements(ref ITPSReducedMeasurement tpsReducedMeasurement)
		{
			// A null measurement or one with no stored measurements returns false before any
			// reduction is attempted.
			return tpsReducedMeasurement == null
				       ? false
				       : tpsReducedMeasurement.Measurements.Count == 0
					       ? false
					       : ReduceMeasurements(ref tpsReducedMeasurement, tpsReducedMeasurement.Measurements, out var residuals);
		}

		internal static DateTime GetDateTime(ITPSReducedMeasurement reducedMesurement)
		{
			return reducedMesurement?.Measurements.Count > 0 ? GetDateTime(reducedMesurement.Measurements) : DateTime.MinValue;
		}

		internal static DateTime GetDateTime(IEnumerable<IMeasurement> mesurements)
		{
			// The latest timestamp is used, and null entries are skipped; with no entries the
			// result is DateTime.MinValue.
			var lastDatetime = mesurements.Where(m => m != null).OrderBy(m => m.DateTime).LastOrDefault();
			if (lastDatetime == null) return DateTime.MinValue;
			return lastDatetime.DateTime;
		}
		
		/// <summary>
		/// Reduces the angles.
		/// </summary>
		/// <param name="angles">The angles.</param>
		/// <returns>Collection of reduced angles</returns>
		/// <exception cref="ArgumentNullException">angles is null</exception>
		internal static ReducedValue ReduceAngles(IList<double> angles)
		{
			if (angles == null)
				throw new ArgumentNullException(nameof(angles));

			var totalAngles = angles.Count();
			var countAngles = angles.Count(value => !double.IsNaN(value));

			if (countAngles == 0)
			{
				// When there is no valid angle, the result carries NaN for the value and the
				// deviation, with one NaN residual per input, so that callers can still index it.
				return new ReducedValue(double.NaN, double.NaN, angles.Select(value => double.NaN).ToList());
			}

			var newAngles = new List<double>(totalAngles);
			// The mean is taken over defined angles only, while residuals are computed for every
			// index. A NaN input therefore yields a NaN residual at the same position.
			var meanAngle = Angle.Mean(angles.Where(value => !double.IsNaN(value)).ToList());
			var sum = 0.0;

			for (var i = 0; i < angles.Count; i++)
			{
				newAngles.Add(Angle.RelativeDifferenceWithSign(meanAngle, angles[i]));
				if (!double.IsNaN(angles[i]))
				{
					sum = sum + newAngles[i] * newAngles[i];
				}
			}

			// This is the sample standard deviation with n minus 1 in the denominator. A single
			// valid value gives 0 rather than a division by zero. For example, residuals of +0.001
			// and -0.001 give sqrt(0.000002 / 1), which is about 0.0014.
			var standardDeviation = countAngles > 1 ? System.Math.Sqrt(sum / (countAngles - 1)) : 0;
			var result = new ReducedValue(meanAngle, standardDeviation, newAngles);

			return result;
		}

		/// <summary>
		/// Reduces the height difference.
		/// Reduces the measurements. The instrument measurements are measured face two / face one
		/// </summary>
		/// <param name="first">The first.</param>
		/// <param name="second">The second.</param>
		/// 
		/// <returns>The Vertical Distance</returns>
		/// <exception cref="System.ArgumentNullException">
		/// first
		/// or
		/// second
		/// </exception>
		/// <exception cref="System.ArgumentException">Source points of the measurements are undefined or not identical.</exception>
		internal static ReducedValueResult ReduceHeightDifference(ITPSMeasurement first, ITPSMeasurement second)
		{
			if (first == null)
				throw new ArgumentNullException(nameof(first), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (second == null)
				throw new ArgumentNullException(nameof(second), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));

			if (first.Source == null || second.Source == null || !first.Source.Equals(second.Source))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Target point ({0}) of the measurements are not identical.", first, second));

			var heightInstrument = first.InstrumentHeight();
			var firstHeightReflector = first.Target != null ? first.ReflectorHeight() : 0.0;
			var secondHeightReflector = second.Target != null ? second.ReflectorHeight() : 0.0;

			// Both faces use the first measurement's instrument height; that is valid because a
			// shared source was checked above. A missing target counts as a reflector height of 0.
			var heightDifference = first.VerticalDistance + heightInstrument - firstHeightReflector;

			return ReduceLinearMeasurements(heightDifference, second.VerticalDistance + heightInstrument - secondHeightReflector);
		}

		/// <summary>
		/// Reduces the horizontal angle.
		/// </summary>
		/// <param name="faceOne">The face one.</param>
		/// <param name="faceTwo">The face two.</param>
		/// <returns>Aritmhetic mean of the instruments</returns>
		internal static ReducedValueResult ReduceHorizontalAngle(double faceOne, double faceTwo)
		{
			double mean, diffFaceOne, diffFaceTwo, horizontalAngleDifference;

			if (double.IsNaN(faceOne))
			{
				// only use fase two
				return ReducedValueResult.Undefined;
			}

			if (double.IsNaN(faceTwo))
			{
				// only use fase one
				return ReducedValueResult.Undefined;
			}

			// Calculates mean value
			faceTwo = new Angle(faceTwo + System.Math.PI).Value;
			// The signed difference between the faces is kept as the collimation check value; it
			// is taken after the pi shift, so it is near zero for a sound pair.
			horizontalAngleDifference = Angle.RelativeDifferenceWithSign(faceOne, faceTwo);
			// Angle.Mean is used instead of the arithmetic mean so that readings on either side of
			// zero do not average to pi; for example, 6.27 and 0.01 rad give a mean near 0, not
			// 3.14.
			mean = Angle.Mean(faceOne, faceTwo);

			// Calculates residuals

			diffFaceOne = Angle.RelativeDifferenceWithSign(faceOne, mean);
			diffFaceTwo = Angle.RelativeDifferenceWithSign(faceTwo, mean);

			return new ReducedValueResult(mean, horizontalAngleDifference, diffFaceOne, diffFaceTwo);
		}

		/// <summary>
		/// Reduces the horizontal angle.
		/// Reduces the measurements. The instrument measurements are measured face two / face one
		/// </summary>
		/// <param name="faceOne">The face one.</param>
		/// <param name="faceTwo">The face two.</param>
		/// <returns>
		/// The horizontal angle of the first and second measurements
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// faceOne
		/// or
		/// faceTwo
		/// </exception>
		internal static ReducedValueResult ReduceHorizontalAngle(ITPSMeasurement faceOne, ITPSMeasurement faceTwo)
		{
			if (faceOne == null)
				throw new ArgumentNullException(nameof(faceOne), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (faceTwo == null)
				throw new ArgumentNullException(nameof(faceTwo), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));

			// The pair must be given in the order face one, then face two; any other order yields
			// Undefined instead of throwing.
			if (faceOne.IsFace2())
			{
				// only use fase two
				return ReducedValueResult.Undefined;
			}

			if (!faceTwo.IsFace2())
			{
				// only use fase one
				return ReducedValueResult.Undefined;
			}
			return ReduceHorizontalAngle(faceOne.HorizontalAngle, faceTwo.HorizontalAngle);
		}

		/// <summary>
		/// Reduces the horizontal distance.
		/// </summary>
		/// <param name="first">The first.</param>
		/// <param name="second">The second.</param>
		/// <returns>
		/// The horizontal distance of the first and second measurements
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// first
		/// or
		/// second
		/// </exception>
		internal static ReducedValueResult ReduceHorizontalDistance(ITPSMeasurement first, ITPSMeasurement second)
		{
			if (first == null)
				throw new ArgumentNullException(nameof(first), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (second == null)
				throw new ArgumentNullException(nameof(second), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));

			return ReduceLinearMeasurements(first.HorizontalDistance, second.HorizontalDistance);
		}

		/// <summary>
		/// Reduces the linear measurements.
		/// </summary>
		/// <param name="values">The values.</param>
		/// <returns>Reduced linear values</returns>
		/// <exception cref="ArgumentNullException">values is null</exception>
		internal static ReducedValue ReduceLinear(IList<double> values)
		{
			if (values == null)
				throw new ArgumentNullException(nameof(values));

			var totalValues = values.Count;
			var validValues = values.Count(value => !double.IsNaN(value));

			if (validValues == 0)
			{
				return new ReducedValue(double.NaN, double.NaN, values.Select(value => double.NaN).ToList());
			}

			var residuals = new List<double>(totalValues);
			var meanValue = values.Where(value => !double.IsNaN(value)).Average();
			var sum = 0.0;

			for (var i = 0; i < values.Count; i++)
			{
				residuals.Add(values[i] - meanValue);

				if (!double.IsNaN(values[i]))
				{
					sum = sum + residuals[i] * residuals[i];
				}
			}

			// Same rule as for angles. For example, the values 10.00, 10.02 and 10.04 have a mean
			// of 10.02, and their deviation is sqrt(0.0008 / 2), which is 0.02.
			var standardDeviation = validValues > 1 ? System.Math.Sqrt(sum / (validValues - 1)) : 0;
			var result = new ReducedValue(meanValue, standardDeviation, residuals);

			return result;
		}

		/// <summary>
		/// Reduces the linear measurements.
		/// </summary>
		/// <param name="first">The first.</param>
		/// <param name="second">The second.</param>
		/// <returns>Reduced values.</returns>
		internal static ReducedValueResult ReduceLinearMeasurements(double first, double second)
		{
			if (double.IsNaN(first))
			{
				// only use fase two
				return ReducedValueResult.Undefined;
			}

			if (double.IsNaN(second))
			{
				// only use fase one
				return ReducedValueResult.Undefined;
			}

			// For example, 100.004 and 100.000 give a mean of 100.002, residuals of -0.002 and
			// +0.002, and a difference of 0.004.
			var mean = (first + second) / 2;
			var distance1 = mean - first;
			var distance2 = mean - second;
			var distanceRelativeError = first - second;

			return new ReducedValueResult(mean, distanceRelativeError, distance1, distance2);
		}

		/// <summary>
		/// Reduces the measurements.
		/// Reduces the measurements with the specified tpsInstrumentSetup.
		/// </summary>
		/// <param name="tpsInstrumentSetup">Needed to get the instrumentHeight.</param>
		/// <param name="tpsTarget">The target which is needed to get the reflector height.</param>
		/// <param name="tpsMeasurements">The tps measurements which hold the information.</param>
		/// <returns>
		/// The result of measurements of the same sensor and target point
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// tpsTarget
		/// or
		/// tpsInstrumentSetup
		/// or
		/// tpsMeasurements
		/// </exception>
		/// <exception cref="ArgumentException">Source or target point ids are not identical.</exception>
		internal static ITPSReducedMeasurement ReduceMeasurements(ITPSInstrumentSetup tpsInstrumentSetup,
			ITPSTarget tpsTarget, IList<ITPSMeasurement> tpsMeasurements)
		{
			if (tpsInstrumentSetup == null)
				throw new ArgumentNullException(nameof(tpsInstrumentSetup));

			if (tpsTarget == null)
				throw new ArgumentNullException(nameof(tpsTarget));

			if (tpsMeasurements == null)
				throw new ArgumentNullException(nameof(tpsMeasurements));

			if (tpsMeasurements.Count == 0)
				return null;

			var defaultTPSMeasurement = tpsMeasurements.FirstOrDefault(m => m != null && m.Source != null && m.Target != null);
			if (defaultTPSMeasurement == null)
				return null;

			var defaultSourcePointId = defaultTPSMeasurement.SourcePointId();
			// A null entry here would throw inside the extension call. Only the reference was
			// filtered for null.
			if (tpsMeasurements.Any(measurement => !string.Equals(defaultSourcePointId, measurement.SourcePointId())))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Source point ids are not identical"), nameof(tpsMeasurements));

			var defaultTargetPointId = defaultTPSMeasurement.TargetPointId();
			if (tpsMeasurements.Any(measurement => !string.Equals(defaultTargetPointId, measurement.TargetPointId())))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Target point ids are not identical"), nameof(tpsMeasurements));

			// The explicit target and setup must match the ids of the measurements; otherwise an
			// exception is thrown.
			if (!string.Equals(tpsTarget.PointId(), defaultTargetPointId))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Target point id: '{0}' is not equals to '{1}'", tpsTarget.PointId(), defaultTargetPointId));

			if (!string.Equals(tpsInstrumentSetup.PointId(), defaultSourcePointId))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Source point id: '{0}' is not equals to '{1}'", tpsInstrumentSetup.PointId(), defaultSourcePointId));

			var zenithAngles = new List<double>();
			var orthogonalAngles = new List<double>();
			var slopeDistances = new List<double>();
			var horizontalDistances = new List<double>();
			var verticalDistances = new List<double>();

			var tpsMeased = new TPSReducedMeasurement
			{
				Source = tpsInstrumentSetup,
				Target = tpsTarget,
				DateTime = GetDateTime(tpsMeasurements)
			};

			defaultTPSMeasurement =
				tpsMeasurements.FirstOrDefault(m => m.DataSource() != null);

			// The data source is kept only if it also matches the setup's data source.
			if (defaultTPSMeasurement != null &&
				defaultTPSMeasurement.DataSource().IsIdentical(tpsInstrumentSetup.DataSource()) &&
				tpsMeasurements.All(measurement => measurement.Source != null && measurement.DataSource().IsIdentical(defaultTPSMeasurement.DataSource())))
			{
				tpsMeased.DataSource = defaultTPSMeasurement.DataSource();
			}

			foreach (var tpsMeasurement in tpsMeasurements)
			{
				var stationSetup = tpsMeasurement.Source as ITPSInstrumentSetup;
				var azimuth = stationSetup != null ? stationSetup.OrientationAzimuth : double.NaN;
				
				// The stored horizontal distance is used when present and is otherwise derived
				// from the measurement; the height reprojection below needs it.
				var horizontalDistance = !double.IsNaN(tpsMeasurement.HorizontalDistance)
					                               ? tpsMeasurement.HorizontalDistance
					                               : tpsMeasurement.CalculateHorizontalDistance();

                double correctedZenithAngle;
                double correctedSlopeDistance;
                if (!tpsMeasurement.IsFace2())
                {
                    // The horizontal angle is rotated from this measurement's station orientation
                    // into the reference setup's orientation. If the source is not an
                    // ITPSInstrumentSetup, the azimuth is NaN, so this entry drops out of the
                    // mean.
                    zenithAngles.Add((tpsMeasurement.HorizontalAngle + azimuth - tpsInstrumentSetup.OrientationAzimuth).ToAngle());
                    // Reprojects the zenith angle from this measurement's station and reflector
                    // heights onto the reference setup and target. It uses the triangle through
                    // the horizontal distance and the height offset, where the offset is (station
                    // instrument height minus reference instrument height) minus (measured
                    // reflector height minus target reflector height). When both offsets are zero,
                    // the angle comes back unchanged.
                    correctedZenithAngle = System.Math.Atan2(horizontalDistance * System.Math.Sin(tpsMeasurement.VerticalAngle), horizontalDistance * System.Math.Cos(tpsMeasurement.VerticalAngle) + System.Math.Sin(tpsMeasurement.VerticalAngle) * ((stationSetup?.InstrumentHeight ?? double.NaN) - tpsInstrumentSetup.InstrumentHeight - (tpsMeasurement.ReflectorHeight() - tpsTarget.ReflectorHeight)));
                    // The slope distance first swaps the measured reflector constant for the
                    // target's constant. It is then scaled by the sine ratio, so the horizontal
                    // component s·sin(z) stays the same under the corrected zenith angle.
                    correctedSlopeDistance = (tpsMeasurement.SlopeDistance - tpsMeasurement.ReflectorConstant() + tpsTarget.ReflectorConstant()) * (System.Math.Sin(tpsMeasurement.VerticalAngle) / System.Math.Sin(correctedZenithAngle));
                }
                else
                {
                    zenithAngles.Add((Numerics.HorizontalAngleToFaceOne(tpsMeasurement.HorizontalAngle) + azimuth - tpsInstrumentSetup.OrientationAzimuth).ToAngle());
                    // This is the same height reprojection as for face one, but it uses the
                    // vertical angle converted to face one; using the raw face-two reading would
                    // give the tangent of the wrong angle.
                    correctedZenithAngle = System.Math.Atan2(horizontalDistance * System.Math.Sin(Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle)), horizontalDistance * System.Math.Cos(Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle)) + System.Math.Sin(Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle)) * ((stationSetup?.InstrumentHeight ?? double.NaN) - tpsInstrumentSetup.InstrumentHeight - (tpsMeasurement.ReflectorHeight() - tpsTarget.ReflectorHeight)));
                    correctedSlopeDistance = (tpsMeasurement.SlopeDistance - tpsMeasurement.ReflectorConstant() + tpsTarget.ReflectorConstant()) * (System.Math.Sin(Numerics.VerticalAngleToFaceOne(tpsMeasurement.VerticalAngle)) / System.Math.Sin(correctedZenithAngle));
                }

                orthogonalAngles.Add(correctedZenithAngle);
                slopeDistances.Add(correctedSlopeDistance);
                
				// Without a correction record, no horizontal or vertical distance is computed. A
				// NaN is added instead so that every list keeps one entry per measurement and the
				// indices stay aligned.
				if (tpsMeasurement.Correction != null)
				{
					// A missing scale factor is treated as 1 and a missing offset as 0, so an
					// incomplete correction record leaves the distance unscaled instead of turning
					// it into NaN.
					var scaleFactorCentralMeridian = double.IsNaN(tpsMeasurement.Correction.ScaleFactorCentralMeridian)
						                                 ? 1.0
						                                 : tpsMeasurement.Correction.ScaleFactorCentralMeridian;
					var offsetCentralMeridian = double.IsNaN(tpsMeasurement.Correction.OffsetCentralMeridian)
						                            ? 0.0
						                            : tpsMeasurement.Correction.OffsetCentralMeridian;

					horizontalDistances.Add(
						TPSMeasurementNumerics.ComputeHorizontalDistance(
							correctedSlopeDistance,
							correctedZenithAngle,
							tpsMeasurement.TargetTechnicalPoint().GetZ(),
							scaleFactorCentralMeridian,
							offsetCentralMeridian,
							tpsMeasurement.Correction.RefractionCoefficient,
							tpsMeasurement.Correction.ReferenceRadius));

					verticalDistances.Add(
						TPSMeasurementNumerics.ComputeVerticalDistance(
							correctedSlopeDistance,
							correctedZenithAngle,
							tpsMeasurement.Correction.RefractionCoefficient,
							tpsMeasurement.Correction.ReferenceRadius));
				}
				else
				{
					horizontalDistances.Add(double.NaN);
					verticalDistances.Add(double.NaN);
				}
				
				tpsMeased.Measurements.Add(tpsMeasurement);
			}

			var zHatr = ReduceAngles(zenithAngles);
			var zmhatr = ReduceAngles(orthogonalAngles);
			var sdhatr = ReduceLinear(slopeDistances);
			var shatr = ReduceLinear(horizontalDistances);
			var vhatr = ReduceLinear(verticalDistances);

			tpsMeased.HorizontalAngle = zHatr.Value;
			tpsMeased.SdHorizontalAngle = zHatr.StandardDeviation;

			tpsMeased.VerticalAngle = zmhatr.Value;
			tpsMeased.SdVerticalAngle = zmhatr.StandardDeviation;

			tpsMeased.SlopeDistance = sdhatr.Value;
			tpsMeased.SdSlopeDistance = sdhatr.StandardDeviation;

			tpsMeased.HorizontalDistance = shatr.Value;
			tpsMeased.SdHorizontalDistance = shatr.StandardDeviation;

			tpsMeased.VerticalDistance = vhatr.Value;
			tpsMeased.SdVerticalDistance = vhatr.StandardDeviation;

			var targetTechnicalPoint = new TechnicalPoint()
			{
				AbstractPoint = tpsTarget.TechnicalPoint.AbstractPoint,
				PointRole = PointRole.TPSMeasuredReduced,
				DataSource = tpsMeased.DataSource,
				DateTime = GetDateTime(tpsMeased)
			};

			if (TPSMeasurementExtensions.CalculateTargetPosition(tpsMeased, out var position))
			{
				if (position.HasXY())
				{
					targetTechnicalPoint.Position.X = position.X;
					targetTechnicalPoint.Position.Y = position.Y;
				}
				if (position.HasZ())
				{
					targetTechnicalPoint.Position.Z = position.Z;
				}
			}

			// The CRS is copied from the supplied target, because the computed position carries
			// only coordinates.
			targetTechnicalPoint.Position.CRS = tpsTarget.TechnicalPoint.Position.CRS;
			tpsMeased.Target.TechnicalPoint = targetTechnicalPoint;

			return tpsMeased;
		}

		/// <summary>
		/// Reduces the slope distance.
		/// </summary>
		/// <param name="first">The first.</param>
		/// <param name="second">The second.</param>
		/// <returns>Slope distance as reduced</returns>
		/// <exception cref="System.ArgumentNullException">
		/// first
		/// or
		/// second
		/// </exception>
		internal static ReducedValueResult ReduceSlopeDistance(ITPSMeasurement first, ITPSMeasurement second)
		{
			if (first == null)
				throw new ArgumentNullException(nameof(first), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (second == null)
				throw new ArgumentNullException(nameof(second), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));

			return ReduceLinearMeasurements(first.SlopeDistance, second.SlopeDistance);
		}

		/// <summary>
		/// Reduces the vertical angle.
		/// </summary>
		/// <param name="faceOne">The face one.</param>
		/// <param name="faceTwo">The face two.</param>
		/// <returns>Arithmetic mean in radians</returns>
		internal static ReducedValueResult ReduceVerticalAngle(double faceOne, double faceTwo)
		{
			double indexError, correction;

			if (double.IsNaN(faceOne))
			{
				// only use fase two
				return ReducedValueResult.Undefined;
			}

			if (double.IsNaN(faceTwo))
			{
				// only use fase one
				return ReducedValueResult.Undefined;
			}

			// Both faces sum up to a full circle, the deviation is the index error.
			indexError = Angle.RelativeDifferenceWithSign(faceOne + faceTwo, 2 * System.Math.PI);
			correction = indexError / 2;

			// Corrects both faces by half the index error.
			faceOne = Angle.Add(faceOne, correction);
			faceTwo = Angle.Add(faceTwo, correction);

			// Averaging face one with the complement of face two cancels the index error. For
			// example, corrected readings of 1.50 and 4.78 rad give (6.2832 + 1.50 - 4.78) / 2,
			// which is about 1.50 rad. Only a single residual, the correction, is passed here,
			// unlike the horizontal and linear reductions, which pass one residual per face.
			return new ReducedValueResult(((2 * System.Math.PI + faceOne - faceTwo) / 2).ToVerticalAngle(), indexError, correction);
		}

		/// <summary>
		/// Reduces the vertical angle.
		/// </summary>
		/// <param name="faceOne">The face one.</param>
		/// <param name="faceTwo">The face two.</param>
		/// <returns><see cref="ReducedValueResult"/>instance</returns>
		/// <exception cref="System.ArgumentNullException">
		/// faceOne
		/// or
		/// faceTwo
		/// </exception>
		internal static ReducedValueResult ReduceVerticalAngle(ITPSMeasurement faceOne, ITPSMeasurement faceTwo)
		{
			if (faceOne == null)
				throw new ArgumentNullException(nameof(faceOne), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));
			if (faceTwo == null)
				throw new ArgumentNullException(nameof(faceTwo), string.Format(CultureInfo.InvariantCulture, "Can not reduce two faces measurments."));

			if (faceOne.IsFace2())
				return ReducedValueResult.Undefined;

			if (!faceTwo.IsFace2())
				return ReducedValueResult.Undefined;

			return ReduceVerticalAngle(faceOne.VerticalAngle, faceTwo.VerticalAngle);
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <param name="measurements">The measurements.</param>
		/// <returns>Source of the first measurement with a defined source</returns>
		/// <exception cref="System.ArgumentException">Source point ids are not identical in tps measured measurements.</exception>
		private static ISetup GetSource(IEnumerable<IMeasurement> measurements)
		{
		    var measurementsList = measurements.ToList();
            
            if (measurementsList.Count == 0)
				return null;

			var defaultMeasurement = measurementsList.FirstOrDefault(measurement => measurement != null && measurement.Source != null);

			if (defaultMeasurement == null)
				return null;

			// Every measurement must have a source equal to the reference; a missing source also
			// throws.
			if (measurementsList.Any(measurement =>
				measurement.Source == null || !measurement.Source.Equals(defaultMeasurement.Source)))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Source point ids are not identical in tps measured measurements."));

			return defaultMeasurement.Source;
		}
	}
}
