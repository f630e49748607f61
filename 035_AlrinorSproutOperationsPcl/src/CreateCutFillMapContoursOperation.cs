/*
 * Defines an undoable operation that builds contour lines for a cut/fill map at a chosen set of
 * levels against the map's target surface. The constructor checks and stores the map and a private
 * copy of the levels. Execute resolves the contour engine and the target surface, switches to a
 * writable clone of the map, and fills in any missing contour parameters from persisted settings.
 * It then generates the contours, stores the map back through the operation unit, and records
 * telemetry that GetTelemetryData returns afterwards.
 */
namespace Alrinor.Sprout.Operations.Pcl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Core.Modularity;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Utility;

    using NLog;

    [Serializable]
    public sealed class CreateCutFillMapContoursOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only the levels are persisted, under the short key "l"; the map and telemetry fields are
        /// marked NonSerialized.
        /// </summary>
        [DataMember(Name = "l")]
        private readonly List<double> levels;

        [NonSerialized]
        private ICutFillMap cutFillMap;

        [NonSerialized]
        private OperationTelemetryData telemetryData;

        /// <summary>
        /// The map must carry a non-empty TargetSurface, because Execute looks the surface up by
        /// that value and cannot contour without it.
        /// </summary>
        public CreateCutFillMapContoursOperation(ICutFillMap cutFillMap, IEnumerable<double> levels)
        {
            if (cutFillMap == null)
            {
                throw new ArgumentNullException("cutFillMap");
            }

            if (string.IsNullOrEmpty(cutFillMap.TargetSurface))
            {
                throw new ArgumentException("Target surface required", "cutFillMap");
            }

            if (levels == null)
            {
                throw new ArgumentNullException("levels");
            }

            this.cutFillMap = cutFillMap;
            // ToList copies the caller's sequence, so the in-place Sort in Execute never reorders
            // the caller's collection.
            this.levels = levels.ToList();
        }

        public override string AuditLogEntryKind
        {
            get
            {
                return "CreateCutFillMapSegments";
            }
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get
            {
                return OperationLiveUpdateFlags.None;
            }
        }

        /// <summary>
        /// Returns null until Execute has completed, because the telemetry object is created only
        /// at its end.
        /// </summary>
        public override OperationTelemetryData GetTelemetryData()
        {
            return this.telemetryData;
        }

        public override AuditLogEntry ToAuditLogEntry()
        {
            var entry = this.CreateAuditLogEntry();
            entry.Properties = new Dictionary<string, object>
            {
                { "CutFillMap", this.cutFillMap.Id() },
            };

            return entry;
        }

        /// <summary>
        /// Every failing check comes before the map is cloned or modified, so an exception leaves
        /// the unit's copy of the map untouched.
        /// </summary>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            var contourEngine = ServiceProvider.Current.GetExport<IContourEngine>().Value;
            if (contourEngine == null)
            {
                throw new InvalidOperationException("No implementation of CreateCutFillMapContoursOperation available.");
            }

            var targetSurface = this.QueryCache.LibrarySurfaces.Find(this.cutFillMap.TargetSurface);
            if (targetSurface == null)
            {
                throw new InvalidOperationException("Target surface not found");
            }

            // From here on the field points at the unit's writable clone, so every later change
            // and the final Put act on that clone.
            this.cutFillMap = operationUnit.GetWritableClone((CutFillMap)this.cutFillMap);

            // Sorting happens in place and makes contour levels ascend, e.g. {2.0, -1.0, 0.5}
            // becomes {-1.0, 0.5, 2.0}.
            this.levels.Sort();
            // The loader is passed as a delegate rather than called, so settings are read through
            // Value only when one of the fallbacks below needs them.
            var cutFillMapSettings = new FastLazy<CutFillMapSettings>(operationUnit.LoadPersistenceSettings<CutFillMapSettings>);
            // NaN or a negative length counts as unset and is replaced from settings; zero is a
            // valid value and is kept, e.g. -1 becomes the settings value while 0 stays 0.
            if (double.IsNaN(this.cutFillMap.MinContourLength) || this.cutFillMap.MinContourLength < 0)
            {
                this.cutFillMap.MinContourLength = cutFillMapSettings.Value.MinContourLength;
            }

            if (double.IsNaN(this.cutFillMap.ContourDecimationTolerance) || this.cutFillMap.ContourDecimationTolerance < 0)
            {
                this.cutFillMap.ContourDecimationTolerance = cutFillMapSettings.Value.ContourDecimationTolerance;
            }

            // The engine receives the already-defaulted clone and the sorted levels.
            contourEngine.CreateContours(operationUnit.TransformationSetProvider, this.cutFillMap, targetSurface, this.levels);

            // Storing the clone's entity makes the generated contours and the defaulted parameters
            // part of the unit's changes.
            operationUnit.Put(this.cutFillMap.Entity(), true);

            this.telemetryData = new OperationTelemetryData();
            this.telemetryData.AddMetric("LevelsCount", this.levels.Count);

            if (Logger.IsInfoEnabled)
            {
                Logger.Info("Created Contours for CutFillMap {0}, with {1} levels", this.cutFillMap.Id(), this.levels.Count);
            }
        }
    }
}
