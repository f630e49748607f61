/*
 * Reduces a total-station measure-foresight application. For the backsight and then each active
 * foresight target, the active observations are reduced per face and averaged into the target's
 * reduced measurement. Residuals and spreads are written back to the observations and to that
 * measurement. TryCalculate sets the order: consistency check, numerics reset, backsight first
 * (its mean horizontal angle becomes the reduced orientation), then the foresights, then pooled
 * statistics over all sets. After each target is reduced, a measured technical point gets a date,
 * an abstract point and a recomputed position with a diagonal quality matrix. All results are
 * written into the injected application object in place, so a false result can leave earlier
 * targets already updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Tps
{
	/// <summary>
	/// Holds no calculation state of its own; every intermediate and final value is stored on the
	/// application, its targets and their observations.
	/// </summary>
	public sealed class MeasureForesight : IMeasureForesight
	{
		/// <summary>
		/// The setup and application must be non-null. The transformation set provider is only used
		/// when a target position is recomputed.
		/// </summary>
		public MeasureForesight(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSInstrumentSetup tpsInstrumentSetup, ITPSMeasureForesightApplication tpsMeasureForesightApplication)
		{
			if (tpsInstrumentSetup == null)
			{
				throw new ArgumentNullException("tpsInstrumentSetup");
			}
			if (tpsMeasureForesightApplication == null)
			{
				throw new ArgumentNullException("tpsMeasureForesightApplication");
			}
			this.tpsInstrumentSetup = tpsInstrumentSetup;
			this.tpsMeasureForesightApplication = tpsMeasureForesightApplication;
			this.transformationSetProvider = transformationSetProvider;
		}

		/// <summary>
		/// Exposes the same application object that TryCalculate reads and overwrites, so callers
		/// read results from here.
		/// </summary>
		public ITPSMeasureForesightApplication TPSMeasureForesightApplication
		{
			get
			{
				return this.tpsMeasureForesightApplication;
			}
		}

		public bool TryCalculate()
		{
			// With no parameter object, two-face observation is assumed.
			FaceKind faceKind = (this.tpsMeasureForesightApplication.Parameter != null) ? 
                this.tpsMeasureForesightApplication.Parameter.FaceKind :
                FaceKind.Two;

			return this.TryCalculate(TPSMeasureForesightNumerics.ToObservationKind(faceKind));
		}

		/// <summary>
		/// Returns false without touching the application when the consistency check fails.
		/// Otherwise the chosen face kind is written back to the parameter, so the parameter
		/// reflects what was computed.
		/// </summary>
		public bool TryCalculate(ObservationKind observationKind)
		{
			if (!this.CheckConsistency())
			{
				return false;
			}
			if (this.tpsMeasureForesightApplication.Parameter != null)
			{
				this.tpsMeasureForesightApplication.Parameter.FaceKind = TPSMeasureForesightNumerics.ToFaceKind(observationKind);
			}

			ITPSMeasureForesightTarget backsight = this.tpsMeasureForesightApplication.Backsight;
			// The count of active backsight observations serves as the number of sets in
			// ComputeStatistics.
			int totalSets = backsight.Observations.Count((ITPSMeasureForesightObservation o) => o.IsActive);
			if (totalSets == 0)
			{
				return false;
			}
			// Runs only after every early rejection, so a rejected call leaves previous results in
			// place.
			TPSMeasureForesightNumerics.Reset(this.tpsMeasureForesightApplication, observationKind);
			
            // The backsight goes first because it sets ReducedOrientation; a failure here aborts
            // the whole run.
            if (!this.Process(backsight, observationKind, true)) {
				return false;
			}

			// Stops at the first foresight that fails, so foresights handled before it keep their
			// new values and ComputeStatistics is skipped.
			foreach (var tpsMeasureForesightTarget in this.tpsMeasureForesightApplication.Foresights.Where((ITPSMeasureForesightTarget foresigth) => foresigth.IsActive))
			{
				if (!this.Process(tpsMeasureForesightTarget, observationKind, false)) {
					return false;
				}
			}
			
            this.ComputeStatistics(totalSets);
			return true;
		}

		/// <summary>
		/// Fills a diagonal covariance for the target position from the reduced measurement's
		/// spreads. Returns true when there is no position or quality to update, and false only
		/// when the measurement is missing.
		/// </summary>
		private static bool UpdateQuality(ITPSReducedMeasurement tpsReducedMeasurement, IPosition position, int count)
		{
			if (position == null)
			{
				return true;
			}
			IQuality quality = position.Quality;
			if (quality == null)
			{
				return true;
			}
			if (tpsReducedMeasurement == null)
			{
				return false;
			}
			// Process computed each Sd as sqrt(sum of squared residuals / count), so count times
			// its square restores that sum. For example, Sd 0.002 over 2 observations gives 2 ×
			// 0.000004 = 0.000008.
			double num = (double)count * tpsReducedMeasurement.SdHorizontalAngle * tpsReducedMeasurement.SdHorizontalAngle;
			double num2 = (double)count * tpsReducedMeasurement.SdVerticalAngle * tpsReducedMeasurement.SdVerticalAngle;
			double num3 = (double)count * tpsReducedMeasurement.SdSlopeDistance * tpsReducedMeasurement.SdSlopeDistance;
			quality.MeanError = 1.0;
			double num10 = System.Math.Cos(tpsReducedMeasurement.VerticalAngle);
			double num11 = num10 * num10;
			double num6 = System.Math.Sin(tpsReducedMeasurement.VerticalAngle);
			double num7 = num6 * num6;
			double num4 = System.Math.Cos(tpsReducedMeasurement.HorizontalAngle);
			double num5 = num4 * num4;
			double num12 = System.Math.Sin(tpsReducedMeasurement.HorizontalAngle);
			double num13 = num12 * num12;
			double num8 = ((ITPSMeasurement)tpsReducedMeasurement).SlopeDistance * ((ITPSMeasurement)tpsReducedMeasurement).SlopeDistance;
			// The diagonal terms equal first-order propagation of x = D·sinV·sinHz, y =
			// D·sinV·cosHz and z = D·cosV. Here D is the slope distance, V the vertical angle and
			// Hz the horizontal angle, and all correlations are set to zero.
			double num9 = num2 * num13 * num11 + num * num7 * num5;
			num9 *= num8;
			num9 += num3 * num7 * num13;
			quality.Q11 = num9;
			quality.Q12 = 0.0;
			quality.Q13 = 0.0;
			double num14 = num2 * num5 * num11 + num * num7 * num13;
			num14 *= num8;
			num14 += num3 * num7 * num5;
			quality.Q22 = num14;
			quality.Q23 = 0.0;
			// Q33 has no horizontal-angle term because z depends only on distance and vertical
			// angle.
			double num15 = num3 * num11 + num2 * num8 * num7;
			quality.Q33 = num15;
			return true;
		}

		/// <summary>
		/// Requires a backsight with at least one active observation and a non-null foresight list
		/// with at least one active target. Each failing case logs a warning.
		/// </summary>
		private bool CheckConsistency()
		{
			ITPSMeasureForesightTarget backsight = this.tpsMeasureForesightApplication.Backsight;
			if (backsight == null)
			{
				MeasureForesight.Logger.Warn("No backsight defined.");
				return false;
			}
			if (backsight.Observations.Count((ITPSMeasureForesightObservation o) => o.IsActive) == 0)
			{
				MeasureForesight.Logger.Warn("The backsight does not contain any observation.");
				return false;
			}
			List<ITPSMeasureForesightTarget> foresights = this.tpsMeasureForesightApplication.Foresights;
			if (foresights == null || foresights.Count((ITPSMeasureForesightTarget o) => o.IsActive) == 0)
			{
				MeasureForesight.Logger.Warn("There are no foresights in the calculation.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Pools residuals of all sets into application-level standard deviations. It relies on
		/// Process having already stored per-observation residuals.
		/// </summary>
		private void ComputeStatistics(int totalSets)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;

			foreach (ITPSMeasureForesight current in this.tpsMeasureForesightApplication.Sets)
			{
				double num10 = 0.0;
				// The per-set mean of horizontal residuals is removed first, so a common
				// orientation offset within one set does not inflate the horizontal angle spread.
				List<double> list = (from obs in current.Observations
                    where obs.IsActive && !double.IsNaN(obs.HorizontalAngleResidual)
                    select obs.HorizontalAngleResidual).ToList<double>();
				if (list.Count > 0)
				{
					num10 = Angle.Mean(list);
				}

				foreach (ITPSMeasureForesightObservation current2 in current.Observations.Where((ITPSMeasureForesightObservation obs) => obs.IsActive))
				{
					current2.HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(num10, current2.HorizontalAngleResidual);
					// NaN residuals add nothing to the sums, but the divisor below still counts
					// every active foresight and set.
					num += (double.IsNaN(current2.HorizontalAngleResidual) ? 0.0 : (current2.HorizontalAngleResidual * current2.HorizontalAngleResidual));
					num2 += (double.IsNaN(current2.VerticalAngleResidual) ? 0.0 : (current2.VerticalAngleResidual * current2.VerticalAngleResidual));
					num3 += (double.IsNaN(current2.SlopeDistanceResidual) ? 0.0 : (current2.SlopeDistanceResidual * current2.SlopeDistanceResidual));
					num4 += (double.IsNaN(current2.HorizontalDistanceResidual) ? 0.0 : (current2.HorizontalDistanceResidual * current2.HorizontalDistanceResidual));
					num5 += (double.IsNaN(current2.VerticalDistanceResidual) ? 0.0 : (current2.VerticalDistanceResidual * current2.VerticalDistanceResidual));
				}
			}

			int num9 = this.tpsMeasureForesightApplication.Foresights.Count((ITPSMeasureForesightTarget foresigth) => foresigth.IsActive);

			// Degrees of freedom are foresights × (sets − 1); for example, 3 foresights and 4 sets
			// give sqrt(sum / 9). With a single set the divisor is zero, so the double division
			// yields NaN for a zero sum and positive infinity otherwise.
			this.tpsMeasureForesightApplication.SdHorizontalAngle = System.Math.Sqrt(num / (double)(num9 * (totalSets - 1)));
			// The spread of the mean over all sets; with 4 sets the value is half the single-set
			// spread.
			this.tpsMeasureForesightApplication.SdAvgHorizontalAngle = this.tpsMeasureForesightApplication.SdHorizontalAngle / System.Math.Sqrt((double)totalSets);
			this.tpsMeasureForesightApplication.SdVerticalAngle = System.Math.Sqrt(num2 / (double)(num9 * (totalSets - 1)));
			this.tpsMeasureForesightApplication.SdAvgVerticalAngle = this.tpsMeasureForesightApplication.SdVerticalAngle / System.Math.Sqrt((double)totalSets);
			this.tpsMeasureForesightApplication.SdSlopeDistance = System.Math.Sqrt(num3 / (double)(num9 * (totalSets - 1)));
			this.tpsMeasureForesightApplication.SdAvgSlopeDistance = this.tpsMeasureForesightApplication.SdSlopeDistance / System.Math.Sqrt((double)totalSets);
			this.tpsMeasureForesightApplication.SdHorizontalDistance = System.Math.Sqrt(num4 / (double)(num9 * (totalSets - 1)));
			this.tpsMeasureForesightApplication.SdAvgHorizontalDistance = this.tpsMeasureForesightApplication.SdHorizontalDistance / System.Math.Sqrt((double)totalSets);
			this.tpsMeasureForesightApplication.SdVerticalDistance = System.Math.Sqrt(num5 / (double)(num9 * (totalSets - 1)));
			this.tpsMeasureForesightApplication.SdAvgVerticalDistance = this.tpsMeasureForesightApplication.SdVerticalDistance / System.Math.Sqrt((double)totalSets);
		}

		/// <summary>
		/// Reduces one target's active observations into its reduced measurement and then updates
		/// its technical point. Returns false when no usable observation, reflector or reduced
		/// measurement exists.
		/// </summary>
		private bool Process(ITPSMeasureForesightTarget tpsMeasureForesightTarget, ObservationKind observationKind, bool isBacksight)
		{
			// Inactive targets are skipped as a success, so they never stop the run.
			if (!tpsMeasureForesightTarget.IsActive)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("Target used as backsight: {0}", tpsMeasureForesightTarget);
				return true;
			}
			List<ITPSMeasureForesightObservation> list6 = tpsMeasureForesightTarget.Observations.Where((ITPSMeasureForesightObservation observation) => observation.IsActive).ToList<ITPSMeasureForesightObservation>();
			if (list6.Count == 0)
			{
				return false;
			}
			ITPSMeasurement itpsmeasurement = null;
			// The first observation whose face-one measurement has a target and reflector supplies
			// the reflector and its height. Face two is searched only for OneAndTwo.
			ITPSMeasureForesightObservation itpsmeasureForesightObservation = list6.FirstOrDefault((ITPSMeasureForesightObservation obs) => obs.FaceOne != null && obs.FaceOne.Target != null && obs.FaceOne.Reflector() != null);
			if (itpsmeasureForesightObservation != null)
			{
				itpsmeasurement = (ITPSMeasurement)itpsmeasureForesightObservation.FaceOne;
			}
			else if (observationKind == ObservationKind.OneAndTwo)
			{
				itpsmeasureForesightObservation = list6.FirstOrDefault((ITPSMeasureForesightObservation obs) => obs.FaceTwo != null && obs.FaceTwo.Target != null && obs.FaceTwo.Reflector() != null);
				if (itpsmeasureForesightObservation != null)
				{
					itpsmeasurement = (ITPSMeasurement)itpsmeasureForesightObservation.FaceTwo;
				}
			}
			if (itpsmeasurement == null)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("No active observation available for this target.", tpsMeasureForesightTarget);
				return false;
			}
			ITPSReflector itpsreflector = (ITPSReflector)itpsmeasurement.Reflector();
			// A NaN height becomes 0 so the target below never receives NaN from here.
			double reflectorHeight = itpsmeasurement.ReflectorHeight();
			if (double.IsNaN(reflectorHeight))
			{
				reflectorHeight = 0.0;
			}
			List<double> list = new List<double>();
			List<double> list2 = new List<double>();
			List<double> list3 = new List<double>();
			List<double> list5 = new List<double>();
			List<double> list4 = new List<double>();
			// Clearing the composite first keeps a repeated calculation from adding the same
			// observations twice.
			ITPSReducedMeasurement itpsreducedMeasurement = (ITPSReducedMeasurement)tpsMeasureForesightTarget.Reduced;
			if (itpsreducedMeasurement != null)
			{
				((ICompositeMeasurement)itpsreducedMeasurement).Measurements.Clear();
			}
			// Each reduced-value list is filled in the same order as list6, so index i links a
			// value to its observation in the residual loop.
			foreach (ITPSMeasureForesightObservation observation in list6)
			{
				double faceDifference;
				list.Add(TPSMeasureForesightNumerics.ReduceHorizontalAngle(observation, observationKind, out faceDifference));
				observation.HorizontalAngleFaceDifference = faceDifference;
				list2.Add(TPSMeasureForesightNumerics.ReduceVerticalAngle(observation, observationKind, out faceDifference));
				observation.VerticalAngleFaceDifference = faceDifference;
				list3.Add(TPSMeasureForesightNumerics.ReduceSlopeDistance(observation, observationKind, out faceDifference));
				observation.SlopeDistanceFaceDifference = faceDifference;
				list5.Add(TPSMeasureForesightNumerics.ReduceHorizontalDistance(observation, observationKind, out faceDifference));
				observation.HorizontalDistanceFaceDifference = faceDifference;
				list4.Add(TPSMeasureForesightNumerics.ReduceVerticalDistance(observation, observationKind, out faceDifference));
				observation.VerticalDistanceFaceDifference = faceDifference;
				TPSMeasureForesightNumerics.AddMeasurement((ICompositeMeasurement)itpsreducedMeasurement, observation, observationKind);
			}
			// The null check comes after the loop, so the per-observation face differences are
			// already stored when this returns false.
			if (itpsreducedMeasurement == null)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("There is no TPS measuerement (face one) available on this observation.", tpsMeasureForesightTarget);
				return false;
			}
			// These fields serve as sums of squares below, so they must start at zero on every
			// run.
			itpsreducedMeasurement.SdHorizontalAngle = 0.0;
			itpsreducedMeasurement.SdVerticalAngle = 0.0;
			itpsreducedMeasurement.SdSlopeDistance = 0.0;
			itpsreducedMeasurement.SdHorizontalDistance = 0.0;
			itpsreducedMeasurement.SdVerticalDistance = 0.0;

			// Angles use Angle.Mean while distances use a plain arithmetic average.
			itpsreducedMeasurement.HorizontalAngle = Angle.Mean(list);
			itpsreducedMeasurement.VerticalAngle = Angle.Mean(list2);
			((ITPSMeasurement)itpsreducedMeasurement).SlopeDistance = list3.Average();
			((ITPSMeasurement)itpsreducedMeasurement).HorizontalDistance = list5.Average();
			((ITPSMeasurement)itpsreducedMeasurement).VerticalDistance = list4.Average();

			// Only the backsight's mean horizontal angle is kept as the application's reduced
			// orientation.
			if (isBacksight)
			{
				this.tpsMeasureForesightApplication.ReducedOrientation = itpsreducedMeasurement.HorizontalAngle;
			}

			int num = list6.Count;
			int i;
			for (i = 0; i < num; i++)
			{
				// Angle residuals come from RelativeDifferenceWithSign; distance residuals are
				// value minus mean.
				list6[i].HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(itpsreducedMeasurement.HorizontalAngle, list[i]);
				itpsreducedMeasurement.SdHorizontalAngle += list6[i].HorizontalAngleResidual * list6[i].HorizontalAngleResidual;
				list6[i].VerticalAngleResidual = Angle.RelativeDifferenceWithSign(itpsreducedMeasurement.VerticalAngle, list2[i]);
				itpsreducedMeasurement.SdVerticalAngle += list6[i].VerticalAngleResidual * list6[i].VerticalAngleResidual;
				list6[i].SlopeDistanceResidual = list3[i] - ((ITPSMeasurement)itpsreducedMeasurement).SlopeDistance;
				itpsreducedMeasurement.SdSlopeDistance += list6[i].SlopeDistanceResidual * list6[i].SlopeDistanceResidual;
				list6[i].HorizontalDistanceResidual = list5[i] - ((ITPSMeasurement)itpsreducedMeasurement).HorizontalDistance;
				itpsreducedMeasurement.SdHorizontalDistance += list6[i].HorizontalDistanceResidual * list6[i].HorizontalDistanceResidual;
				list6[i].VerticalDistanceResidual = list4[i] - ((ITPSMeasurement)itpsreducedMeasurement).VerticalDistance;
				itpsreducedMeasurement.SdVerticalDistance += list6[i].VerticalDistanceResidual * list6[i].VerticalDistanceResidual;
			}
			// Divides by n, not n − 1. For example, distances 100.002 and 99.998 give mean
			// 100.000, residuals ±0.002, and sqrt(0.000008 / 2) = 0.002.
			itpsreducedMeasurement.SdHorizontalAngle = System.Math.Sqrt(itpsreducedMeasurement.SdHorizontalAngle / (double)num);
			itpsreducedMeasurement.SdVerticalAngle = System.Math.Sqrt(itpsreducedMeasurement.SdVerticalAngle / (double)num);
			itpsreducedMeasurement.SdSlopeDistance = System.Math.Sqrt(itpsreducedMeasurement.SdSlopeDistance / (double)num);
			itpsreducedMeasurement.SdHorizontalDistance = System.Math.Sqrt(itpsreducedMeasurement.SdHorizontalDistance / (double)num);
			itpsreducedMeasurement.SdVerticalDistance = System.Math.Sqrt(itpsreducedMeasurement.SdVerticalDistance / (double)num);
			
            // The reduced measurement is tied to this instrument setup before its date is derived.
            itpsreducedMeasurement.Source = tpsInstrumentSetup;
			itpsreducedMeasurement.DateTime = TPSReducedNumerics.GetDateTime(itpsreducedMeasurement);
			
            ITPSTarget itpstarget = itpsreducedMeasurement.Target as ITPSTarget;
			if (itpstarget != null)
			{
				// Existing reflector and height values on the target are kept; the ones found
				// above only fill a null reflector or NaN height.
				itpstarget.Reflector = (itpstarget.Reflector ?? itpsreflector);
				itpstarget.ReflectorHeight = 
                    double.IsNaN(itpstarget.ReflectorHeight) ? 
                        reflectorHeight : 
                        itpstarget.ReflectorHeight;
			}

			bool technicalPointUpdated = this.UpdateTechnicalPoint(tpsMeasureForesightTarget, num);
			// Both operands are already evaluated. The backsight always reports success at this
			// point, while a foresight reports the result of its technical point update.
			return isBacksight | technicalPointUpdated;
		}

		/// <summary>
		/// Recomputes the target position from the reduced measurement and writes it into the
		/// existing position object. Returns false when the measurement, position or horizontal
		/// distance is missing, or when the calculation fails.
		/// </summary>
		private bool UpdatePosition(ITPSMeasureForesightTarget tpsMeasureForesightTarget, int count)
		{
			if (tpsMeasureForesightTarget == null)
			{
				return false;
			}
			ITPSReducedMeasurement itpsreducedMeasurement = (ITPSReducedMeasurement)tpsMeasureForesightTarget.Reduced;
			if (itpsreducedMeasurement == null)
			{
				return false;
			}
			IPosition position = ((IMeasurement)itpsreducedMeasurement).TargetPosition();
			if (position == null)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("No position available for computation.", tpsMeasureForesightTarget);
				return false;
			}
			if (!((ITPSMeasurement)itpsreducedMeasurement).HasHorizontalDistance())
			{
				return false;
			}
			IPosition targetPosition = null;
			// The source technical point is converted to the local grid through the transformation
			// set provider before the target position is calculated from it.
			if (!((ITPSMeasurement)itpsreducedMeasurement).CalculateTargetPosition(Numerics.ToLocalGrid(this.transformationSetProvider, (ITechnicalPoint)((IMeasurement)itpsreducedMeasurement).SourceTechnicalPoint()), out targetPosition))
			{
				return false;
			}
			// Copying the coordinates keeps the same position instance, so anything holding it
			// sees the new values.
			position.X = targetPosition.X;
			position.Y = targetPosition.Y;
			position.Z = targetPosition.Z;
			// Without a quality object only the coordinates change.
			if (position.Quality == null)
			{
				return true;
			}
			return MeasureForesight.UpdateQuality(itpsreducedMeasurement, position, count);
		}

		/// <summary>
		/// Updates the target's technical point only when its role is TPSMeasured. Other roles are
		/// left untouched yet count as success.
		/// </summary>
		private bool UpdateTechnicalPoint(ITPSMeasureForesightTarget tpsMeasureForesightTarget, int count)
		{
			if (!tpsMeasureForesightTarget.IsActive)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("Target used as backsight: {0}", tpsMeasureForesightTarget);
				return true;
			}
			ITPSReducedMeasurement itpsreducedMeasurement = (ITPSReducedMeasurement)tpsMeasureForesightTarget.Reduced;
			if (itpsreducedMeasurement == null)
			{
				return false;
			}
			ITechnicalPoint technicalPoint = (ITechnicalPoint)((IMeasurement)itpsreducedMeasurement).TargetTechnicalPoint();
			if (technicalPoint == null)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("No technical point available in this observation: {0}", tpsMeasureForesightTarget);
				return false;
			}
			// A non-measured point is not an error here; it is logged and left unchanged.
			if (technicalPoint.PointRole != PointRole.TPSMeasured)
			{
				MeasureForesight.Logger.Warn<ITPSMeasureForesightTarget>("The technical point of this target is not a measured point: {0}", tpsMeasureForesightTarget);
				return true;
			}
			// The date and abstract point are set before the position, so they are updated even if
			// the position calculation then fails.
			technicalPoint.DateTime = TPSReducedNumerics.GetDateTime(itpsreducedMeasurement);
			technicalPoint.AbstractPoint = TPSMeasureForesightNumerics.GetAbstractPoint(tpsMeasureForesightTarget);
			return this.UpdatePosition(tpsMeasureForesightTarget, count);
		}

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Assigned as Source of every reduced measurement produced by Process.
		/// </summary>
		private readonly ITPSInstrumentSetup tpsInstrumentSetup;

		private readonly ITPSMeasureForesightApplication tpsMeasureForesightApplication;

		/// <summary>
		/// Passed to Numerics.ToLocalGrid in UpdatePosition.
		/// </summary>
		private readonly Lazy<ITransformationSetProvider> transformationSetProvider;
	}
}
