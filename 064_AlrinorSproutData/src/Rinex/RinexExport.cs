/*
 * Exports GNSS tracks from the data catalog into RINEX observation and navigation files through a
 * native writer reached by raw pointers. BeginExport opens a read unit and builds the antenna
 * lookup. RinexFilename derives an unused short file name from a track's first occupied point and
 * its start day. The WriteNavigationFiles overloads choose which per-constellation navigation
 * writers run, either for one track or for a span of tracks. Native failures are reported through
 * LogErrorMessage, which logs and then throws, and disposal runs managed cleanup before the base
 * type releases its part, even if that cleanup throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Rinex;

namespace Alrinor.Sprout.Data.Rinex
{
    internal sealed partial class RinexExport : RinexFileBase
    {
        #region Fields

        /// <summary>
        /// Catalog and session access for the export; BeginExport reads through its Catalog.
        /// </summary>
        private readonly DataContext context;

        /// <summary>
        /// Maps tracks to intervals and intervals to instrument setups; RinexFilename indexes it
        /// with the track, so the track must be in it before a name is derived.
        /// </summary>
        private IQueryCache queryCache;

        private bool isFirstTrack = true;

        private bool isFirstSite = true;

        private IRinexExportOptions options;

        /// <summary>
        /// Raw pointers to native writer state; the garbage collector neither tracks nor frees what
        /// they point to.
        /// </summary>
        private unsafe RinexV3Writer* rinexV3Writer;

        private unsafe NativeContext* ppi;

        private unsafe PpiTools* ppiTools;

        private unsafe std.ObsCodeTable* obsCodes;

        /// <summary>
        /// Antennas already in the catalog, grouped by CreateAntennaLookup; each call to
        /// BeginExport replaces the lookup.
        /// </summary>
        private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssExistingAntennas;

        private List<string> exportedFileNames;

        private static int RinexReceiverRecordLength = 20;
        private static readonly TimeSpan EpsEphGPS;
        private static readonly TimeSpan EpsEphGLO;
        private static readonly TimeSpan EpsEphGAL;
        private static readonly TimeSpan EpsEphBDS;
        private static readonly TimeSpan EpsEphQZSS;
        private static readonly TimeSpan EpsGpsIonoAndTimeSysCorr;
        private static readonly TimeSpan EpsGlonassTimeSysCorr;
        private static readonly TimeSpan EpsGalileoTimeSysCorr;
        private static readonly TimeSpan EpsGalileoIonoCorr;
        private static readonly TimeSpan EpsBeidouTimeSysCorr;
        private static readonly TimeSpan EpsBeidouIonoCorr;
        private static readonly TimeSpan EpsQzssIonoAndTimeSysCorr;

        #endregion Fields

        /// <summary>
        /// Copies the shared tolerances once per type: each constellation's ephemeris tolerance has
        /// its own constant, while all seven ionosphere and time-system correction tolerances take
        /// the same EpsIonoUtc value.
        /// </summary>
        static RinexExport()
        {
            EpsEphGPS = Alrinor.Sprout.Gnss.Core.Constants.EpsEphGPS;
            EpsEphGLO = Alrinor.Sprout.Gnss.Core.Constants.EpsEphGLO;
            EpsEphGAL = Alrinor.Sprout.Gnss.Core.Constants.EpsEphGAL;
            EpsEphBDS = Alrinor.Sprout.Gnss.Core.Constants.EpsEphBDS;
            EpsEphQZSS = Alrinor.Sprout.Gnss.Core.Constants.EpsEphQZSS;
            EpsGpsIonoAndTimeSysCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
            EpsGlonassTimeSysCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
            EpsGalileoTimeSysCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
            EpsGalileoIonoCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
            EpsBeidouTimeSysCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
            EpsBeidouIonoCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
            EpsQzssIonoAndTimeSysCorr = Alrinor.Sprout.Gnss.Core.Constants.EpsIonoUtc;
        }

        #region Methods

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose(bool disposing)
        {
            // On the finalizer path only FinalizeResources runs, and the finally still gives the
            // base type Dispose(false) if it throws; the return keeps the managed branch from
            // running as well.
            if (!disposing)
            {
                try
                {
                    FinalizeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
                return;
            }
            // Managed path: base.Dispose(true) sits in finally, so the base type releases its part
            // even when DisposeManagedResources throws.
            try
            {
                DisposeManagedResources();
            }
            finally
            {
                base.Dispose(true);
            }
        }

        private void FinalizeResources()
        {
            Dispose();
        }

        /// <summary>
        /// Logs the numeric error code, its text form and the native description, then always
        /// throws a RinexException with a generic message, so this method never returns normally
        /// and the details survive only in the log.
        /// </summary>
        internal static unsafe void LogErrorMessage(eRNX_ERROR* reErrorCode, std.NativeString* rstrFileName, std.NativeString* rstrErrorDescription)
        {
            RinexExport.Logger.Error(string.Format("Error {0} encountered:{1}, ({2}", (int)*reErrorCode, RinexConversion.RinexErrorCodeAsString(reErrorCode), new string(NativeModule.CStr(rstrErrorDescription))));
            object[] args = new object[0];
            throw new RinexException(string.Format($"Rinex Export failed: severe problem encountered", args));
        }

        private ICatalogOperationUnit BeginExport()
        {
            // The read unit is handed back open, so the caller owns it and must dispose it when
            // the export ends.
            ICatalogOperationUnit workUnit = context.Catalog.BeginRead();
            IEnumerable<Entity> entities = workUnit.Get<Entity>(typeof(GNSSInterval), typeof(GNSSInstrumentSetupEntity));
            // Of the interval and setup entities read, only those that also implement IGNSSAntenna
            // feed the lookup.
            this.gnssExistingAntennas = GNSSAntenna.CreateAntennaLookup(entities.OfType<IGNSSAntenna>());
            return workUnit;
        }

        private string RinexFilename(IGNSSTrack track)
        {
            string id = string.Empty;
            // Takes the track's earliest interval, then that interval's earliest instrument setup,
            // and uses the setup's point id as the site part of the name.
            IGNSSInterval firstInterval = queryCache.GNSSTrackToGNSSIntervals[track].Cast<IGNSSInterval>().OrderByStartOfOccupation().FirstOrDefault<IGNSSInterval>();
            if (firstInterval != null)
            {
                IGNSSInstrumentSetup firstOccupation = queryCache.GNSSIntervalToGNSSInstrumentSetups[firstInterval].Cast<IGNSSInstrumentSetup>().OrderByStartOfOccupation().FirstOrDefault<IGNSSInstrumentSetup>();
                if (firstOccupation != null)
                    id = firstOccupation.PointId();
            }
            TimeSpan timeSpan = TimeSpan.FromMinutes(1.0);
            DateTime time1 = Conversion.GPSTimeToDateTime(track.StartOfOccupation, 0.0, 0.0);
            DateTime time2 = DateTimeFormatter.Default.Round(time1, timeSpan);
            // Without a point id from the occupations, one is derived from the instrument id
            // (empty when there is no instrument info) and the track start rounded to the minute.
            if (string.IsNullOrEmpty(id))
            {
                string name = !(track.InstrumentInfo != null) || track.InstrumentInfo.InstrumentId == null ? string.Empty : track.InstrumentInfo.InstrumentId;
                id = RinexConversion.CreatePointId(name, time2);
            }
            // Forces the site part to exactly four characters: 'ABCDEF' becomes 'ABCD' and 'AB' is
            // padded to 'AB__'.
            if (id.Length > 4)
                id = id.Substring(0, 4);
            if (id.Length < 4)
            {
                do
                {
                    id = id + "_";
                }
                while (id.Length < 4);
            }
            // Appends the day of year of the rounded start as three digits, so 'AB__' on day 45
            // gives 'AB__045'.
            string str1 = id + time2.DayOfYear.ToString("D3");
            int num = 0;
            // Version Five checks for existing files in the temp directory; other versions check
            // the export Path.
            bool flag = this.options.Version == RinexVersions.Five;
            string path;
            string str3;
            // Appends a counter starting at 0 and raises it while a file with that name and the
            // observation extension exists: if 'AB__0450' is taken the result is 'AB__0451'. The
            // returned name has no directory or extension.
            do
            {
                str3 = str1 + num;
                string @default;
                if (flag)
                    @default = System.IO.Path.GetTempPath();
                else
                    @default = this.Path;
                path = System.IO.Path.Combine(@default, str3 + "." + RinexFilenameExtension(track.StartOfOccupation, eFILETYPE.eFILETYPE_OBS, eSATSYS.eSATSYS_NONE));
                ++num;
            }
            while (File.Exists(path));
            return str3;
        }

        private void WriteNavigationFiles(IEnumerable<IGNSSTrack> orderedTracks, string filename, bool isRinex2Export)
        {
            // ToArray enumerates once to test for emptiness, and First and Last enumerate again,
            // so the sequence must yield the same order each time.
            if (orderedTracks == null || orderedTracks.ToArray<IGNSSTrack>().Length == 0)
                return;
            IGNSSTrack first = orderedTracks.First<IGNSSTrack>();
            IGNSSTrack ignssTrack = orderedTracks.Last<IGNSSTrack>();
            // The span runs from the first track's start to the last track's end, so the tracks
            // must already be in time order.
            GPSTime startOfOccupation = first.StartOfOccupation;
            GPSTime endOfOccupation = ignssTrack.EndOfOccupation();
            // In this multi-track form every writer gets forceFileCreation set to true.
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.GPS))
                WriteNavigationFileGps(startOfOccupation, endOfOccupation, filename, true);
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.Glonass))
                WriteNavigationFileGlonass(startOfOccupation, endOfOccupation, filename, true);
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.Galileo))
                WriteNavigationFileGalileo(startOfOccupation, endOfOccupation, filename, true);
            // GPS, Glonass and Galileo are written for every version; Beidou and QZSS are written
            // only when the export is not RINEX 2.
            if (isRinex2Export)
                return;
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.Beidou))
                WriteNavigationFileBeidou(startOfOccupation, endOfOccupation, filename, true);
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.QZSS))
                WriteNavigationFileQzss(startOfOccupation, endOfOccupation, filename, true);
        }

        private void WriteNavigationFiles(IGNSSTrack track, string filename, bool isRinex2Export)
        {
            if (track == null)
                return;
            // Same constellation selection as the multi-track overload, but bounded by this one
            // track and with forceFileCreation false.
            GPSTime startOfOccupation = track.StartOfOccupation;
            GPSTime endOfOccupation = track.EndOfOccupation();
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.GPS))
                WriteNavigationFileGps(startOfOccupation, endOfOccupation, filename, false);
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.Glonass))
                WriteNavigationFileGlonass(startOfOccupation, endOfOccupation, filename, false);
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.Galileo))
                WriteNavigationFileGalileo(startOfOccupation, endOfOccupation, filename, false);
            if (isRinex2Export)
                return;
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.Beidou))
                WriteNavigationFileBeidou(startOfOccupation, endOfOccupation, filename, false);
            if (this.options.SatelliteSystems.HasFlag((Enum)SatelliteSystem.QZSS))
                WriteNavigationFileQzss(startOfOccupation, endOfOccupation, filename, false);
        }

        private void WriteNavigationFileSBas(GPSTime startTimeTrack, GPSTime endTimeTrack, string filename, bool forceFileCreation)
        {
        }

        private void WriteLeapSeconds(IGNSSObservations observations)
        {
            // Without observations nothing is written; otherwise the first epoch is passed on.
            if (observations == null)
                return;
            this.WriteLeapSeconds(observations.FirstEpoch);
        }

        #endregion Methods
    }
}
