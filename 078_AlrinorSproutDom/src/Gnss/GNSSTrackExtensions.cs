using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using NLog;

namespace Alrinor.Sprout.Dom.Gnss
{
  public static class GNSSTrackExtensions
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Gets a boolean indicating if <see cref="IGNSSTrack"/> contains raw data
    /// </summary>
    public static bool ContainsRawData(this IGNSSTrack gnssTrack)
    {
      return ContainsRawData(gnssTrack, 0);
    }

    /// <summary>
    /// Gets a boolean indicating if <see cref="IGNSSTrack"/> contains raw data and a number of epochs greater than the given <paramref name="minimumNumberOfEpochs"/>
    /// </summary>
    public static bool ContainsRawData(this IGNSSTrack gnssTrack, int minimumNumberOfEpochs)
    {
      if (gnssTrack == null)
      {
        return false;
      }

      var gnssObservations = gnssTrack.Observations;
      // The epoch count must be strictly greater than the minimum, so a minimum of zero still
      // needs at least one epoch.
      if (gnssObservations == null ||
        gnssObservations.EpochCount <= minimumNumberOfEpochs)
      {
        return false;
      }

      var blobKeys = gnssObservations.BlobKeys;
      // Epochs alone are not enough; raw data also requires at least one blob key.
      return blobKeys != null && blobKeys.Count > 0;
    }

    /// <summary>
    /// Creates a formatted name for the specified GNSS track.
    /// </summary>
    /// <param name="gnssTrack">GNSS track for which we want to generate the name.</param>
    /// <returns>A formatted name for the specified GNSS track.</returns>
    public static string CreateName(this IGNSSTrack gnssTrack)
    {
      if (gnssTrack == null)
      {
        throw new ArgumentNullException("gnssTrack");
      }

      var instrumentInfo = gnssTrack.InstrumentInfo;
      // The serial number and its underscore separator are left out when no instrument or serial
      // number is present.
      var instrumentSerialNumberString = instrumentInfo == null || string.IsNullOrEmpty(instrumentInfo.SerialNumber)
        ? string.Empty
        : instrumentInfo.SerialNumber + "_";

      // The start is converted to local time, so the same track yields different names on machines
      // in different time zones.
      var formattedName = instrumentSerialNumberString + gnssTrack.StartOfOccupation.ToDateTime(DateTimeKind.Local).ToString("yyyy_MM_dd__HH_mm_ss");
      return formattedName;
    }

    /// <summary>
    /// Gets the end of occupation for the <see cref="IGNSSTrack"/>
    /// </summary>
    public static GPSTime EndOfOccupation(this IGNSSTrack track)
    {
      if (track == null)
      {
        throw new ArgumentNullException("track");
      }

      var startOfOccupation = track.StartOfOccupation;
      if (startOfOccupation != null)
      {
        // A missing start gives a missing end instead of a computed time.
        return startOfOccupation + track.OccupationTime;
      }
      return null;
    }

    /// <summary>
    /// Gets a boolean indicating if <see cref="IGNSSTrack"/> is inside the given <paramref name="epoch"/> or not
    /// </summary>
    public static bool IsInside(this IGNSSTrack track, GPSTime epoch)
    {
      if (track == null || epoch == null)
      {
        return false;
      }

      if (epoch >= track.StartOfOccupation)
      {
        // Both bounds are inclusive, so an epoch exactly at the start or at the end counts as
        // inside.
        return epoch <= track.EndOfOccupation();
      }
      return false;
    }

    /// <summary>
    /// Merge the given Glonass frequency data with the frequency map. 
    /// Any previously stored information is preserved and takes precedence over a differing new frequency mapping.
    /// </summary>
    /// <param name="track">The GNSS track to merge Glonass frequencies into.</param>
    /// <param name="glonassFrequencyMap">SVID to frequency. LSB of every item has SVID, MSD has mapped FCN value.</param>
    public static void MergeGlonassFrequencyMap(this IGNSSTrack track, byte[] glonassFrequencyMap)
    {
      if (track == null)
      {
        throw new ArgumentNullException("track");
      }

      if (glonassFrequencyMap == null)
      {
        // A null map or missing observations leaves the track unchanged instead of throwing.
        return;
      }

      var observations = track.Observations;
      if (observations == null)
      {
        return;
      }

      var existingMap = observations.GlonassFrequencyMap;
      if (existingMap == null)
      {
        // With no stored map the new array is used as is, without being checked for duplicates.
        observations.GlonassFrequencyMap = glonassFrequencyMap;
        return;
      }

      var mergedMap = new Dictionary<byte, byte>();
      for (int i = 0; i < existingMap.Length; i += 2)
      {
        // Entries are SVID and frequency pairs, so an odd-length array would index past its end,
        // and a repeated SVID in the existing map makes Add throw.
        mergedMap.Add(existingMap[i], existingMap[i + 1]);
      }

      for (int i = 0; i < glonassFrequencyMap.Length; i += 2)
      {
        // TryAdd fails when the SVID is already present, so the stored frequency is kept and a
        // differing new value is only logged, never applied.
        if (!mergedMap.TryAdd(glonassFrequencyMap[i], glonassFrequencyMap[i + 1]) &&
            mergedMap[glonassFrequencyMap[i]] != glonassFrequencyMap[i + 1])
        {
          Logger.Warn("Found different frequency settings for the same CDMA number. CDMA = {0}.", glonassFrequencyMap[i].ToString(CultureInfo.InvariantCulture));
        }
      }

      // The merged map is flattened back into pairs; its order follows the dictionary, not the
      // order of either input.
      var frequencyMap = new byte[2 * mergedMap.Count];

      int index = 0;
      using (var enumerator = mergedMap.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          var pair = enumerator.Current;

          frequencyMap[index++] = pair.Key;
          frequencyMap[index++] = pair.Value;
        }
      }

