/*
 * Runs GNSS baseline processing over the query cache and records what came out of it. Prepare
 * checks that each track chosen for processing has an antenna with a calibration matching the
 * configured correction kind and agency, and publishes feedback that lists the antenna infos
 * lacking one. Execute runs a GNSSKernel with the settings, builds a GNSSProcessingResult from its
 * output and can store the fixed results at once. A kernel exception is kept in a field during
 * Execute and published as failure feedback in Finalize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations.Gnss {
    [Serializable]
    public sealed class ProcessGNSSBaselineOperation : Operation {
        /// <summary>
        /// The only field with a DataMember name; the other three are NonSerialized and are rebuilt
        /// or filled in at run time.
        /// </summary>
        [DataMember(Name = "p")]
        private readonly IGNSSSettings gnssSettings;

        /// <summary>
        /// Handed to the kernel as the Lazy itself, so it is only evaluated if the kernel asks for
        /// the value.
        /// </summary>
        [NonSerialized]
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;

        /// <summary>
        /// Set by Execute instead of rethrowing; Finalize turns it into failure feedback.
        /// </summary>
        [NonSerialized]
        private GNSSKernelException gnssKernelException;

        /// <summary>
        /// Stays null if the kernel throws or returns null results; ProcessingResult exposes it.
        /// </summary>
        [NonSerialized]
        private GNSSProcessingResult gnssProcessingResult;

        public ProcessGNSSBaselineOperation(IGNSSSettings gnssSettings, Lazy<ITransformationSetProvider> transformationSetProvider) {
            this.gnssSettings = gnssSettings;
            this.transformationSetProvider = transformationSetProvider;
        }

        public override string AuditLogEntryKind => "GNSSBaselineProcessing";

        /// <summary>
        /// Full live updates only when Execute also flushes and stores fixed results.
        /// </summary>
        public override OperationLiveUpdateFlags LiveUpdateFlags {
            get {
                if (!gnssSettings.StoreFixedResultsImmediately) {
                    return OperationLiveUpdateFlags.None;
                }

                return OperationLiveUpdateFlags.UpdateAll;
            }
        }

        public IGNSSProcessingResult ProcessingResult {
            get { return gnssProcessingResult; }
        }

        public IGNSSSettings Settings {
            get { return gnssSettings; }
        }

        protected override void Execute(OperationUnit operationUnit) {
            IGNSSKernelResultGroup results;

            try {
                // The using block disposes the kernel whether Process returns or throws.
                using (var kernel = new GNSSKernel(base.QueryCache, operationUnit, transformationSetProvider)) {
                    results = kernel.Process(gnssSettings);
                }
            }
            catch (GNSSKernelException exception) {
                // Returning here leaves gnssProcessingResult null, so no result is put or stored.
                gnssKernelException = exception;
                return;
            }

            // Null results end Execute quietly: no result and, since no exception was caught, no
            // feedback from Finalize.
            if (results == null) {
                return;
            }

            gnssProcessingResult = new GNSSProcessingResult {
                Parameter = gnssSettings.ProcessingParameters,
                ResultKind = DateTimeFormatter.Default.ToString(DateTime.Now),
                Name = DateTimeFormatter.Default.ToString(DateTime.Now),
                Flags = GNSSProcessingResultFlags.None
            };

            if (results.KernelResults != null) {
                // Positions are counted across all kernel results, e.g. results with 3 and 5
                // positions give 8. When KernelResults is null the count is not set.
                gnssProcessingResult.NumberOfGNSSPositions = results.KernelResults.SelectMany((kr) => kr.Positions).Count();
            }

            gnssProcessingResult.StoreResult(operationUnit, results);

            operationUnit.Put(gnssProcessingResult, false);

            if (gnssSettings.StoreFixedResultsImmediately) {
                // The result just put is flushed before the fixed results are stored against it.
                operationUnit.Flush();

                // The cast needs results to be a GNSSKernelResultGroup at run time, or it throws
                // InvalidCastException.
                StoreGNSSProcessingResultOperation.StoreResult(
                    operationUnit,
                    this,
                    gnssProcessingResult,
                    (GNSSKernelResultGroup)results,
                    gnssSettings.StoreResultFilter);
            }
        }

        /// <summary>
        /// Only kernel failures are reported here; success and null results publish nothing.
        /// </summary>
        protected override void Finalize(OperationUnit operationUnit) {
            if (SuppressFeedback) {
                return;
            }

            if (gnssKernelException != null) {
                var feedback = new ProcessGNSSBaselineFeedback(
                    this.Context,
                    OperationState.Failed,
                    gnssKernelException);

                this.PublishFeedback(feedback);
            }
        }

        protected override void Prepare(OperationUnit operationUnit) {
            // GNSSAntenna is added to the batch query types before the cache's antennas are read.
            QueryCache.AppendBatchQueryTypes(new Type[] {
                typeof(GNSSAntenna) });

            Dictionary<IGNSSAntenna, List<IGNSSAntenna>> antennaParent = GNSSAntenna.CreateAntennaLookup(this.QueryCache.GNSSAntennas);

            // Only setups whose processing selection is neither Unknown nor SPP are kept.
            IEnumerable<IGNSSInstrumentSetup> instrumentSetups = this.QueryGNSSInstrumentSetups(this.QueryCache.GNSSTracks).Where(IsSelectedForProcessing);
            EntitySet<IGNSSTrack> tracks = instrumentSetups.Select((s) => s.Interval.Track).ToEntitySet();
            // The comparer makes equal antenna infos count once; a track with no antenna info is
            // recorded as an empty GNSSAntennaInfo.
            HashSet<IGNSSAntennaInfo> missingReferenceAntennaInfos = new HashSet<IGNSSAntennaInfo>(GNSSAntennaInfoComparer.Instance);
            HashSet<IGNSSAntennaInfo> missingRoverAntennaInfos = new HashSet<IGNSSAntennaInfo>(GNSSAntennaInfoComparer.Instance);

            foreach (IGNSSTrack track in tracks) {
                List<IGNSSAntenna> antennas;
                // No antenna for this info puts it in the reference set, and the calibration
                // search is skipped.
                if (!GNSSAntenna.TryGetAntennas(antennaParent, track.AntennaInfo, out antennas)) {
                    missingReferenceAntennaInfos.Add(track.AntennaInfo ?? new GNSSAntennaInfo());
                    continue; // loop to the next track
                }

                // The first calibration with values whose kind and agency both match the
                // processing parameters is taken. Agency uses ordinal, case-sensitive
                // string.Equals, so a null agency matches only a null setting.
                IGNSSAntennaCalibration calibrated = null;

                foreach (IGNSSAntenna antenna in antennas) {
                    if (antenna.Calibrations == null) {
                        continue;
                    }

                    foreach (IGNSSAntennaCalibration calibration in antenna.Calibrations) {
                        if (calibration.CalibrationValues == null) {
                            continue;
                        }

                        if (calibration.CorrectionKind != gnssSettings.ProcessingParameters.AntennaCalibrationCorrectionKind) {
                            continue;
                        }

                        if (!string.Equals(calibration.Agency, gnssSettings.ProcessingParameters.AntennaCalibrationAgency)) {
                            continue;
                        }

                        calibrated = calibration;
                        break; // only the first
                    }

                    // Once one antenna supplies a match, its other antennas are not searched.
                    if (calibrated != null) {
                        break;
                    }
                }

                // Antennas exist but none has a matching calibration, so the info goes in the
                // rover set.
                if (calibrated == null) {
                    missingRoverAntennaInfos.Add(track.AntennaInfo ?? new GNSSAntennaInfo());
                }
            }

            if (missingReferenceAntennaInfos.Count <= 0 && missingRoverAntennaInfos.Count <= 0) {
                return; // early out
            }

            // SuppressFeedback is checked after the scan, which runs either way.
            if (this.SuppressFeedback) {
                return;
            }

            // Prepare only reports the missing calibrations; it returns normally, so nothing here
            // stops processing.
            var feedback = new ProcessGNSSBaselineFeedback(
                this.Context,
                gnssSettings,
                missingReferenceAntennaInfos,
                missingRoverAntennaInfos);

            this.PublishFeedback(feedback);
        }

        /// <summary>
        /// Builds the setups for the given tracks from the cache's maps, returning null for null
        /// tracks. A reference observation interval yields a new setup copying its antenna offset,
        /// height and height kind, and every interval also adds the setups mapped to it.
        /// </summary>
        private IList<IGNSSInstrumentSetup> QueryGNSSInstrumentSetups(IEnumerable<IGNSSTrack> gnssTracks) {
            if (gnssTracks == null) {
                return null;
            }

            List<IGNSSInstrumentSetup> instrumentSetups = new List<IGNSSInstrumentSetup>();

            IGNSSInstrumentSetup s;
            foreach (IGNSSTrack track in gnssTracks) {
                foreach (GNSSInterval interval in base.QueryCache.GNSSTrackToGNSSIntervals[track]) {
                    if (interval.OccupationKind == OccupationKind.ReferenceObservation) {
                        s = new GNSSInstrumentSetup() {
                            OccupationKind = OccupationKind.ReferenceObservation,
                            Interval = interval,

                            AntennaCarrierOffset = interval.AntennaCarrierOffset,
                            AntennaHeight = interval.AntennaHeight,
                            AntennaHeightKind = interval.AntennaHeightKind
                        };
                        instrumentSetups.Add(s);
                    }

                    instrumentSetups.AddRange(
                            base.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval]);
                }
            }

            return instrumentSetups;
        }

        private bool IsSelectedForProcessing(IGNSSInstrumentSetup s) {
            var usage = gnssSettings.ProcessingConfiguration.ProcessingSelection(s);
            return usage != ProcessingTool.Unknown && usage != ProcessingTool.SPP;
        }
    }
}
