/*
 * Sorts GNSS instrument setups into processing roles and hands them, with antennas and message
 * groups, to processing that runs on a native instance held through an unmanaged pointer. It also
 * offers residual arithmetic: single, double and triple differences between epoch-matched residual
 * series, and position residuals. The settings overload collects every cached track, antenna and
 * message group. The configuration overload sorts setups by ProcessingSelection and stores the
 * configuration in a field, which WriteWindows later reads for exclusions. It then passes the
 * per-role lists to a further Process overload. Clear frees the native instance, and both Dispose
 * paths end in Clear.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Geomatics.Gnss.Kernel;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof (IGNSSCalculation))]
    public sealed partial class GNSSKernel : IGNSSCalculation, IDisposable
    {
        /// <summary>
        /// Static, so a single lock object is shared by every kernel instance, although the class
        /// itself is exported as NonShared.
        /// </summary>
        private static readonly object ProcessSyncRoot = new object();
        /// <summary>
        /// Native processing instance. Clear releases it and resets it to null, so calling Clear
        /// again does nothing.
        /// </summary>
        private unsafe PPI* ppi;
        private ICatalogOperationUnit operationUnit;
        private Lazy<ITransformationSetProvider> transformationSetProvider;
        private  IQueryCache queryCache;
        private  IGNSSProcessingConfiguration gnssProcessingConfiguration;
        private  IGNSSProcessingParameters gnssProcessingParameters;
        private  Dictionary<IGNSSTrack, uint> gnssTracks;
        /// <summary>
        /// Per-role maps from track to its intervals. WriteStationAssocs writes the SPP,
        /// init-on-known-marker and init-automatic maps, and passes gnssReferences alongside the
        /// two init maps.
        /// </summary>
        private  Dictionary<IGNSSTrack, List<IGNSSInterval>> gnssReferences;
        private  Dictionary<IGNSSTrack, List<IGNSSInterval>> gnssInitAutomatic;
        private  Dictionary<IGNSSTrack, List<IGNSSInterval>> gnssInitOnKnownMarker;
        private  Dictionary<IGNSSTrack, List<IGNSSInterval>> gnssSPP;
        private  Dictionary<IGNSSTrack, List<IGNSSInterval>> gnssAutoprocStations;
        private  Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> gnssInstrumentSetups;
        private  Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssAntennas;
        private  IEnumerable<IGNSSMessageGroup> gnssMessageGroups;
        private GPSTime startTime;
        private GPSTime endTime;
        
        /// <summary>
        /// Lookup tables kept next to the native instance: intervals to uint ids, those ids back to
        /// instrument setups, and per-interval or per-track native handles wrapped in the structs
        /// at the end of the class.
        /// </summary>
        private GNSSKernelResultGroup gnssKernelResultGroup;
        private Dictionary<IGNSSInterval, uint> intervalToPointDescId;
        private Dictionary<uint, IGNSSInstrumentSetup> pointDescIdToInstrumentSetup;
        private Dictionary<IGNSSInterval, IonoAssocKeyHandle> ionoComputedAssocs;
        private Dictionary<IGNSSTrack, EstablishedPointHandle> gnssEstablishedPoints;
        private int positionId;

        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Both branches call Clear, so native memory is released whether this runs from Dispose or
        /// with disposing false. Only the disposing branch also suppresses finalization.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize((object)this);
                this.Clear();
            }
            else
            {
                this.Clear();
            }
        }

        /// <summary>
        /// Convenience form that delegates to the Process overload taking a long, with 0.
        /// </summary>
        private unsafe PPI_ERROR Process()
        {
            return this.Process(0L);
        }

        /// <summary>
        /// Each track group is expanded into instrument setups through the query cache. The
        /// references and spp groups use RoverAndStaticObservation, and the other three use
        /// ReferenceObservation. Only the parameters and the message groups are null-checked here.
        /// The five resulting collections are passed in the same order as the parameters.
        /// </summary>
        public IGNSSKernelResultGroup Process(IGNSSProcessingParameters processingParameters, IEnumerable<IGNSSTrack> references, IEnumerable<IGNSSTrack> initAutomatic, IEnumerable<IGNSSTrack> initOnKnownMarker, IEnumerable<IGNSSTrack> spp, IEnumerable<IGNSSTrack> autoproc, IEnumerable<IGNSSAntenna> antennas, IEnumerable<IGNSSMessageGroup> messageGroups)
        {
            if (processingParameters == null)
                throw new ArgumentNullException("processingParameters");
            if (messageGroups == null)
                throw new ArgumentNullException("messageGroups");
            return this.Process(processingParameters, Module1.CollectInstrumentSetups(this.queryCache, references, OccupationKind.RoverAndStaticObservation), Module1.CollectInstrumentSetups(this.queryCache, initAutomatic, OccupationKind.ReferenceObservation), Module1.CollectInstrumentSetups(this.queryCache, initOnKnownMarker, OccupationKind.ReferenceObservation), Module1.CollectInstrumentSetups(this.queryCache, spp, OccupationKind.RoverAndStaticObservation), Module1.CollectInstrumentSetups(this.queryCache, autoproc, OccupationKind.ReferenceObservation), antennas, messageGroups);
        }

        public IGNSSKernelResultGroup Process(IGNSSProcessingParameters processingParameters, IGNSSProcessingConfiguration processingConfiguration, IEnumerable<IGNSSInstrumentSetup> instrumentSetups, IEnumerable<IGNSSAntenna> antennas, IEnumerable<IGNSSMessageGroup> messageGroups)
        {
            if (processingParameters == null)
            throw new ArgumentNullException("processingParameters");
            if (processingConfiguration == null)
                throw new ArgumentNullException("processingConfiguration");
            if (instrumentSetups == null)
                throw new ArgumentNullException("instrumentSetups");
            
            if (messageGroups == null)
                throw new ArgumentNullException("messageGroups");
            // One list per ProcessingTool role, in the order Reference, Rover, ReferenceAndRover,
            // AutoprocReference, AutoprocRover. A role that receives no setup is still null when
            // passed on.
            List<IGNSSInstrumentSetup> ignssInstrumentSetupList1 = (List<IGNSSInstrumentSetup>) null;
            List<IGNSSInstrumentSetup> ignssInstrumentSetupList2 = (List<IGNSSInstrumentSetup>) null;
            List<IGNSSInstrumentSetup> ignssInstrumentSetupList3 = (List<IGNSSInstrumentSetup>) null;
            List<IGNSSInstrumentSetup> ignssInstrumentSetupList4 = (List<IGNSSInstrumentSetup>) null;
            List<IGNSSInstrumentSetup> ignssInstrumentSetupList5 = (List<IGNSSInstrumentSetup>) null;
            foreach (IGNSSInstrumentSetup gnssInstrumentSetup in instrumentSetups)
            {
                // A setup is skipped when it has no interval, when its interval has no track, or
                // when the track has no observations. Such setups never reach any role list.
                IGNSSTrack ignssTrack = gnssInstrumentSetup.Interval?.Track;
                if (ignssTrack == null || ignssTrack.Observations == null)
                    continue;
                // A selection other than the five listed cases matches no branch, so that setup is
                // dropped silently.
                switch (processingConfiguration.ProcessingSelection(gnssInstrumentSetup))
                {
                    case ProcessingTool.Reference:
                        Module1.AddInstrumentSetup(ref ignssInstrumentSetupList1, gnssInstrumentSetup);
                        break;
                    case ProcessingTool.Rover:
                        Module1.AddInstrumentSetup(ref ignssInstrumentSetupList2, gnssInstrumentSetup);
                        break;
                    case ProcessingTool.ReferenceAndRover:
                        Module1.AddInstrumentSetup(ref ignssInstrumentSetupList3, gnssInstrumentSetup);
                        break;
                    case ProcessingTool.AutoprocReference:
                        Module1.AddInstrumentSetup(ref ignssInstrumentSetupList4, gnssInstrumentSetup);
                        break;
                    case ProcessingTool.AutoprocRover:
                        Module1.AddInstrumentSetup(ref ignssInstrumentSetupList5, gnssInstrumentSetup);
                        break;
                }
            }
            // Must be stored before the downstream call, because WriteWindows reads this field to
            // decide whether exclusion windows are written.
            this.gnssProcessingConfiguration = processingConfiguration;
            return this.Process(processingParameters, ignssInstrumentSetupList1, ignssInstrumentSetupList2, ignssInstrumentSetupList3, ignssInstrumentSetupList4, ignssInstrumentSetupList5, antennas, messageGroups);
        }

        public IGNSSKernelResultGroup Process(IGNSSSettings gnssSettings)
        {
            if (gnssSettings == null)
                throw new ArgumentNullException("gnssSettings");
            // Timing is logged in the finally block, so the elapsed time is reported even when
            // processing throws.
            var stopwatch = Stopwatch.StartNew();
            try
            {
                // Takes every GNSS track in the query cache with ReferenceObservation occupation,
                // plus all cached antennas and message groups, and lets the configuration overload
                // assign roles.
                return this.Process(gnssSettings.ProcessingParameters, gnssSettings.ProcessingConfiguration,
                    Module1.CollectInstrumentSetups(this.queryCache, this.queryCache.GNSSTracks.Cast<IGNSSTrack>(),
                        OccupationKind.ReferenceObservation),
                    this.queryCache.GNSSAntennas.Cast<IGNSSAntenna>(),
                    this.queryCache.GNSSMessageGroups.Cast<IGNSSMessageGroup>());
            }
            finally
            {
                stopwatch.Stop();
                Logger.Info("Process completed in {0}ms", stopwatch.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Subtracts subtrahend residuals from minuend residuals satellite by satellite, pairing
        /// epochs that lie within 5 ms of each other. The pairing is a single forward merge over
        /// both lists, so each list is expected in ascending epoch order. A satellite missing from
        /// the subtrahend gets no key. A satellite present in both always gets a key, even if no
        /// epochs pair up. Subtrahend-only satellites are ignored.
        /// </summary>
        public Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualDifferences(
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> minuendResiduals,
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> subtrahendResiduals)
        {
            if (minuendResiduals == null)
                throw new ArgumentNullException("minuendResiduals");
            if (subtrahendResiduals == null)
                throw new ArgumentNullException("subtrahendResiduals");
            
            
            List<GNSSResidual> gnssResidualList = (List<GNSSResidual>) null;
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residualDifferences= new Dictionary<GNSSSatelliteId, List<GNSSResidual>>();
            TimeSpan timeSpan = TimeSpan.FromMilliseconds(5.0);
            foreach (KeyValuePair<GNSSSatelliteId, List<GNSSResidual>> minuend in minuendResiduals)
            {
                // Reset before TryGetValue, so a missing key never leaves an earlier satellite's
                // list in place.
                gnssResidualList = (List<GNSSResidual>) null;
                GNSSSatelliteId key = minuend.Key;
                if (subtrahendResiduals.TryGetValue(key, out gnssResidualList))
                {
                    List<GNSSResidual> gnssResidualList1 = new List<GNSSResidual>(gnssResidualList.Count);
                    GNSSSatelliteId gnssSatelliteId = minuend.Key;
                    residualDifferences.Add(gnssSatelliteId, gnssResidualList1);
                    int index = 0;
                    foreach (GNSSResidual gnssResidual in minuend.Value)
                    {
                        // Once every subtrahend epoch has been used, the remaining minuend
                        // residuals cannot pair, so the loop stops.
                        if (index != gnssResidualList.Count)
                        {
                            TimeSpan negative = timeSpan.Negate();
                            GNSSResidual gnssResidual1 = gnssResidualList[index];
                            GPSTime epoch = gnssResidual.Epoch;
                            // When the minuend epoch is more than 5 ms before the current
                            // subtrahend epoch, that minuend residual has no partner and is
                            // skipped without advancing the subtrahend index.
                            if (!(epoch - gnssResidual1.Epoch < negative))
                            {
                                if (index < gnssResidualList.Count)
                                {
                                    // Skips subtrahend entries more than 5 ms older than the
                                    // minuend epoch. Those entries can no longer match any later
                                    // minuend residual.
                                    do
                                    {
                                        GNSSResidual gnssResidual2 = gnssResidualList[index];
                                        if (!(epoch - gnssResidual2.Epoch > timeSpan))
                                            break;
                                        ++index;
                                    }
                                    while (index < gnssResidualList.Count);
                                }
                                if (index != gnssResidualList.Count)
                                {
                                    // After skipping, the next subtrahend entry may be more than 5
                                    // ms later. In that case the minuend residual is dropped.
                                    // Example: minuend epochs 0, 1000 and 2000 ms against
                                    // subtrahend epochs 3 and 2000 ms give a difference at 0, skip
                                    // 1000, and give a difference at 2000.
                                    if (epoch - gnssResidualList[index].Epoch < negative)
                                        continue;
                                    // The matched subtrahend entry is consumed, so it cannot pair
                                    // twice. The result carries the minuend's epoch.
                                    int num1 = index;
                                    index = num1 + 1;
                                    GNSSResidual gnssResidual2 = gnssResidualList[num1];
                                    GNSSResidual gnssResidual3 = new GNSSResidual(epoch, gnssResidual.ResidualValue - gnssResidual2.ResidualValue);
                                    gnssResidualList1.Add(gnssResidual3);
                                }
                                else
                                    break;
                            }
                        }
                        else
                            break;
                    }
                }
            }
            return residualDifferences;
        }

        /// <summary>
        /// Forms double differences by subtracting the reference satellite's residual from every
        /// other satellite's residual at epochs within 5 ms. The epoch merge is the same as in
        /// CalculateResidualDifferences. The reference satellite has no entry in the result, and a
        /// reference key missing from residuals throws from the indexer. With completeWithNaN,
        /// every reference epoch yields exactly one entry per satellite: a match, or NaN for a
        /// skipped or trailing epoch. Each list then has the reference list's length.
        /// </summary>
        private Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualDoubleDifferences(
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite,
            [MarshalAs(UnmanagedType.U1)] bool completeWithNaN)
        {
            if (residuals == null)
                throw new ArgumentNullException("residuals");
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> dictionary = new Dictionary<GNSSSatelliteId, List<GNSSResidual>>();
            List<GNSSResidual> gnssResidualList1 = residuals[referenceSatellite];
            TimeSpan timeSpan = TimeSpan.FromMilliseconds(5.0);
            foreach (KeyValuePair<GNSSSatelliteId, List<GNSSResidual>> keyValuePair in residuals)
            {
                if (!keyValuePair.Key.Equals(referenceSatellite))
                {
                    List<GNSSResidual> gnssResidualList2 = new List<GNSSResidual>(gnssResidualList1.Count);
                    GNSSSatelliteId gnssSatelliteId = keyValuePair.Key;
                    dictionary.Add(gnssSatelliteId, gnssResidualList2);
                    int index = 0;
                    foreach (GNSSResidual gnssResidual1 in keyValuePair.Value)
                    {
                        if (index != gnssResidualList1.Count)
                        {
                            TimeSpan negative = timeSpan.Negate();
                            GNSSResidual gnssResidual2 = gnssResidualList1[index];
                            GPSTime epoch = gnssResidual1.Epoch;
                            if (!(epoch - gnssResidual2.Epoch < negative))
                            {
                                if (index < gnssResidualList1.Count)
                                {
                                    do
                                    {
                                        GNSSResidual gnssResidual3 = gnssResidualList1[index];
                                        if (!(epoch - gnssResidual3.Epoch > timeSpan))
                                            break;

                                        // A reference epoch passed over without a partner becomes
                                        // a NaN entry stamped with the reference epoch. This keeps
                                        // the padded list aligned index by index with the
                                        // reference list.
                                        if (completeWithNaN)
                                        {
                                            GNSSResidual current = gnssResidualList1[index];
                                            GNSSResidual gnssResidual6 = new GNSSResidual(current.Epoch, Double.NaN);
                                            gnssResidualList2.Add(gnssResidual6);
                                        }
                                        ++index;
                                    }
                                    while (index < gnssResidualList1.Count);
                                }
                                if (index != gnssResidualList1.Count)
                                {
                                    // A satellite residual more than 5 ms before the next
                                    // reference epoch is dropped. Unlike skipped reference epochs,
                                    // it gets no NaN entry, because the output follows reference
                                    // epochs.
                                    if (epoch - gnssResidualList1[index].Epoch < negative)
                                        continue;
                                    int num1 = index;
                                    index = num1 + 1;
                                    GNSSResidual gnssResidual3 = gnssResidualList1[num1];
                                    // A matched entry is stamped with the satellite's own epoch,
                                    // which may differ from the reference epoch by up to 5 ms.
                                    GNSSResidual gnssResidual4 =
                                        new GNSSResidual(epoch, gnssResidual1.ResidualValue - gnssResidual3.ResidualValue);
                                    gnssResidualList2.Add(gnssResidual4);
                                }
                                else
                                    break;
                            }
                        }
                        else
                            break;
                    }
                    // Reference epochs left after the satellite's residuals run out are padded
                    // with NaN, so the padded list still ends at the last reference epoch.
                    if (completeWithNaN)
                    {
                        while (index < gnssResidualList1.Count)
                        {
                            GNSSResidual gnssResidual1 = gnssResidualList1[index];
                            GNSSResidual gnssResidual2 = new GNSSResidual(gnssResidual1.Epoch, Double.NaN);
                            gnssResidualList2.Add(gnssResidual2);
                            ++index;
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Public form without NaN padding, so each list holds only the epochs that matched the
        /// reference satellite.
        /// </summary>
        public Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualDoubleDifferences(
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite)
        {
            return this.CalculateResidualDoubleDifferences(residuals, referenceSatellite, false);
        }

        /// <summary>
        /// Triple differences are differences of the double differences between consecutive
        /// reference epochs. They need at least two reference residuals, or the result is empty.
        /// The NaN-padded double differences are used so that position i in every list refers to
        /// the same reference epoch.
        /// </summary>
        public Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualTripleDifferences(
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite)
        {
            if (residuals == null)
                throw new ArgumentNullException("residuals");
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residualTripleDifferences = new Dictionary<GNSSSatelliteId, List<GNSSResidual>>();
            List<GNSSResidual> gnssResidualList = residuals[referenceSatellite];
            if (gnssResidualList.Count > 1)
            {
                foreach (KeyValuePair<GNSSSatelliteId, List<GNSSResidual>> residual in this
                    .CalculateResidualDoubleDifferences(residuals, referenceSatellite, true))
                {
                    // Only full-length padded lists are differenced. This keeps index i aligned
                    // with the reference list across all satellites.
                    if (residual.Value.Count == gnssResidualList.Count)
                    {
                        List<GNSSResidual> gnssResidualList1 = new List<GNSSResidual>(gnssResidualList.Count - 1);
                        GNSSSatelliteId gnssSatelliteId = residual.Key;
                        residualTripleDifferences.Add(gnssSatelliteId, gnssResidualList1);
                        // Starts at 1 so that each residual is paired with the one after it. The
                        // loop stops when that successor would fall past the end, so the last
                        // epoch is only ever a successor.
                        int index = 1;
                        foreach (GNSSResidual gnssResidual1 in residual.Value)
                        {
                            if (index != gnssResidualList.Count)
                            {
                                int num1 = index;
                                index = num1 + 1;
                                GNSSResidual gnssResidual2 = residual.Value[num1];
                                // Later value minus earlier value, stamped with the earlier epoch.
                                // Example: double differences 1.0, 1.2 and 1.5 give 0.2 and 0.3.
                                // If either neighbour is NaN, the result is NaN and is left out.
                                double residualValue = gnssResidual2.ResidualValue - gnssResidual1.ResidualValue;
                                if (!double.IsNaN(residualValue))
                                {
                                    GNSSResidual gnssResidual3 =
                                        new GNSSResidual(gnssResidual1.Epoch, residualValue);
                                    gnssResidualList1.Add(gnssResidual3);
                                }
                            }
                            else
                                break;
                        }
                    }
                }
            }
            return residualTripleDifferences;
        }

        /// <summary>
        /// Converts each position to the target system and returns its offset from a base point,
        /// keyed by the position's end-of-occupation time. A valid p0 is a fixed base. A NaN p0
        /// makes each offset relative to the previous converted position. A null evaluator is
        /// allowed only for a WGS84 target. Null positions and failed conversions are skipped.
        /// </summary>
        public IEnumerable<KeyValuePair<GPSTime, Vector3D>> CalculatePositionResiduals(
            ITransformationSetEvaluator transformationSetEvaluator, ICoordinateReferenceSystem targetCRS, Vector3D p0,
            IEnumerable<IGNSSPosition> gnssPositions)
        {
            if (targetCRS == null)
                throw new ArgumentNullException("targetCRS");
            if (gnssPositions == null)
                throw new ArgumentNullException("gnssPositions");
            
            IPosition position = (IPosition) null;
            bool flag1 = targetCRS.IsWGS84();
            bool flag2 = targetCRS.IsCartesian();
            if (transformationSetEvaluator == null && !flag1)
                throw new ArgumentException("WGS84 target coordinate reference system required", nameof (targetCRS));
            // Encodes the mode in num. With p0 given, mode becomes ~0, which is -1: offsets are
            // always emitted and p0 is never overwritten. With a NaN p0, num starts at 0: the
            // first valid position only seeds p0 and sets num to 1, and later ones are differenced
            // and then become the new base.
            int mode = 0;
            if (!p0.IsNaN)
                mode = ~mode;
            int num = mode;
            // Count enumerates gnssPositions once before the main loop, only to size the list.
            List<KeyValuePair<GPSTime, Vector3D>> keyValuePairList = new List<KeyValuePair<GPSTime, Vector3D>>(gnssPositions.Count<IGNSSPosition>());
            foreach (IGNSSPosition gnssPosition in gnssPositions)
            {
                if (gnssPosition != null)
                {
                    position = gnssPosition.CreatePosition();
                    // For a WGS84 target, a Cartesian system keeps the position as created.
                    // Otherwise the position must convert to ellipsoidal coordinates or it is
                    // skipped.
                    if (flag1)
                    {
                        if (!flag2 && !position.ConvertWGS84CartesianToEllipsoidal())
                            continue;
                    }
                    else if (!transformationSetEvaluator.ConvertCoordinates(ref position, targetCRS))
                        continue;
                    if (position != null)
                    {
                        if (num != 0)
                        {
                            Vector3D vector3D = new Vector3D(position.X - p0.X, position.Y - p0.Y, position.Z - p0.Z);
                            // The cast requires every non-null position to also implement
                            // IGNSSBaseline. If it does not, the cast throws InvalidCastException.
                            KeyValuePair<GPSTime, Vector3D> keyValuePair = new KeyValuePair<GPSTime, Vector3D>(((IGNSSBaseline) gnssPosition).EndOfOccupation(), vector3D);
                            keyValuePairList.Add(keyValuePair);
                        }
                        // Example with NaN p0 and positions whose X is 10, 12 and 15 while Y and Z
                        // stay fixed: the first only seeds p0, then offsets with X equal to 2 and
                        // 3 are returned.
                        if (num >= 0)
                        {
                            p0.X = position.X;
                            p0.Y = position.Y;
                            p0.Z = position.Z;
                            ++num;
                        }
                    }
                }
            }
            return (IEnumerable<KeyValuePair<GPSTime, Vector3D>>) keyValuePairList;
        }

        private unsafe void Clear()
        {
            // Copies the pointer first and clears the field after releasing it, so a later Dispose
            // or Clear finds null and does nothing.
            PPI* local = this.ppi;
            if (local != null)
            {
                PPI* ppiPtr = local;
                Module1.atm(ppiPtr);
                Module1.delete((void*)ppiPtr, 1000UL);
                this.ppi = null;
            }
        }

        /// <summary>
        /// Writes one station per track. It returns PPI_ERROR_INVALID_POINTER when the cbt check on
        /// the collection pointer holds. A negative error stops the loop and is returned. A
        /// non-negative result does not stop it, and only the last such result is returned. An
        /// empty map returns PPI_ERROR_NONE.
        /// </summary>
        private unsafe PPI_ERROR WriteStations(ClockRecord* pIPpiCollectionStation,
            Dictionary<IGNSSTrack, List<IGNSSInterval>> items)
        {
            if (Module1.cbt(pIPpiCollectionStation, 0L))
                return PPI_ERROR.PPI_ERROR_INVALID_POINTER;
            PPI_ERROR ppiError = PPI_ERROR.PPI_ERROR_NONE;
            foreach (KeyValuePair<IGNSSTrack, List<IGNSSInterval>> keyValuePair in items)
            {
                ppiError = this.WriteStation(pIPpiCollectionStation, keyValuePair.Key, keyValuePair.Value);
                if (ppiError < PPI_ERROR.PPI_ERROR_NONE)
                    break;
            }
            return ppiError;
        }

            /// <summary>
            /// Exclusion windows are built only when a processing configuration has been stored and
            /// it has an Exclusion or a SatelliteExclusion. Otherwise nothing is written and
            /// PPI_ERROR_NONE is returned. Null intervals are also accepted and return
            /// PPI_ERROR_NONE.
            /// </summary>
            private unsafe PPI_ERROR WriteWindows(NativeBlock16N* pIPpiStation, IEnumerable<IGNSSInterval> gnssIntervals, int samplingRateMsec)
        {
            if (Module1.cbr(pIPpiStation, 0L))
                return PPI_ERROR.PPI_ERROR_INVALID_POINTER;
            if (gnssIntervals != null)
            {
                IGNSSProcessingConfiguration processingConfiguration = this.gnssProcessingConfiguration;
                if (processingConfiguration != null)
                {
                    if (processingConfiguration.Exclusion != null ||
                        this.gnssProcessingConfiguration.SatelliteExclusion != null)
                    {
                        // Windows are keyed by Id for both each interval and its track. The first
                        // window seen for an id wins, so a track shared by several intervals is
                        // added only once.
                        Dictionary<string, Pair<GPSTime>> allWindows = new Dictionary<string, Pair<GPSTime>>();
                        foreach (IGNSSInterval gnssInterval in gnssIntervals)
                        {
                            IGNSSInterval gnssInterval1 = gnssInterval;
                            string key1 = gnssInterval1.Id();
                            if (!allWindows.ContainsKey(key1))
                                allWindows.Add(key1,
                                    new Pair<GPSTime>(gnssInterval1.StartOfOccupation, gnssInterval1.EndOfOccupation()));
                            if (gnssInterval1.Track != null)
                            {
                                string key2 = gnssInterval1.Track.Id();
                                if (!allWindows.ContainsKey(key2))
                                    allWindows.Add(key2,
                                        new Pair<GPSTime>(gnssInterval1.Track.StartOfOccupation,
                                            gnssInterval1.Track.EndOfOccupation()));
                            }
                        }
                        return this.WriteWindows(pIPpiStation, allWindows, samplingRateMsec);
                    }
                }
            }
            return PPI_ERROR.PPI_ERROR_NONE;
        }

        /// <summary>
        /// Both native collection pointers are checked before anything is written. Associations are
        /// then written in a fixed order: SPP without reference tracks, then init-on-known-marker
        /// and init-automatic, each with the reference tracks. The first negative error stops the
        /// sequence and is returned.
        /// </summary>
        private unsafe PPI_ERROR WriteStationAssocs(TimeTag* pIPpiCollectionStationAssoc,
            NativeBlock16G* pIPpiCollectionIonoComputedAssoc, uint stationAssocFlags)
        {
            if (Module1.cbx(pIPpiCollectionStationAssoc, 0L) || Module1.ccb(pIPpiCollectionIonoComputedAssoc, 0L))
                return PPI_ERROR.PPI_ERROR_INVALID_POINTER;
            PPI_ERROR ppiError = this.WriteStationAssocs(PPI_STATION_ASSOC.eProcessingMode.PPI_STATION_ASSOC_PROCESSING_MODE_SPP, this.gnssSPP, (Dictionary<IGNSSTrack, List<IGNSSInterval>>) null, pIPpiCollectionStationAssoc, pIPpiCollectionIonoComputedAssoc, stationAssocFlags);
            if (ppiError < PPI_ERROR.PPI_ERROR_NONE)
                return ppiError;
            PPI_ERROR errorTrackBaselines =
                this.WriteStationAssocs(
                    PPI_STATION_ASSOC.eProcessingMode.PPI_STATION_ASSOC_PROCESSING_MODE_INIT_KNOWN_MARKER,
                    this.gnssInitOnKnownMarker, this.gnssReferences, pIPpiCollectionStationAssoc,
                    pIPpiCollectionIonoComputedAssoc, stationAssocFlags);
            if (errorTrackBaselines < PPI_ERROR.PPI_ERROR_NONE)
                return errorTrackBaselines;
            return this.WriteStationAssocs(
                PPI_STATION_ASSOC.eProcessingMode.PPI_STATION_ASSOC_PROCESSING_MODE_INIT_AUTOMATIC,
                this.gnssInitAutomatic, this.gnssReferences, pIPpiCollectionStationAssoc,
                pIPpiCollectionIonoComputedAssoc, stationAssocFlags);
        }

        /// <summary>
        /// Dispose(true) already suppresses finalization, so the second SuppressFinalize call has
        /// no further effect.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }

     
        /// <summary>
        /// Wraps a native pointer in a struct because pointer types cannot be generic type
        /// arguments. This lets gnssEstablishedPoints hold it as a dictionary value.
        /// </summary>
        private struct EstablishedPointHandle
        {
            public unsafe PPI_ESTABLISHED_POINT* Value;

            public unsafe EstablishedPointHandle(PPI_ESTABLISHED_POINT* v)
            {
                this.Value = v;
            }
        }

        /// <summary>
        /// Same wrapping, for the per-interval native keys held in ionoComputedAssocs.
        /// </summary>
        private struct IonoAssocKeyHandle
        {
            public unsafe PPI_IONO_COMPUTED_ASSOC_KEY* Value;

            public unsafe IonoAssocKeyHandle(PPI_IONO_COMPUTED_ASSOC_KEY* v)
            {
                this.Value = v;
            }
        }
    }
}