      observations.GlonassFrequencyMap = frequencyMap;
    }

    /// <summary>
    /// Gets the name for the given <see cref="IGNSSTrack"/>
    /// </summary>
    public static string Name(this IGNSSTrack track)
    {
      if (track == null)
      {
        throw new ArgumentNullException("track");
      }

      // A stored non-empty name takes precedence; otherwise a name is built from the serial number
      // and start time, and that name is not saved back to the track.
      if (!string.IsNullOrEmpty(track.Name))
      {
        return track.Name;
      }
      return track.CreateName();
    }

    /// <summary>
    /// Gets the recording classification for the track, based on the occupation kinds of the given intervals
    /// </summary>
    /// <returns>
    /// "static" if there is a single interval and it is static.
    /// "moving" if there is a single interval and it is moving.
    /// "mixed" if there is more than one interval
    /// "unknown" otherwise
    /// </returns>
    public static GNSSTrackKind TrackKind(this IGNSSTrack track, IEnumerable<IGNSSInterval> intervals)
    {
      if (track == null || intervals == null)
      {
        return GNSSTrackKind.Unknown;
      }

      // The intervals are materialised once, so a lazy sequence is not enumerated again for both
      // Count and First.
      var enumeratedIntervals = intervals as IList<IGNSSInterval> ?? intervals.ToList();
      if (enumeratedIntervals.Count == 1)
      {
        switch (enumeratedIntervals.First().OccupationKind)
        {
          // Surveying cases : One interval per track, a track is simple and with a given occupation kind. Same as the interval.
          case OccupationKind.Moving:
            return GNSSTrackKind.Moving;
          case OccupationKind.Static:
            return GNSSTrackKind.Static;
        }
        // A single interval with any other occupation kind gives no recording classification.
        return GNSSTrackKind.Unknown;
      }

      // An empty sequence is Unknown, while several intervals are Mixed regardless of their
      // occupation kinds.
      return enumeratedIntervals.Count > 1 ? GNSSTrackKind.Mixed : GNSSTrackKind.Unknown;
    }

    /// <summary>
    /// Update the end of occupation for the <see cref="IGNSSTrack"/>
    /// </summary>
    public static void UpdateEndOfOccupation(this IGNSSTrack track, GPSTime endOfOccupation)
    {
      if (track == null)
      {
        throw new ArgumentNullException("track");
      }

      if (endOfOccupation == null)
      {
        throw new ArgumentNullException("endOfOccupation");
      }

#pragma warning disable CS0252
      // The start stays fixed and only the duration changes; an end before the start moves the
      // start to that end with zero duration, so no negative duration is stored.
      var timeSpan = endOfOccupation - track.StartOfOccupation;
#pragma warning restore CS0252
      if (timeSpan >= TimeSpan.Zero)
      {
        track.OccupationTime = timeSpan;
      }
      else
      {
        track.StartOfOccupation = endOfOccupation;
        track.OccupationTime = TimeSpan.Zero;
      }
    }

    /// <summary>
    /// Update the start of occupation for the <see cref="IGNSSTrack"/>
    /// </summary>
    public static void UpdateStartOfOccupation(this IGNSSTrack track, GPSTime startOfOccupation)
    {
      if (track == null)
      {
        throw new ArgumentNullException("track");
      }

      if (startOfOccupation == null)
      {
        throw new ArgumentNullException("startOfOccupation");
      }

      // The end must be read before StartOfOccupation is overwritten, because EndOfOccupation is
      // derived from the start plus OccupationTime.
      var endOfOccupation = track.EndOfOccupation();
      track.StartOfOccupation = startOfOccupation;

      var difference = endOfOccupation - startOfOccupation;

      // Keeps the old end fixed: a start of 10:00 with an end of 10:30 gives 30 minutes, while a
      // start after the old end clamps the duration to zero.
      track.OccupationTime = (difference >= TimeSpan.Zero) ? difference : TimeSpan.Zero;
    }
  }
}
