/*
 * Defines serializable GNSS records: a tracking status and an ambiguity status, each valid from a
 * start epoch for a time span; a cycle slip at one epoch; and ambiguity coverage percentages. Each
 * struct gives value equality in which floating-point fields are compared with MathPrecision
 * tolerance instead of exactly. The fields use short DataMember names such as "e" and "v". The
 * comparer at the end matches antenna calibrations by agency, correction kind and angular grid,
 * using the same 5-decimal precision in its equality and hash code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Records a tracking status that holds from StartEpoch until StartEpoch plus Validity.
	/// </summary>
	[Serializable]
	public struct GNSSTrackingStatus : IEquatable<GNSSTrackingStatus>
	{
		[DataMember(Name = "e")]
		public readonly GPSTime StartEpoch;

		[DataMember(Name = "s")]
		public readonly TrackingStatus Status;

		[DataMember(Name = "v")]
		public readonly TimeSpan Validity;

		public GNSSTrackingStatus(GPSTime epoch, TimeSpan valitity, TrackingStatus status)
		{
			StartEpoch = epoch;
			Validity = valitity;
			Status = status;
		}

		/// <summary>
		/// Computed on each read and not stored, so only StartEpoch and Validity are serialized; a
		/// zero Validity gives an end equal to the start.
		/// </summary>
		public GPSTime EndEpoch
		{
			get
			{
				return StartEpoch + Validity;
			}
		}

		/// <summary>
		/// StartEpoch is compared with null and by reference, so two records whose epochs are both
		/// null count as equal, while a null epoch never equals a non-null one.
		/// </summary>
		public bool Equals(GNSSTrackingStatus other)
		{
			return
				(ReferenceEquals(StartEpoch, other.StartEpoch) || StartEpoch != null && StartEpoch.Equals(other.StartEpoch)) &&
				Validity == other.Validity &&
				Status == other.Status;
		}

		public override bool Equals(object obj)
		{
			return obj is GNSSTrackingStatus && Equals((GNSSTrackingStatus)obj);
		}

		/// <summary>
		/// A null epoch adds 0; the factors 17 and 29 keep records that swap values between fields
		/// from producing the same sum.
		/// </summary>
		public override int GetHashCode()
		{
			return
				(StartEpoch != null ? StartEpoch.GetHashCode () : 0) +
				17 * Validity.GetHashCode () +
				29 * Status.GetHashCode ();
		}
	}

	/// <summary>
	/// Same interval shape as GNSSTrackingStatus, carrying a fix kind and a numeric ambiguity value
	/// in place of a tracking status.
	/// </summary>
	[Serializable]
	public struct GNSSAmbiguityStatus : IEquatable<GNSSAmbiguityStatus>
	{
		[DataMember(Name = "afk")]
		public readonly AmbiguityFixKind AmbiguityFixKind;

		[DataMember(Name = "av")]
		public readonly double AmbiguityValue;

		[DataMember(Name = "e")]
		public readonly GPSTime StartEpoch;

		[DataMember(Name = "v")]
		public readonly TimeSpan Validity;

		public GNSSAmbiguityStatus(GPSTime epoch, TimeSpan valitity, AmbiguityFixKind ambiguityFixKind, double ambiguityValue)
		{
			StartEpoch = epoch;
			Validity = valitity;
			AmbiguityFixKind = ambiguityFixKind;
			AmbiguityValue = ambiguityValue;
		}

		public GPSTime EndEpoch
		{
			get
			{
				return StartEpoch + Validity;
			}
		}

		/// <summary>
		/// AmbiguityValue is compared within MathPrecision.AlmostEqual tolerance, so two values
		/// that differ only by rounding still count as equal.
		/// </summary>
		public bool Equals(GNSSAmbiguityStatus other)
		{
			return
				(ReferenceEquals(StartEpoch, other.StartEpoch) || StartEpoch != null && StartEpoch.Equals(other.StartEpoch)) &&
				Validity == other.Validity &&
				AmbiguityFixKind == other.AmbiguityFixKind &&
				MathPrecision.AlmostEqual(AmbiguityValue, other.AmbiguityValue);
		}

		public override bool Equals(object obj)
		{
			return obj is GNSSAmbiguityStatus && Equals((GNSSAmbiguityStatus)obj);
		}

		/// <summary>
		/// AmbiguityValue is hashed with GetHashCodeWithError, the hashing counterpart of the
		/// tolerant comparison in Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return
				(StartEpoch != null ? StartEpoch.GetHashCode() : 0) +
				17 * Validity.GetHashCode() +
				29 * AmbiguityFixKind.GetHashCode() +
				17 * MathPrecision.GetHashCodeWithError(AmbiguityValue);
		}
	}

	/// <summary>
	/// A cycle slip belongs to one epoch and has no validity span, unlike the two status records
	/// above.
	/// </summary>
	[Serializable]
	public struct GNSSCycleSlip : IEquatable<GNSSCycleSlip>
	{
		[DataMember(Name = "k")]
		public readonly CycleSlipFlag CycleSlipFlag;

		[DataMember(Name = "v")]
		public readonly double CycleSlipValue;

		[DataMember(Name = "e")]
		public readonly GPSTime Epoch;

		public bool Equals(GNSSCycleSlip other)
		{
			return
				(ReferenceEquals(Epoch, other.Epoch) || Epoch != null && Epoch.Equals(other.Epoch)) &&
				CycleSlipFlag == other.CycleSlipFlag &&
				MathPrecision.AlmostEqual(CycleSlipValue, other.CycleSlipValue);
		}

		public override bool Equals(object obj)
		{
			return obj is GNSSCycleSlip && Equals((GNSSCycleSlip)obj);
		}

		public override int GetHashCode()
		{
			return
				(Epoch != null ? Epoch.GetHashCode () : 0) +
				17 * MathPrecision.GetHashCodeWithError(CycleSlipValue) +
				29 * CycleSlipFlag.GetHashCode ();
		}

		public GNSSCycleSlip(GPSTime epoch, CycleSlipFlag cycleSlipFlag, double cycleSlipValue)
		{
			Epoch = epoch;
			CycleSlipFlag = cycleSlipFlag;
			CycleSlipValue = cycleSlipValue;
		}
	}

	/// <summary>
	/// The four percentages are stored as given; the constructor does not check their range or that
	/// they add up to any total.
	/// </summary>
	[Serializable]
	public struct GNSSAmbiguityCoverage : IEquatable<GNSSAmbiguityCoverage>
	{
		[DataMember(Name = "fa")]
		public readonly double PercentageOfFixedAmbiguities;

		[DataMember(Name = "nfa")]
		public readonly double PercentageOfNotFixedAmbiguities;

		[DataMember(Name = "nfac")]
		public readonly double PercentageOfNotFixedAmbiguitiesWithContradiction;

		[DataMember(Name = "nfap")]
		public readonly double PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase;

		public GNSSAmbiguityCoverage(double percentageOfFixedAmbiguities, double percentageOfNotFixedAmbiguities, double percentageOfNotFixedAmbiguitiesWithContradiction, double percentageOfNotFixedAmbiguitiesBecasueOfMissingPhase)
		{
			PercentageOfFixedAmbiguities = percentageOfFixedAmbiguities;
			PercentageOfNotFixedAmbiguities = percentageOfNotFixedAmbiguities;
			PercentageOfNotFixedAmbiguitiesWithContradiction = percentageOfNotFixedAmbiguitiesWithContradiction;
			PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase = percentageOfNotFixedAmbiguitiesBecasueOfMissingPhase;
		}

		public bool Equals(GNSSAmbiguityCoverage other)
		{
			return
				MathPrecision.AlmostEqual(PercentageOfFixedAmbiguities, other.PercentageOfFixedAmbiguities) &&
				MathPrecision.AlmostEqual(PercentageOfNotFixedAmbiguities, other.PercentageOfNotFixedAmbiguities) &&
				MathPrecision.AlmostEqual(PercentageOfNotFixedAmbiguitiesWithContradiction, other.PercentageOfNotFixedAmbiguitiesWithContradiction) &&
				MathPrecision.AlmostEqual(PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase, other.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase);
		}

		public override bool Equals(object obj)
		{
			return obj is GNSSAmbiguityCoverage && Equals((GNSSAmbiguityCoverage)obj);
		}

		/// <summary>
		/// The distinct factors 1, 17, 29 and 31 weight the four fields, so the same numbers in a
		/// different order hash differently.
		/// </summary>
		public override int GetHashCode()
		{
			return
				(MathPrecision.GetHashCodeWithError(PercentageOfFixedAmbiguities)) +
				17 * MathPrecision.GetHashCodeWithError(PercentageOfNotFixedAmbiguities) +
				29 * MathPrecision.GetHashCodeWithError(PercentageOfNotFixedAmbiguitiesWithContradiction) +
				31 * MathPrecision.GetHashCodeWithError(PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase);
		}
	}

	[Serializable]
	public sealed class GNSSAntennaCalibrationSetComparer : IEqualityComparer<IGNSSAntennaCalibration>
	{
		#region Sinletone pattern

		/// <summary>
		/// Lazy builds the shared comparer on the first read of Instance and gives every later read
		/// the same object; the public constructor still allows separate instances.
		/// </summary>
		[NonSerialized]
		static readonly Lazy<GNSSAntennaCalibrationSetComparer> InstanceFactory = new Lazy<GNSSAntennaCalibrationSetComparer> ( () => new GNSSAntennaCalibrationSetComparer ());

		public static GNSSAntennaCalibrationSetComparer Instance
		{
			get { return InstanceFactory.Value; }
		}
		#endregion

		public bool Equals(IGNSSAntennaCalibration x, IGNSSAntennaCalibration y)
		{
			return AreEqual (x, y);
		}

		public GNSSAntennaCalibrationSetComparer() { }

		/// <summary>
		/// Each step multiplies the running hash by a prime and adds one field's hash: Agency first
		/// (0 when null), then CorrectionKind, then the four angles. The angles are hashed at the
		/// same 5 decimal places that AreEqual compares, so calibrations judged equal there also
		/// get equal hash codes here.
		/// </summary>
		public int GetHashCode(IGNSSAntennaCalibration obj)
		{
			if (obj == null)
				return 0;

			return
				(
					(
						(
							(
								(
									(
										17 * 29 + (obj.Agency?.GetHashCode () ?? 0)
									) * 31 + obj.CorrectionKind.GetHashCode ()
								) * 37 + MathPrecision.GetHashCodeInDecimalPlaces(obj.AzimuthInterval, 5)
							) * 17 + MathPrecision.GetHashCodeInDecimalPlaces(obj.ZenithInterval, 5)
						) * 23 + MathPrecision.GetHashCodeInDecimalPlaces(obj.MaxZenith, 5)
					) * 29 + MathPrecision.GetHashCodeInDecimalPlaces(obj.MinZenith, 5)
				);
		}


		/// <summary>
		/// The same reference, or two nulls, gives true, and a single null gives false. Otherwise
		/// Agency must match as an exact, case-sensitive string, and the angles must agree to 5
		/// decimal places under the NaN-aware helper.
		/// </summary>
		internal static bool AreEqual(IGNSSAntennaCalibration x, IGNSSAntennaCalibration y)
		{
			if (ReferenceEquals (x, y))
				return true;

			if (x == null || y == null)
				return false;

			return
				string.Equals(x.Agency, y.Agency) &&
				x.CorrectionKind == y.CorrectionKind &&
				MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.AzimuthInterval, y.AzimuthInterval, 5) &&
				MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.ZenithInterval, y.ZenithInterval, 5) &&
				MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.MaxZenith, y.MaxZenith, 5) &&
				MathPrecision.AlmostEqualInDecimalPlacesNaNAware(x.MinZenith, y.MinZenith, 5);
		}
	}
}
