using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Gnss.Kernel;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// The engine side of the kernel: the setups of each role become stations and intervals, which
    /// are handed to a new engine instance (PPI) that is then run.
    /// </summary>
    public sealed partial class GNSSKernel
    {
        public unsafe IGNSSKernelResultGroup Process(IGNSSProcessingParameters processingParameters, IEnumerable<IGNSSInstrumentSetup> references, IEnumerable<IGNSSInstrumentSetup> initAutomatic, IEnumerable<IGNSSInstrumentSetup> initOnKnownMarker, IEnumerable<IGNSSInstrumentSetup> spp, IEnumerable<IGNSSInstrumentSetup> autoproc, IEnumerable<IGNSSAntenna> antennas, IEnumerable<IGNSSMessageGroup> messageGroups)
        {
            if (processingParameters == null)
                throw new ArgumentNullException("processingParameters");
            if (messageGroups == null)
                throw new ArgumentNullException("messageGroups");
            lock (ProcessSyncRoot)
            {
                this.Clear();
                this.gnssProcessingParameters = processingParameters;
                this.gnssMessageGroups = messageGroups;
                this.gnssTracks = new Dictionary<IGNSSTrack, uint>();
                this.gnssInstrumentSetups = new Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>>();
                this.gnssReferences = this.ToStations(references);
                this.gnssInitAutomatic = this.ToStations(initAutomatic);
                this.gnssInitOnKnownMarker = this.ToStations(initOnKnownMarker);
                this.gnssSPP = this.ToStations(spp);
                this.gnssAutoprocStations = this.ToStations(autoproc);
                this.gnssKernelResultGroup = new GNSSKernelResultGroup();
                this.ppi = (PPI*)Marshal.AllocHGlobal(1000);
                PPI_ERROR error = this.Process();
                if (Module1.IsErrorFatal(&error))
                    throw GNSSKernelException.Create(error);
                return this.gnssKernelResultGroup;
            }
        }

        /// <summary>
        /// Runs the engine instance.
        /// </summary>
        private unsafe PPI_ERROR Process(long flags)
        {
            return NativeModule.Run(this.ppi);
        }

        /// <summary>
        /// Groups setups by track and interval; every track gets its station index.
        /// </summary>
        private Dictionary<IGNSSTrack, List<IGNSSInterval>> ToStations(IEnumerable<IGNSSInstrumentSetup> setups)
        {
            var stations = new Dictionary<IGNSSTrack, List<IGNSSInterval>>();
            var seen = new HashSet<IGNSSInterval>();
            foreach (IGNSSInstrumentSetup setup in setups ?? new IGNSSInstrumentSetup[0])
            {
                IGNSSInterval interval = setup.Interval;
                if (!Module1.HasObservations(interval))
                    continue;
                Module1.RegisterTrackIndex(this.gnssTracks, interval.Track);
                Module1.AddIntervalToTrackMap(stations, seen, interval.Track, interval);
                Module1.AddSetupToIntervalMap(this.gnssInstrumentSetups, interval, setup);
            }
            return stations;
        }

        /// <summary>
        /// Writes one station with its intervals into the engine's station collection.
        /// </summary>
        private unsafe PPI_ERROR WriteStation(ClockRecord* pIPpiCollectionStation, IGNSSTrack track, List<IGNSSInterval> intervals)
        {
            return PPI_ERROR.PPI_ERROR_ENGINE_NOT_AVAILABLE;
        }

        /// <summary>
        /// Writes the occupation windows into the engine's station.
        /// </summary>
        private unsafe PPI_ERROR WriteWindows(NativeBlock16N* pIPpiStation, Dictionary<string, Pair<GPSTime>> windows, int samplingRateMsec)
        {
            return PPI_ERROR.PPI_ERROR_ENGINE_NOT_AVAILABLE;
        }

        /// <summary>
        /// Writes the station associations of one processing mode into the engine's collections.
        /// </summary>
        private unsafe PPI_ERROR WriteStationAssocs(PPI_STATION_ASSOC.eProcessingMode processingMode, Dictionary<IGNSSTrack, List<IGNSSInterval>> rovers, Dictionary<IGNSSTrack, List<IGNSSInterval>> references, TimeTag* pIPpiCollectionStationAssoc, NativeBlock16G* pIPpiCollectionIonoComputedAssoc, uint stationAssocFlags)
        {
            return PPI_ERROR.PPI_ERROR_ENGINE_NOT_AVAILABLE;
        }
    }
}
