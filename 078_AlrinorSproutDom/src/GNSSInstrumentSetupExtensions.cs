namespace Alrinor.Sprout.Dom
{
  using System;
  using Alrinor.Sprout.Dom.Properties;

  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// Provides extension methods for the <see cref="IGNSSInstrumentSetup"/> interface.
  /// </summary>
  public static class GNSSInstrumentSetupExtensions
  {
    /// <summary>
    /// Gets the end of occupation.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns>The time of the end of the occupation of the setup, or <see langword="null"/> if the start of the occupation of <paramref name="instrumentSetup"/> is unknown.</returns>
    public static GPSTime EndOfOccupation(this IGNSSInstrumentSetup instrumentSetup)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      // An unknown start yields no end, even when a duration is set.
      if (instrumentSetup.StartOfOccupation == null)
        return null;

      return instrumentSetup.StartOfOccupation + instrumentSetup.OccupationTime;
    }

    /// <summary>
    /// Extends the specified <paramref name="instrumentSetup"/> to include the specified periods of occupation.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <param name="startOfOccupation">The time of the start of the occupation.</param>
    /// <param name="endOfOccupation">The time of the end of the occupation.</param>
    /// <param name="front">A value indicating if the occupation was extended at the front; otherwise <see langword="false"/>.</param>
    /// <param name="tail">A value indicating if the occupation was extended at the tail; otherwise <see langword="false"/>.</param>
    /// <returns><see langword="true"/>, if any changes occurred due to the extension; otherwise <see langword="false"/>.</returns>
    public static bool Extend(this IGNSSInstrumentSetup instrumentSetup, GPSTime startOfOccupation, GPSTime endOfOccupation, out bool front, out bool tail)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      // The start is updated before the end is compared. UpdateStartOfOccupation keeps the end
      // fixed, so the tail test below still compares against the original end.
      front = startOfOccupation != null && startOfOccupation < instrumentSetup.StartOfOccupation;
      if (front)
        instrumentSetup.UpdateStartOfOccupation(startOfOccupation);

      // EndOfOccupation is read after the start update. It yields the same end as before, because
      // only the duration was adjusted.
      tail  = endOfOccupation != null   && endOfOccupation   > instrumentSetup.EndOfOccupation();
      if (tail)
        instrumentSetup.UpdateEndOfOccupation(endOfOccupation);

      // The non-short-circuit | is used, but both flags are already computed, so it only combines
      // them.
      return front | tail;
    }

    /// <summary>
    /// Checks if the specified instrument setup is automatic.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns><see langword="true"/> if <paramref name="instrumentSetup"/> is automatic; otherwise <see langword="false"/>.</returns>
    public static bool IsAutomatic(this IGNSSInstrumentSetup instrumentSetup)
    {
      // The classification helpers answer false for null instead of throwing, unlike the mutating
      // helpers.
      if (instrumentSetup == null)
        return false;

      // This range check depends on the declaration order of OccupationMode. All automatic modes
      // must lie between Rec3DTranslating and Rec3DTranslatingEvery30s.
      return instrumentSetup.OccupationMode >= OccupationMode.Rec3DTranslating && instrumentSetup.OccupationMode <= OccupationMode.Rec3DTranslatingEvery30s;
    }

    /// <summary>
    /// Checks if the specified instrument setup is an event.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns><see langword="true"/> if the <paramref name="instrumentSetup"/> is an event; otherwise <see langword="false"/>.</returns>
    public static bool IsEvent(this IGNSSInstrumentSetup instrumentSetup)
    {
      if (instrumentSetup == null)
        return false;

      return instrumentSetup.OccupationMode == OccupationMode.Event;
    }

    /// <summary>
    /// Checks if the specified instrument setup is manual.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns><see langword="true"/> if the <paramref name="instrumentSetup"/> is manual; otherwise <see langword="false"/>.</returns>
    public static bool IsManually(this IGNSSInstrumentSetup instrumentSetup)
    {
      if (instrumentSetup == null)
        return false;

      return instrumentSetup.OccupationMode == OccupationMode.Manually;
    }

    /// <summary>
    /// Reverts the setup technical point changes, if any occurred.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns><see langword="true"/> if the setup point did change, <see langword="false"/> if there was no change to the setup technical point.</returns>
    public static bool RevertToSetup(this IGNSSInstrumentSetup instrumentSetup)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      // The stored setup technical point takes precedence over rebuilding one from SetupPosition.
      if (instrumentSetup.SetupTechnicalPoint != null && !instrumentSetup.SetupTechnicalPoint.IsIdentical(instrumentSetup.TechnicalPoint))
      {
        instrumentSetup.TechnicalPoint = instrumentSetup.SetupTechnicalPoint;
        return true;
      }

      // Past this point a new point is always created, and true is returned even if it matches the
      // current one.
      if (instrumentSetup.SetupPosition == null)
        return false;

      instrumentSetup.TechnicalPoint = new TechnicalPoint()
      {
        Position       = instrumentSetup.SetupPosition, 
        DataSource     = instrumentSetup.DataSource(), 
        DateTime       = instrumentSetup.DateTime + instrumentSetup.OccupationTime, 
        PointRole      = PointRole.GNSSSetup,
        AbstractPoint  = instrumentSetup.AbstractPoint(),
      };

      return true;
    }

    /// <summary>
    /// Reverts the source technical point changes, if any occurred.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns><see langword="true"/> if the source point did change, <see langword="false"/> if there was no change to the source technical point.</returns>
    public static bool RevertToSource(this IGNSSInstrumentSetup instrumentSetup)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      // Fallback order: the source technical point, then the setup technical point, then the setup
      // position, then the source position. The first available one wins.
      if (instrumentSetup.SourceTechnicalPoint != null)
      {
        // When the source point is already current, the method reports no change and tries none of
        // the later fallbacks.
        if (instrumentSetup.SourceTechnicalPoint.IsIdentical(instrumentSetup.TechnicalPoint))
          return false;

        instrumentSetup.TechnicalPoint = instrumentSetup.CreateSourceTechnicalPointAtSourcePosition();
        return true;
      }

      if (instrumentSetup.SetupTechnicalPoint != null && !instrumentSetup.SetupTechnicalPoint.IsIdentical(instrumentSetup.TechnicalPoint))
      {
        instrumentSetup.TechnicalPoint = instrumentSetup.SetupTechnicalPoint;
        return true;
      }

      if (instrumentSetup.SetupPosition != null)
      {
        instrumentSetup.TechnicalPoint = new TechnicalPoint()
        {
          Position      = instrumentSetup.SetupPosition,
          DataSource    = instrumentSetup.DataSource(),
          DateTime      = instrumentSetup.DateTime + instrumentSetup.OccupationTime,
          PointRole     = PointRole.GNSSSetup,
          AbstractPoint = instrumentSetup.AbstractPoint()
        };

        return true;
      }

      if (instrumentSetup.SourcePosition == null)
        return false;

      instrumentSetup.TechnicalPoint = new TechnicalPoint()
      {
        Position = instrumentSetup.SourcePosition,
        DataSource = instrumentSetup.DataSource(),
        DateTime = instrumentSetup.DateTime + instrumentSetup.OccupationTime,
        PointRole = PointRole.Navigated,
        AbstractPoint = instrumentSetup.AbstractPoint()
      };

      return true;
    }

    /// <summary>
    /// Calculates the true vertical antenna height.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <param name="horizontalOffset">The horizontal offset, if known; otherwise <see cref="double.NaN"/> to use the horizontal offset of the antenna of the track of <see cref="IGNSSInstrumentSetup.Interval"/> if available.</param>
    /// <returns>The true vertical antenna height if it can be calculated, <see cref="double.NaN"/> otherwise.</returns>
    public static double TrueVerticalAntennaHeight(this IGNSSInstrumentSetup instrumentSetup, double horizontalOffset = double.NaN)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      double trueAntennaHeight = instrumentSetup.AntennaHeight;
      // A slope-distance height is measured to the antenna edge. It is reduced to vertical by
      // Pythagoras: slope 1.5 with horizontal offset 0.9 gives sqrt(2.25 - 0.81) = 1.2.
      if (instrumentSetup.AntennaHeightKind == AntennaHeightKind.SlopeDistance)
      {
        // With no offset given, the offset falls back to the antenna of the interval's track. It
        // stays NaN when no interval, track or antenna info exists.
        if (double.IsNaN(horizontalOffset))
        {
          IGNSSTrack track = instrumentSetup.Interval?.Track;
          IGNSSAntennaInfo antennaInfo = track?.AntennaInfo;
          if (antennaInfo != null)
            horizontalOffset = antennaInfo.HorizontalOffset;
        }

        if (double.IsNaN(trueAntennaHeight))
          return double.NaN;

        // A zero or negative offset cannot form the right triangle, so the result is NaN.
        if (double.IsNaN(horizontalOffset) || horizontalOffset <= 0)
          return double.NaN;

        // A slope shorter than the offset would make the square root negative.
        if (trueAntennaHeight < horizontalOffset)
          return double.NaN;

        trueAntennaHeight = Math.Sqrt(trueAntennaHeight * trueAntennaHeight - horizontalOffset * horizontalOffset);
      }

      // The carrier offset is added for every height kind, vertical or slope, and is skipped only
      // when it is NaN.
      if (!double.IsNaN(instrumentSetup.AntennaCarrierOffset))
        trueAntennaHeight += instrumentSetup.AntennaCarrierOffset;

      return trueAntennaHeight;
    }

    /// <summary>
    /// Updates the end of occupation.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <param name="endOfOccupation">The end of occupation.</param>
    public static void UpdateEndOfOccupation(this IGNSSInstrumentSetup instrumentSetup, GPSTime endOfOccupation)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      if (endOfOccupation == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_EndOfOccupationCannotBeNull);

      // The end is derived by adjusting the duration against the current start. Example: start
      // 10:00, new end 10:45 gives 45 min.
      TimeSpan occupationSpan = endOfOccupation - instrumentSetup.StartOfOccupation;
      if (occupationSpan >= TimeSpan.Zero)
        instrumentSetup.OccupationTime    = occupationSpan;
      else
      {
        instrumentSetup.StartOfOccupation = endOfOccupation;
        instrumentSetup.OccupationTime    = TimeSpan.Zero;
      }

      // The interval, if present, is kept in step with the setup's end.
      if (instrumentSetup.Interval != null)
        instrumentSetup.Interval.UpdateEndOfOccupation(endOfOccupation);
    }

    /// <summary>
    /// Updates the start of occupation.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <param name="startOfOccupation">The start of occupation.</param>
    public static void UpdateStartOfOccupation(this IGNSSInstrumentSetup instrumentSetup, GPSTime startOfOccupation)
    {
      if (instrumentSetup == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_InstrumentSetup);

      if (startOfOccupation == null)
        throw new ArgumentNullException(Resources.ArgumentNullException_StartOfOccupation);

      // The end is captured before the start is overwritten, because EndOfOccupation is derived as
      // start plus duration. Example: start 10:00 with 30 min gives end 10:30. A new start of
      // 10:10 gives 20 min, and a new start of 10:40 gives a negative span, so the duration is
      // clamped to zero.
      GPSTime occupationEnd = instrumentSetup.EndOfOccupation();

      instrumentSetup.StartOfOccupation = startOfOccupation;
      TimeSpan occupationTime = occupationEnd - startOfOccupation;
      // A start moved past the old end leaves a zero-length occupation at the new start, not a
      // negative duration.
      instrumentSetup.OccupationTime   = occupationTime >= TimeSpan.Zero ? occupationTime : TimeSpan.Zero;

      // The interval, if present, is kept in step with the setup's start.
      if (instrumentSetup.Interval != null)
        instrumentSetup.Interval.UpdateStartOfOccupation(startOfOccupation);
    }

    /// <summary>
    /// Checks if <paramref name="instrumentSetup"/> is a virtual reference station; otherwise it is considered as a normal observation.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <returns><see langword="true"/> if <paramref name="instrumentSetup"/> is a virtual reference station; otherwise <see langword="false"/>.</returns>
    public static bool IsVirtualReferenceStation(this IGNSSInstrumentSetup instrumentSetup)
    {
      if (instrumentSetup == null)
        return false;

      // Any attached VRS info marks the setup as a virtual reference station; its content is not
      // inspected.
      return instrumentSetup.VRSInfo != null;
    }

    #region Internal

    internal static ITechnicalPoint CreateSourceTechnicalPointAtSourcePosition(this IGNSSInstrumentSetup instrumentSetup)
    {
      // The source point is cloned so it is not shared. Its position is then replaced by
      // SourcePosition when one exists.
      ITechnicalPoint result = instrumentSetup.SourceTechnicalPoint.Clone<ITechnicalPoint>();
      if (result != null && instrumentSetup.SourcePosition != null)
        result.Position = instrumentSetup.SourcePosition;

      // Clones that are not Entity instances are wrapped in a new TechnicalPoint so the setup
      // always holds a TechnicalPoint-based object.
      if (result is Entity)
        return result;

      return new TechnicalPoint(result);
    }

    #endregion
  }
}
