using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
  /// <summary>
  /// Conversion Methods
  /// </summary>
  [ExcludeFromCodeCoverage]
  public static class Conversion
  {
    /// <summary>
    /// Convert Station to Horizontal Point Of Interest Label string
    /// </summary>
    /// <param name="pointOfInterest">Station point of interest</param>
    /// <param name="infrastructureSettings">IInfrastructure settings</param>
    /// <returns>Station Point of interest's horizontal label </returns>
    public static string ToHorizontalPointOfInterestLabelString(this PointOfInterest pointOfInterest, IInfrastructureSettings infrastructureSettings)
    {
      // Checked before the lookup so a missing settings object fails with an argument error naming
      // the parameter instead of a null reference.
      if (infrastructureSettings == null)
      {
        throw new ArgumentNullException(nameof(infrastructureSettings));
      }

      string label;

      // A point of interest with no configured horizontal name yields an empty label rather than
      // an error, so callers never see a missing-key exception.
      if (!infrastructureSettings.HorizontalPointsOfInterest.TryGetValue(pointOfInterest, out label))
      {
        return string.Empty;
      }

      return label;
    }

    /// <summary>
    /// Converts to station label.
    /// </summary>
    /// <param name="value">double value for converting to station label</param>
    /// <param name="infrastructureSettings">infrastructure settings</param>
    /// <param name="linearUnit">linear unit</param>
    /// <returns>station label value</returns>
    public static string ToStationLabelString(this double value, IInfrastructureSettings infrastructureSettings, LinearUnit linearUnit)
    {
      if (infrastructureSettings == null)
      {
        throw new ArgumentNullException(nameof(infrastructureSettings));
      }

      // Format, separator character and precision all come from the settings so every station
      // label shares one style; only the length unit is chosen by the caller.
      return value.ToStationLabelString(infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, infrastructureSettings.StationLabelPrecision, linearUnit);
    }

    /// <summary>
    /// Converts to station label.
    /// </summary>
    /// <param name="value">double value for converting to station label</param>
    /// <param name="infrastructureSettings">infrastructure settings</param>
    /// <returns>station label value</returns>
    public static string ToStationLabelString(this double value, IInfrastructureSettings infrastructureSettings)
    {
      if (infrastructureSettings == null)
      {
        throw new ArgumentNullException(nameof(infrastructureSettings));
      }

      // Same settings-driven format as the unit overload, but without a unit argument, so the
      // value is formatted as given with no unit conversion requested here.
      return value.ToStationLabelString(infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, infrastructureSettings.StationLabelPrecision);
    }

    /// <summary>
    /// Convert Station to Vertical Point Of Interest Label string
    /// </summary>
    /// <param name="pointOfInterest">Station point of interest</param>
    /// <param name="infrastructureSettings">IInfrastructure settings</param>
    /// <returns>Station Point of interest's vertical label </returns>
    public static string ToVerticalPointOfInterestLabelString(this PointOfInterest pointOfInterest, IInfrastructureSettings infrastructureSettings)
    {
      if (infrastructureSettings == null)
      {
        throw new ArgumentNullException(nameof(infrastructureSettings));
      }

      string label;

      // Unconfigured vertical points of interest give an empty label, matching the horizontal
      // lookup; callers should test for empty rather than null.
      if (!infrastructureSettings.VerticalPointsOfInterest.TryGetValue(pointOfInterest, out label))
      {
        return string.Empty;
      }

      return label;
    }
  }
}
