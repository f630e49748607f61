namespace Alrinor.Sprout.Persistence.Settings
{
	using System;
	using Alrinor.Sprout.Dom.Adjustment;
	using Alrinor.Sprout.Utility;
	using System.Collections;
	using System.Collections.Generic;
	using Alrinor.Sprout.Dom;

	/// <summary>
	/// Class to compare AdjustmentSettings.
	/// </summary>
	[Serializable]
	public sealed class AdjustmentSettingsComparer : IEqualityComparer<AdjustmentSettings>
	{
		/// <summary>
		/// Lazy&lt;T&gt; built this way is thread-safe, so only one shared instance is ever
		/// created.
		/// </summary>
		private static readonly Lazy<AdjustmentSettingsComparer> instanceLazy = new Lazy<AdjustmentSettingsComparer>(() => new AdjustmentSettingsComparer());

		/// <summary>
		/// Standard instance of the comparer.
		/// </summary>
		public static AdjustmentSettingsComparer Instance
		{
			get
			{
				return AdjustmentSettingsComparer.instanceLazy.Value;
			}
		}

		/// <summary>
		/// Reflective object equality comparision. Case-sensitive.
		/// </summary>
		/// <param name="x">First <see cref="AdjustmentSettings"/> to compare.</param>
		/// <param name="y">Second <see cref="AdjustmentSettings"/> to compare.</param>
		/// <returns><see langword="true"/> if the specified <see cref="AdjustmentSettings"/> are equal; otherwise, <see langword="false"/>.</returns>
		public bool Equals(AdjustmentSettings x, AdjustmentSettings y)
		{
			// Also covers both arguments being null.
			if (Object.ReferenceEquals(x, y))
			{
				return true;
			}

			// Casting to object avoids any == overload on AdjustmentSettings.
			if (((object)x) == null || ((object)y) == null)
			{
				return false;
			}

			// Each field uses its own Equals. A field added here must also be added to
			// GetHashCode, or equal objects could get different hashes.
			return x.AposteriorySigmaZero.Equals(y.AposteriorySigmaZero)
				&& x.AposterioriUsage.Equals(y.AposterioriUsage)
				&& x.CentringAndHeightErrorConfidencePercent.Equals(y.CentringAndHeightErrorConfidencePercent)
				&& x.CentringAndHeightErrorUsage.Equals(y.CentringAndHeightErrorUsage)
				&& x.ConfidencePercentInclinationChecks.Equals(y.ConfidencePercentInclinationChecks)
				&& x.DirectionAprioriStdDev.Equals(y.DirectionAprioriStdDev)
				&& x.DistanceAprioriStdDev.Equals(y.DistanceAprioriStdDev)
				&& x.CentringAprioriStdDev.Equals(y.CentringAprioriStdDev)
				&& x.HeightAprioriStdDev.Equals(y.HeightAprioriStdDev)
				&& x.LevelOfSignificance.Equals(y.LevelOfSignificance)
				&& x.LeveringAprioriStdDev.Equals(y.LeveringAprioriStdDev)
				&& x.MaximumNumberOfOutliers.Equals(y.MaximumNumberOfOutliers)
				&& x.PowerOfTest.Equals(y.PowerOfTest)
				&& x.StandardDeviationUsage.Equals(y.StandardDeviationUsage)
				&& x.StationBeta1.Equals(y.StationBeta1)
				&& x.StationBeta2.Equals(y.StationBeta2)
				&& x.StationBeta3.Equals(y.StationBeta3)
				&& x.KnownStationStochasticsKind.Equals(y.KnownStationStochasticsKind);
		}

		/// <summary>
		/// Reflective object hash generation.
		/// </summary>
		/// <param name="obj">The <see cref="AdjustmentSettings"/> for which a hash code is to be returned.</param>
		/// <returns>A hash code for the specified <see cref="AdjustmentSettings"/>.</returns>
		public int GetHashCode(AdjustmentSettings obj)
		{
			// Null hashes to 0, matching Equals, which treats two nulls as equal.
			if (obj == null)
			{
				return 0;
			}

			// XOR ignores field order, and equal hashes cancel: if StationBeta1 and StationBeta2
			// both hash to 7, together they add 7 ^ 7 = 0. Collisions are therefore likely, but
			// equality is still decided by Equals.
			return obj.AposteriorySigmaZero.GetHashCode()
				^ (int)obj.AposterioriUsage.GetHashCode()
				^ obj.CentringAndHeightErrorConfidencePercent.GetHashCode()
				^ (int)obj.CentringAndHeightErrorUsage.GetHashCode()
				^ obj.ConfidencePercentInclinationChecks.GetHashCode()
				^ obj.DirectionAprioriStdDev.GetHashCode()
				^ obj.DistanceAprioriStdDev.GetHashCode()
				^ obj.CentringAprioriStdDev.GetHashCode()
				^ obj.HeightAprioriStdDev.GetHashCode()
				^ obj.LevelOfSignificance.GetHashCode()
				^ obj.LeveringAprioriStdDev.GetHashCode()
				^ obj.MaximumNumberOfOutliers
				^ (int)obj.PowerOfTest.GetHashCode()
				^ (int)obj.StandardDeviationUsage.GetHashCode()
				^ obj.StationBeta1.GetHashCode()
				^ obj.StationBeta2.GetHashCode()
				^ obj.StationBeta3.GetHashCode()
				^ (int)obj.KnownStationStochasticsKind.GetHashCode();
		}
	}
}
