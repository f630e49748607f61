namespace Alrinor.Sprout.Dom
{
  using System;
  using System.Linq;

  using Alrinor.Sprout.Dom.Gnss;

  /// <summary>
  /// Provides extension methods for the <see cref="IGNSSAntenna"/> interface.
  /// </summary>
  public static class GNSSAntennaExtensions
  {
    /// <summary>
    /// Tries to merge the calibrations of <paramref name="other"/> into <paramref name="gnssAntenna"/>.
    /// Both antennas must have the same IGS name (case ignored). A calibration counts as already held when
    /// the antenna has one of the same correction kind and method; with
    /// <paramref name="strictCalibrationSetComparison"/> the agency and calibration date must match too.
    /// </summary>
    /// <param name="gnssAntenna">The antenna that takes in the calibrations.</param>
    /// <param name="other">The antenna whose calibrations are merged.</param>
    /// <param name="strictCalibrationSetComparison">Whether calibrations are compared in full.</param>
    /// <param name="alreadyExists">Set to <c>true</c> when the antenna already holds every calibration of <paramref name="other"/>.</param>
    /// <returns><c>true</c> if at least one calibration was added; otherwise <c>false</c>.</returns>
    public static bool TryMergeCalibration(this IGNSSAntenna gnssAntenna, IGNSSAntenna other, bool strictCalibrationSetComparison, ref bool alreadyExists)
    {
      if (gnssAntenna == null)
        throw new ArgumentNullException(nameof(gnssAntenna));
      if (other == null)
        throw new ArgumentNullException(nameof(other));

      if (!string.Equals(gnssAntenna.IGSName, other.IGSName, StringComparison.OrdinalIgnoreCase))
        return false;

      var missing = other.Calibrations
        .Where(c => c != null && !gnssAntenna.Calibrations.Any(own => own != null && IsSameCalibration(own, c, strictCalibrationSetComparison)))
        .ToList();
      if (missing.Count == 0)
      {
        alreadyExists = true;
        return false;
      }

      gnssAntenna.Calibrations.AddRange(missing);
      return true;
    }

    private static bool IsSameCalibration(IGNSSAntennaCalibration a, IGNSSAntennaCalibration b, bool strict)
    {
      return a.CorrectionKind == b.CorrectionKind && a.Method == b.Method
        && (!strict || (string.Equals(a.Agency, b.Agency, StringComparison.Ordinal) && a.Calibrated == b.Calibrated));
    }
  }
}
