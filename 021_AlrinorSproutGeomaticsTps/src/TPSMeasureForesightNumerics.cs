/*
 * Turns total-station foresight observations, each holding an optional face-one and face-two
 * measurement, into single reduced values: angles, distances, height difference, azimuth and angle
 * right, plus a signed face-one/face-two difference where both faces exist. Each public reducer
 * takes an ObservationKind: Undefined yields NaN, One uses face one alone, and any other kind
 * falls through to a private overload that combines whatever faces are present. Counting helpers
 * and GetIsUsingFaceTwo inspect a target's observation list. The Reset family clears reduced
 * values, standard deviations, residuals and face differences across an application's targets and
 * sets back to NaN.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

using Angle = Alrinor.Sprout.Math.Units.Angle;

namespace Alrinor.Sprout.Geomatics.Tps
{
	public abstract class TPSMeasureForesightNumerics
	{
		/// <summary>
		/// With no kind given, whichever faces exist are used. A lone face two is converted with
		/// Numerics.HorizontalAngleToFaceOne. A lone face one is returned as is. Both faces give
		/// the reduced mean horizontal angle, shifted by face one's InstrumentSetupDeltaAngleRight
		/// unless that delta is NaN. Returns NaN only when both faces are null.
		/// </summary>
		public static double AngleRight( ITPSMeasureForesightObservation observation )
		{
			double horizontalAngleFaceDifference;

			if ( observation == null ) {
				throw new ArgumentNullException( "observation" );
			}

			if ( observation.FaceOne == null ) {
				if ( observation.FaceTwo == null ) {
					return double.NaN;
				}
				else {
					return Numerics.HorizontalAngleToFaceOne( observation.FaceTwo.AngleRight() );
				}
			}
			else {
				if ( observation.FaceTwo == null ) {
					return observation.FaceOne.AngleRight();
				}
				else {
					// The setup delta is read from face one only. In both branches the face
					// difference returned through the out parameter is discarded here.
					var instrumentSetupDeltaAngleRight = observation.FaceOne.InstrumentSetupDeltaAngleRight();
					return
						double.IsNaN( instrumentSetupDeltaAngleRight ) ?
						ReduceHorizontalAngle( observation, out horizontalAngleFaceDifference ) :
						Angle.Add( ReduceHorizontalAngle( observation, out horizontalAngleFaceDifference ), instrumentSetupDeltaAngleRight );
				}
			}
		}

		/// <summary>
		/// For kind One, face two is ignored even when present, and a missing face one gives NaN
		/// rather than falling back to face two. Every kind other than Undefined and One, including
		/// OneAndTwo, goes to the kind-free overload.
		/// </summary>
		public static double AngleRight( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.AngleRight();

				default:
					return AngleRight( tpsMeasureForesightObservation );
			}
		}

		/// <summary>
		/// The azimuth comes from whichever face exists. With both faces, Angle.Mean combines the
		/// two azimuths instead of a plain average. Face two's azimuth is used without any
		/// conversion to face one. NaN is returned when neither face is present.
		/// </summary>
		public static double Azimuth( ITPSMeasureForesightObservation observation )
		{
			if ( observation == null ) {
				throw new ArgumentNullException( "observation" );
			}

			if ( observation.FaceOne == null ) {
				if ( observation.FaceTwo == null ) {
					return double.NaN;
				}
				else {
					return observation.FaceTwo.Azimuth();
				}
			}
			else {
				if ( observation.FaceTwo == null ) {
					return observation.FaceOne.Azimuth();
				}
				else {
					return Angle.Mean( observation.FaceOne.Azimuth(), observation.FaceTwo.Azimuth() );
				}
			}
		}

		/// <summary>
		/// Follows the same kind dispatch as the AngleRight overload that takes a kind. Undefined
		/// gives NaN, One reads face one only, and anything else defers to the two-face azimuth
		/// above.
		/// </summary>
		public static double Azimuth( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.Azimuth();

				default:
					return Azimuth( tpsMeasureForesightObservation );
			}
		}

		/// <summary>
		/// A null target or an empty list gives 0. Null entries and inactive observations are
		/// skipped, and face two plays no part in the count.
		/// </summary>
		public static int CountActiveFaceOneMeasurements( ITPSMeasureForesightTarget target )
		{
			if ( target == null ) {
				return 0;
			}

			if ( target.Observations.Count == 0 ) {
				return 0;
			}

			return target.Observations.Count( obs => obs != null && obs.IsActive && obs.FaceOne != null );
		}

		/// <summary>
		/// Mirrors CountActiveFaceOneMeasurements but counts active observations whose face two is
		/// present, whether or not face one exists.
		/// </summary>
		public static int CountActiveFaceTwoMeasurements( ITPSMeasureForesightTarget target )
		{
			if ( target == null ) {
				return 0;
			}

			if ( target.Observations.Count == 0 ) {
				return 0;
			}

			return target.Observations.Count( obs => obs != null && obs.IsActive && obs.FaceTwo != null );
		}

		/// <summary>
		/// A set counts only when it is active and complete for the mode. With usesFaceTwo it needs
		/// both faces; otherwise face one alone is enough, giving the same result as
		/// CountActiveFaceOneMeasurements.
		/// </summary>
		public static int CountActiveSets( ITPSMeasureForesightTarget target, bool usesFaceTwo )
		{
			if ( target == null ) {
				return 0;
			}

			if ( target.Observations.Count == 0 ) {
				return 0;
			}

			if ( usesFaceTwo ) {
				return target.Observations.Count( obs => obs != null && obs.IsActive && obs.FaceOne != null && obs.FaceTwo != null );
			}
			else {
				return target.Observations.Count( obs => obs != null && obs.IsActive && obs.FaceOne != null );
			}
		}

		/// <summary>
		/// Unlike the counters, a null target throws here. The result is true when any observation,
		/// active or not, carries a face-two measurement. Null entries are tolerated through the
		/// null-conditional access, and an empty list gives false.
		/// </summary>
		public static bool GetIsUsingFaceTwo( ITPSMeasureForesightTarget tpsSetsOfAnglesTarget )
		{
			if ( tpsSetsOfAnglesTarget == null ) {
				throw new ArgumentNullException( "tpsSetsOfAnglesTarget" );
			}

			if ( tpsSetsOfAnglesTarget.Observations.Count != 0 ) {
				return tpsSetsOfAnglesTarget.Observations.Any( obs => obs?.FaceTwo != null );
			}

			return false;
		}

		/// <summary>
		/// Uses the usual kind dispatch. The two-face path averages the faces' HeightDifference
		/// values and, unlike the other reducers, reports no face difference.
		/// </summary>
		public static double ReduceHeightDifference( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.HeightDifference();

				default:
					return ReduceHeightDifference( tpsMeasureForesightObservation );
			}
		}

		/// <summary>
		/// The out difference is preset to NaN, so the Undefined and One paths always report NaN.
		/// Only the default path can overwrite it, through the two-face reduction.
		/// </summary>
		public static double ReduceHorizontalAngle( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind, out double horizontalAngleFaceDifference )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			horizontalAngleFaceDifference = double.NaN;

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.HorizontalAngle;

				default:
					return ReduceHorizontalAngle( tpsMeasureForesightObservation, out horizontalAngleFaceDifference );
			}
		}

		/// <summary>
		/// Kind One returns face one's raw HorizontalDistance. Other kinds except Undefined average
		/// the faces and report face two minus face one as the difference.
		/// </summary>
		public static double ReduceHorizontalDistance( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind, out double horizontalDistanceFaceDifference )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			horizontalDistanceFaceDifference = double.NaN;

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.HorizontalDistance;

				default:
					return ReduceHorizontalDistance( tpsMeasureForesightObservation, out horizontalDistanceFaceDifference );
			}
		}

		/// <summary>
		/// Same shape as ReduceHorizontalDistance, applied to SlopeDistance. The difference stays
		/// NaN unless both faces exist and the kind reaches the default branch.
		/// </summary>
		public static double ReduceSlopeDistance( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind, out double slopeDistanceFaceDifference )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			slopeDistanceFaceDifference = double.NaN;

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.SlopeDistance;

				default:
					return ReduceSlopeDistance( tpsMeasureForesightObservation, out slopeDistanceFaceDifference );
			}
		}

		/// <summary>
		/// Kind One returns face one's VerticalAngle unchanged. The default path converts a lone
		/// face two to face one, or combines both faces as described in the private overload.
		/// </summary>
		public static double ReduceVerticalAngle( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind, out double verticalAngleFaceDifference )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			verticalAngleFaceDifference = double.NaN;

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.VerticalAngle;

				default:
					return ReduceVerticalAngle( tpsMeasureForesightObservation, out verticalAngleFaceDifference );
			}
		}

		public static ObservationKind ToObservationKind( FaceKind faceKind )
		{
			switch ( faceKind ) {
				case FaceKind.One:
					return ObservationKind.One;

				case FaceKind.Two:
				// A mean is reduced from both faces, so Mean maps to OneAndTwo. ToFaceKind does not
				// reverse this and never yields Mean.
				case FaceKind.Mean:
					return ObservationKind.OneAndTwo;

				default:
					return ObservationKind.Undefined;
			}
		}

		/// <summary>
		/// Adds the observation's measurements to the composite only when the composite is
		/// non-null, the observation is active and face one exists. The observation itself must be
		/// non-null because IsActive is read without a check. For OneAndTwo a missing face two
		/// stops the call before anything, even face one, is added.
		/// </summary>
		internal static void AddMeasurement( ICompositeMeasurement compositeMeasurement, ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind )
		{
			if ( compositeMeasurement == null ) {
				return;
			}

			if ( !tpsMeasureForesightObservation.IsActive ) {
				return;
			}

			if ( tpsMeasureForesightObservation.FaceOne == null ) {
				return;
			}

			if ( observationKind == ObservationKind.OneAndTwo && tpsMeasureForesightObservation.FaceTwo == null ) {
				return;
			}

			var faceOneMeasurement = tpsMeasureForesightObservation.FaceOne;

			// Membership is judged by EntityIdComparer, so calling again with the same observation
			// adds no duplicates even if the list holds a different instance with the same id.
			if ( !compositeMeasurement.Measurements.Contains( faceOneMeasurement, EntityIdComparer<IMeasurement>.Instance ) ) {
				compositeMeasurement.Measurements.Add( faceOneMeasurement );
			}

			if ( observationKind == ObservationKind.OneAndTwo ) {
				var faceTwoMeasurement = tpsMeasureForesightObservation.FaceTwo;

				if ( !compositeMeasurement.Measurements.Contains( faceTwoMeasurement, EntityIdComparer<IMeasurement>.Instance ) ) {
					compositeMeasurement.Measurements.Add( faceTwoMeasurement );
				}
			}
		}

		/// <summary>
		/// Picks the first non-null observation that has at least one face, ignoring IsActive. Face
		/// one is preferred over face two, and the point comes from that measurement's
		/// TargetAbstractPoint. Null or empty input gives null.
		/// </summary>
		internal static IAbstractPoint GetAbstractPoint( ITPSMeasureForesightTarget tpsMeasureForesightTarget )
		{
			if ( tpsMeasureForesightTarget == null ) {
				return null;
			}

			if ( tpsMeasureForesightTarget.Observations.Count == 0 ) {
				return null;
			}

			var observation = tpsMeasureForesightTarget.Observations.FirstOrDefault( obs => obs != null && ( obs.FaceOne != null || obs.FaceTwo != null ) );

			if ( observation == null ) {
				return null;
			}

			var tpsMeasurement = observation.FaceOne;

			if ( tpsMeasurement == null ) {
				tpsMeasurement = observation.FaceTwo;
			}

			if ( tpsMeasurement == null ) {
				return null;
			}

			return tpsMeasurement.TargetAbstractPoint();
		}

		/// <summary>
		/// Same dispatch as the other reducers, for VerticalDistance. It is internal while its
		/// siblings are public.
		/// </summary>
		internal static double ReduceVerticalDistance( ITPSMeasureForesightObservation tpsMeasureForesightObservation, ObservationKind observationKind, out double verticalDistanceFaceDifference )
		{
			if ( tpsMeasureForesightObservation == null ) {
				throw new ArgumentNullException( "tpsMeasureForesightObservation" );
			}

			verticalDistanceFaceDifference = double.NaN;

			switch ( observationKind ) {
				case ObservationKind.Undefined:
					return double.NaN;

				case ObservationKind.One:
					if ( tpsMeasureForesightObservation.FaceOne == null ) {
						return double.NaN;
					}
					return tpsMeasureForesightObservation.FaceOne.VerticalDistance;

				default:
					return ReduceVerticalDistance( tpsMeasureForesightObservation, out verticalDistanceFaceDifference );
			}
		}

		/// <summary>
		/// A null application or a null Foresights collection ends the call. Otherwise every target
		/// from MeasureForesightTargets is cleared first, then the observations of each set in
		/// Sets. The same observationKind is passed down to decide whether face differences
		/// survive.
		/// </summary>
		internal static void Reset( ITPSMeasureForesightApplication tpsMeasureForesightApplication, ObservationKind observationKind )
		{
			var tpsMeasureForesightTargets = tpsMeasureForesightApplication?.Foresights;

			if ( tpsMeasureForesightTargets == null ) {
				return;
			}

			foreach ( var ct in tpsMeasureForesightApplication.MeasureForesightTargets() ) {
				Reset( ct, observationKind );
			}

			foreach ( var tpsMeasureForesight in tpsMeasureForesightApplication.Sets ) {
				ResetSetStatistics( tpsMeasureForesight, observationKind );
			}
		}

		/// <summary>
		/// Maps the two-face kind to FaceKind.Two, so ToObservationKind(FaceKind.Two) round-trips.
		/// Undefined and any unlisted kind give FaceKind.Undefined.
		/// </summary>
		internal static FaceKind ToFaceKind( ObservationKind observationKind )
		{
			switch ( observationKind ) {
				case ObservationKind.One:
					return FaceKind.One;

				case ObservationKind.OneAndTwo:
					return FaceKind.Two;

				default:
					return FaceKind.Undefined;
			}
		}

		/// <summary>
		/// Takes object and pattern-matches. Anything that is not an observation, null included,
		/// throws ArgumentNullException. Both faces give the arithmetic mean, for example 1.204 and
		/// 1.198 reduce to 1.201. A single face is returned as is.
		/// </summary>
		private static double ReduceHeightDifference( object tpsMeasureForesightObservation )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				if ( tpsMeasureForesightObservation0.FaceOne == null ) {
					// ReSharper disable once ConvertIfStatementToReturnStatement
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						return double.NaN;
					}
					else {
						return tpsMeasureForesightObservation0.FaceTwo.HeightDifference();
					}
				}
				else {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						return tpsMeasureForesightObservation0.FaceOne.HeightDifference();
					}
					else {
						return (tpsMeasureForesightObservation0.FaceOne.HeightDifference() + tpsMeasureForesightObservation0.FaceTwo.HeightDifference()) / 2.0;
					}
				}
			}

			throw new ArgumentNullException( "tpsMeasureForesightObservation" );
		}

		/// <summary>
		/// A lone face two is converted to face one before being returned. With both faces, face
		/// two is converted first so the two readings are comparable; the mean then comes from
		/// Angle.Mean and the signed difference from Angle.RelativeDifferenceWithSign, taken
		/// between the converted face two and face one. The difference is NaN whenever a face is
		/// missing.
		/// </summary>
		private static double ReduceHorizontalAngle( object tpsMeasureForesightObservation, out double horizontalAngleFaceDifference )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				if ( tpsMeasureForesightObservation0.FaceOne == null ) {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						horizontalAngleFaceDifference = double.NaN;
						return double.NaN;
					}
					else {
						horizontalAngleFaceDifference = double.NaN;
						return Numerics.HorizontalAngleToFaceOne( tpsMeasureForesightObservation0.FaceTwo.HorizontalAngle );
					}
				}
				else {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						horizontalAngleFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceOne.HorizontalAngle;
					}
					else {
						var faceOneHa = tpsMeasureForesightObservation0.FaceOne.HorizontalAngle;
						var adjustedFaceTwoHa = Numerics.HorizontalAngleToFaceOne( tpsMeasureForesightObservation0.FaceTwo.HorizontalAngle );
						horizontalAngleFaceDifference = Angle.RelativeDifferenceWithSign( adjustedFaceTwoHa, faceOneHa );
						return Angle.Mean( faceOneHa, adjustedFaceTwoHa );
					}
				}
			}

			throw new ArgumentNullException( "tpsMeasureForesightObservation" );
		}

		/// <summary>
		/// Distances need no face conversion. With both faces the result is their mean and the
		/// difference is face two minus face one, for example 100.004 and 100.000 give 100.002 and
		/// -0.004.
		/// </summary>
		private static double ReduceHorizontalDistance( object tpsMeasureForesightObservation, out double horizontalDistanceFaceDifference )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				if ( tpsMeasureForesightObservation0.FaceOne == null ) {
					// ReSharper disable once ConvertIfStatementToReturnStatement
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						horizontalDistanceFaceDifference = double.NaN;
						return double.NaN;
					}
					else {
						horizontalDistanceFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceTwo.HorizontalDistance;
					}
				}
				else {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						horizontalDistanceFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceOne.HorizontalDistance;
					}
					else {
						var faceOneHd = tpsMeasureForesightObservation0.FaceOne.HorizontalDistance;
						var faceTwoHd = tpsMeasureForesightObservation0.FaceTwo.HorizontalDistance;
						horizontalDistanceFaceDifference = faceTwoHd - faceOneHd;
						return (faceOneHd + faceTwoHd) / 2.0;
					}
				}
			}

			throw new ArgumentNullException( "tpsMeasureForesightObservation" );
		}

		/// <summary>
		/// Identical to the horizontal-distance reduction but on SlopeDistance. A lone face is
		/// returned unchanged and the difference then stays NaN.
		/// </summary>
		private static double ReduceSlopeDistance( object tpsMeasureForesightObservation, out double slopeDistanceFaceDifference )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				if ( tpsMeasureForesightObservation0.FaceOne == null ) {
					// ReSharper disable once ConvertIfStatementToReturnStatement
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						slopeDistanceFaceDifference = double.NaN;
						return double.NaN;
					}
					else {
						slopeDistanceFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceTwo.SlopeDistance;
					}
				}
				else {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						slopeDistanceFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceOne.SlopeDistance;
					}
					else {
						var faceOneSd = tpsMeasureForesightObservation0.FaceOne.SlopeDistance;
						var faceTwoSd = tpsMeasureForesightObservation0.FaceTwo.SlopeDistance;
						slopeDistanceFaceDifference = faceTwoSd - faceOneSd;
						return (faceOneSd + faceTwoSd) / 2.0;
					}
				}
			}

			throw new ArgumentNullException( "tpsMeasureForesightObservation" );
		}

		/// <summary>
		/// A lone face two goes through Numerics.VerticalAngleToFaceOne, while a lone face one is
		/// returned unconverted.
		/// </summary>
		private static double ReduceVerticalAngle( object tpsMeasureForesightObservation, out double verticalAngleFaceDifference )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				if ( tpsMeasureForesightObservation0.FaceOne == null ) {
					// ReSharper disable once ConvertIfStatementToReturnStatement
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						verticalAngleFaceDifference = double.NaN;
						return double.NaN;
					}
					else {
						verticalAngleFaceDifference = double.NaN;
						return Numerics.VerticalAngleToFaceOne( tpsMeasureForesightObservation0.FaceTwo.VerticalAngle );
					}
				}
				else {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						verticalAngleFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceOne.VerticalAngle;
					}
					else {
						// Both readings are first normalised with ToVerticalAngle in radians, so
						// the sum and the mean below work on comparable values.
						var faceOneVa = tpsMeasureForesightObservation0.FaceOne.VerticalAngle.ToVerticalAngle( AngularUnit.Radians );
						var faceTwoVa = tpsMeasureForesightObservation0.FaceTwo.VerticalAngle.ToVerticalAngle( AngularUnit.Radians );
						// For paired zenith readings the two faces ideally sum to a full circle,
						// so the difference measures how far V1 + V2 departs from 2π. For example
						// V1 = 1.5 and V2 = 2π − 1.498 sum to 2π + 0.002, a departure of 0.002.
						// The returned mean (2π + V1 − V2) / 2 is (2π + 1.5 − 2π + 1.498) / 2 =
						// 1.499.
						verticalAngleFaceDifference = Angle.RelativeDifferenceWithSign( 2.0 * System.Math.PI, faceOneVa + faceTwoVa );
						return ( ( 2.0 * System.Math.PI + faceOneVa - faceTwoVa ) / 2.0 ).ToVerticalAngle( AngularUnit.Radians );
					}
				}
			}

			throw new ArgumentNullException( "tpsMeasureForesightObservation" );
		}

		/// <summary>
		/// Works like the distance reductions, on VerticalDistance. With both faces the result is
		/// their mean, and the signed difference is face two minus face one.
		/// </summary>
		private static double ReduceVerticalDistance( object tpsMeasureForesightObservation, out double verticalDistanceFaceDifference )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				if ( tpsMeasureForesightObservation0.FaceOne == null ) {
					// ReSharper disable once ConvertIfStatementToReturnStatement
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						verticalDistanceFaceDifference = double.NaN;
						return double.NaN;
					}
					else {
						verticalDistanceFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceTwo.VerticalDistance;
					}
				}
				else {
					if ( tpsMeasureForesightObservation0.FaceTwo == null ) {
						verticalDistanceFaceDifference = double.NaN;
						return tpsMeasureForesightObservation0.FaceOne.VerticalDistance;
					}
					else {
						var faceOneVd = tpsMeasureForesightObservation0.FaceOne.VerticalDistance;
						var faceTwoVd = tpsMeasureForesightObservation0.FaceTwo.VerticalDistance;
						verticalDistanceFaceDifference = faceTwoVd - faceOneVd;
						return (faceOneVd + faceTwoVd) / 2.0;
					}
				}
			}

			throw new ArgumentNullException( "tpsMeasureForesightObservation" );
		}

		/// <summary>
		/// Clears the target's reduced measurement when there is one, then the statistics of each
		/// observation. A non-target argument is ignored silently rather than throwing.
		/// </summary>
		private static void Reset( object tpsMeasureForesightTarget, ObservationKind observationKind )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightTarget is ITPSMeasureForesightTarget tpsMeasureForesightTarget0 ) {
				if ( tpsMeasureForesightTarget0.Reduced != null ) {
					Reset( tpsMeasureForesightTarget0.Reduced );
				}

				foreach ( var obs in tpsMeasureForesightTarget0.Observations ) {
					ResetStatistics( obs, observationKind );
				}
			}
		}

		/// <summary>
		/// Standard deviations are cleared first, then the five reduced values, so the whole
		/// reduced record reads NaN afterwards.
		/// </summary>
		private static void Reset( object tpsReducedMeasurement )
		{
			if ( tpsReducedMeasurement is ITPSReducedMeasurement tpsReducedMeasurement0 ) {
				ResetStatistics( tpsReducedMeasurement0 );

				tpsReducedMeasurement0.HorizontalAngle = double.NaN;
				tpsReducedMeasurement0.VerticalAngle = double.NaN;

				tpsReducedMeasurement0.HorizontalDistance = double.NaN;
				tpsReducedMeasurement0.SlopeDistance = double.NaN;
				tpsReducedMeasurement0.VerticalDistance = double.NaN;
			}
		}

		/// <summary>
		/// The five residuals are always cleared. The face differences survive when the kind is
		/// OneAndTwo and are set to NaN for any other kind. Null or non-observation arguments are
		/// skipped.
		/// </summary>
		private static void ResetStatistics( object tpsMeasureForesightObservation, ObservationKind observationKind )
		{
			// ReSharper disable once PatternAlwaysOfType
			if ( tpsMeasureForesightObservation is ITPSMeasureForesightObservation tpsMeasureForesightObservation0 ) {
				tpsMeasureForesightObservation0.HorizontalAngleResidual = double.NaN;
				tpsMeasureForesightObservation0.VerticalAngleResidual = double.NaN;

				tpsMeasureForesightObservation0.HorizontalDistanceResidual = double.NaN;
				tpsMeasureForesightObservation0.SlopeDistanceResidual = double.NaN;
				tpsMeasureForesightObservation0.VerticalDistanceResidual = double.NaN;

				if ( observationKind != ObservationKind.OneAndTwo ) {
					tpsMeasureForesightObservation0.HorizontalAngleFaceDifference = double.NaN;
					tpsMeasureForesightObservation0.VerticalAngleFaceDifference = double.NaN;

					tpsMeasureForesightObservation0.HorizontalDistanceFaceDifference = double.NaN;
					tpsMeasureForesightObservation0.SlopeDistanceFaceDifference = double.NaN;
					tpsMeasureForesightObservation0.VerticalDistanceFaceDifference = double.NaN;
				}
			}
		}

		/// <summary>
		/// Only the five standard-deviation fields are touched. The reduced values are cleared
		/// separately in Reset.
		/// </summary>
		private static void ResetStatistics( object tpsReducedMeasurement )
		{
			if ( tpsReducedMeasurement is ITPSReducedMeasurement tpsReducedMeasurement0 ) {
				tpsReducedMeasurement0.SdHorizontalAngle = double.NaN;
				tpsReducedMeasurement0.SdVerticalAngle = double.NaN;

				tpsReducedMeasurement0.SdHorizontalDistance = double.NaN;
				tpsReducedMeasurement0.SdSlopeDistance = double.NaN;
				tpsReducedMeasurement0.SdVerticalDistance = double.NaN;
			}
		}

		/// <summary>
		/// A null set is skipped. Any other argument is cast straight to ITPSMeasureForesight, with
		/// no pattern match, before its observations are cleared with the same kind rule as the
		/// targets.
		/// </summary>
		private static void ResetSetStatistics( object tpsMeasureForesight, ObservationKind observationKind )
		{
			if ( tpsMeasureForesight == null ) {
				return;
			}
			foreach ( var obs in ( ( ITPSMeasureForesight ) tpsMeasureForesight ).Observations ) {
				ResetStatistics( obs, observationKind );
			}
		}
	}
}
