/*
 * Builds a cut/fill map feature. Execute, the only entry point, first resolves the map's reference
 * and target surfaces from the library cache. It then fills unset date, source and contour
 * parameters, partly from persisted settings, and has an IMeshCalculation service compute the map.
 * Next it rebuilds the tolerance color ramp around the map's cut and fill tolerances, recolors the
 * mesh and stores the map in the operation unit. The passed-in map is changed in place, and the
 * telemetry field stays null until Execute reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Operations.Pcl
{
    [Serializable]
    public sealed class CreateCutFillMapOperation : CreateOperation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Not serialized, so a deserialized instance carries no map.
        /// </summary>
        [NonSerialized]
        private readonly CutFillMap cutFillMap;
        [NonSerialized]
        private OperationTelemetryData telemetryData;

        /// <summary>
        /// Passes null to the base and rejects a null map at once, so Execute can use the field
        /// without checks.
        /// </summary>
        public CreateCutFillMapOperation(CutFillMap cutFillMap)
            : base(null)
        {
            this.cutFillMap = cutFillMap ?? throw new ArgumentNullException(nameof(cutFillMap));
        }

        public override string AuditLogEntryKind => nameof(CreateCutFillMapOperation);
        /// <summary>
        /// Zero means no live update flags are set.
        /// </summary>
        public override OperationLiveUpdateFlags LiveUpdateFlags => (OperationLiveUpdateFlags)0;

        public override OperationTelemetryData GetTelemetryData() => telemetryData;

        public override AuditLogEntry ToAuditLogEntry()
        {
            OperationAuditLogEntry createAuditLogEntry = CreateAuditLogEntry();
            // The audit entry records only the map's id, under the key "cutFillMap".
            createAuditLogEntry.Properties = new Dictionary<string, object> { {nameof(cutFillMap), cutFillMap.Id()} };
            return createAuditLogEntry;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            // Wrapped lazily so persisted settings are loaded only if one of the fallbacks below
            // needs them.
            FastLazy<CutFillMapSettings> settings = default;

            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            Stopwatch stopwatch;
            Surface reference, target;

            // A missing export stops the operation before any surface lookup or change to the map.
            IMeshCalculation service = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
            if (service == null)
                throw new InvalidOperationException("Mesh calculation service is not available");

            reference = QueryCache.LibrarySurfaces.Find(cutFillMap.ReferenceSurface);
            if (reference == null)
                throw new InvalidOperationException("cutFillMap.ReferenceSurface could not be resolved through the data source");

            target = QueryCache.LibrarySurfaces.Find(cutFillMap.TargetSurface);
            if (target == null)
                throw new InvalidOperationException("cutFillMap.TargetSurface could not be resolved through the data source");

            // A default (MinValue) timestamp counts as unset and is replaced with local time.
            if (cutFillMap.DateTime == DateTime.MinValue)
                cutFillMap.DateTime = DateTime.Now;

            if (cutFillMap.DataSource == null)
                cutFillMap.DataSource = DataSource.UserEntered;

            stopwatch = Stopwatch.StartNew();
            settings = new FastLazy<CutFillMapSettings>(new Func<CutFillMapSettings>(operationUnit.LoadPersistenceSettings<CutFillMapSettings>));


            // first, fall back to settings if no value was provided
            if (double.IsNaN(cutFillMap.MinContourLength) || cutFillMap.MinContourLength < 0.0)
                cutFillMap.MinContourLength = settings.Value.MinContourLength;

            // second, fall back to settings if no value was provided
            if (double.IsNaN(cutFillMap.ContourDecimationTolerance) || cutFillMap.ContourDecimationTolerance < 0.0)
                cutFillMap.ContourDecimationTolerance = settings.Value.ContourDecimationTolerance;

            // The contour fallbacks above must run first, because the service reads those values
            // from the map.
            service.CreateCutFillMap(operationUnit, operationUnit.TransformationSetProvider, cutFillMap, reference, (ISurface)target);

            // Ramps are checked after the service call, and a null set is taken from the settings.
            if (cutFillMap.ColorRamps == null)
                cutFillMap.ColorRamps = settings.Value.ColorRamps;

            ColorRamp colorRamp = null;
            IDictionary<ColorMode, ColorRamp> dict = cutFillMap.ColorRamps;
            bool flag = dict != null && dict.TryGetValue(ColorMode.Tolerance, out colorRamp);

            // Only a tolerance ramp with exactly three stops is rebuilt. Each stop keeps its color
            // and gets a new position; any other ramp is left unchanged.
            if (flag && colorRamp != null && colorRamp.Count == 3)
            {
                // For a non-default distribution the stops sit at the fill tolerance, one epsilon
                // below the cut tolerance and at the cut tolerance. The last two stops therefore
                // form a sharp step at the cut limit.
                if (cutFillMap.ColorDistributionKind != default(ColorDistributionKind))
                {
                    ColorRamp colorRamp1 = new ColorRamp();
                    ColorRampItem colorRampItem = colorRamp[0];
                    colorRamp1.Add(ColorRampItem.FromColorAndPosition(colorRampItem.Color, cutFillMap.MaxFillTolerance));

                    colorRampItem = colorRamp[1];
                    colorRamp1.Add(ColorRampItem.FromColorAndPosition(colorRampItem.Color, cutFillMap.MaxCutTolerance - MathPrecision.EpsilonOf(cutFillMap.MaxCutTolerance)));

                    colorRampItem = colorRamp[2];
                    colorRamp1.Add(ColorRampItem.FromColorAndPosition(colorRampItem.Color, cutFillMap.MaxCutTolerance));

                    colorRamp = colorRamp1;
                }
                else
                {
                    // For the default distribution the middle stop is pinned at 0.0. A tolerance
                    // that is exactly zero is moved one epsilon away from it, fill downward and
                    // cut upward, so the outer stops never share the middle position.
                    ColorRamp colorRamp1 = new ColorRamp();
                    ColorRampItem colorRampItem = colorRamp[0];
                    colorRamp1.Add(ColorRampItem.FromColorAndPosition(colorRampItem.Color, cutFillMap.MaxFillTolerance != 0.0 ? cutFillMap.MaxFillTolerance : cutFillMap.MaxFillTolerance - MathPrecision.EpsilonOf(cutFillMap.MaxFillTolerance)));
                    colorRampItem = colorRamp[1];
                    colorRamp1.Add(ColorRampItem.FromColorAndPosition(colorRampItem.Color, 0.0));
                    colorRampItem = colorRamp[2];
                    colorRamp1.Add(ColorRampItem.FromColorAndPosition(colorRampItem.Color, cutFillMap.MaxCutTolerance != 0.0 ? cutFillMap.MaxCutTolerance : cutFillMap.MaxCutTolerance + MathPrecision.EpsilonOf(cutFillMap.MaxCutTolerance)));
                    colorRamp = colorRamp1;
                }
                // The rebuilt ramp replaces the old entry in the map's own dictionary.
                cutFillMap.ColorRamps[ColorMode.Tolerance] = colorRamp;
            }

            // Colors and histogram are recomputed only after the ramp is replaced, so they follow
            // the new stop positions.
            cutFillMap.UpdateMeshColors();
            cutFillMap.UpdateHistogram();

            // The timing covers settings loading, the service call and recoloring, but not the
            // store or the vertex and triangle counts below.
            stopwatch.Stop();

            // A shape that is not a mesh gives zero vertices and zero triangles in the telemetry.
            IMesh mesh = cutFillMap.Shape as IMesh;
            operationUnit.Put<CutFillMap>(cutFillMap, true);

            telemetryData = new OperationTelemetryData("CreateCutFillOperation [s]", stopwatch.ElapsedMilliseconds);
            int num1 = mesh != null ? mesh.GetVertices().Count() : 0;
            int num2 = mesh != null ? mesh.GetTriangles().Count() : 0;
            telemetryData.AddMetric("Number of Triangles", num2);
            telemetryData.AddMetric("Number of Vertices", num1);

            // The check skips building the log message and boxing the counts when info logging is
            // off.
            if (Logger.IsInfoEnabled)
                Logger.Info("Created cutfillmap {0} with {1} vertices and {2} triangles", cutFillMap.FeatureId, num1, num2);
        }
    }
}
