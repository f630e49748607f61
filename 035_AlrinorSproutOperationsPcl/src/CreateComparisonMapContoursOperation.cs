using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Operations.Pcl
{
    /// <summary>
    /// Implements an operation for creating the comparison map contours.
    /// </summary>
    [Serializable]
    public sealed class CreateComparisonMapContoursOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes an instance of the <see cref="CreateComparisonMapContoursOperation" /> type.
        /// </summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <param name="levels">The contour levels.</param>
        public CreateComparisonMapContoursOperation(IComparisonMap comparisonMap, IEnumerable<double> levels)
        {
            if (comparisonMap == null)
            {
                throw new ArgumentNullException(nameof(comparisonMap));
            }

            if (!comparisonMap.HasValidTargets())
            {
                throw new ArgumentException("The map to process has not received valid targets.", nameof(comparisonMap));
            }

            // Execute later calls Single() on the same query, so the single-target rule is checked
            // here to fail early.
            if (comparisonMap.GetTargets<ISurface>(QueryCache).Count() != 1)
            {
                throw new ArgumentException("The map must have exactly one target.", nameof(comparisonMap));
            }

            if (levels == null)
            {
                throw new ArgumentNullException(nameof(levels));
            }

            this.comparisonMap = comparisonMap;
            // Copied into a private list because Execute sorts it in place, which must not affect
            // the caller's sequence.
            this.levels = levels.ToList();
        }

        /// <summary>
        /// Gets the kind of audit log entry this operation logs.
        /// </summary>
        public override string AuditLogEntryKind => nameof(CreateComparisonMapContoursOperation);

        /// <summary>
        /// Gets the live update flags of the operation.
        /// </summary>
        public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.None;

        /// <summary>
        /// Retrieves the telemetry data for this operation.
        /// </summary>
        /// <returns>The telemetry data.</returns>
        public override OperationTelemetryData GetTelemetryData()
        {
            return telemetryData;
        }

        /// <summary>
        /// Converts the operation to an audit log entry.
        /// </summary>
        /// <returns>The audit log entry.</returns>
        public override AuditLogEntry ToAuditLogEntry()
        {
            var entry = CreateAuditLogEntry();

            entry.Properties = new Dictionary<string, object>
            {
                ["ComparisonMap"] = comparisonMap.Id()
            };

            return entry;
        }

        /// <summary>
        /// Executes the operation on an operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <exception cref="ArgumentNullException">The operation unit is not specified.</exception>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            //
            // Retrieve the parameters required for the contour calculation:
            //

            // - Contour Engine:
            var contourEngine = ServiceProvider.Current.GetExport<IContourEngine>().Value;

            if (contourEngine == null)
            {
                throw new InvalidOperationException("The contour engine service is not available.");
            }

            // - Reference Surface:
            var referenceSurface = comparisonMap.GetTargets<ISurface>(QueryCache).Single();

            if (referenceSurface == null)
            {
                throw new InvalidOperationException("The reference surface of the comparison map is not available.");
            }

            //
            // Create the comparison map contours:
            //

            // - Create a writable clone of the comparison map:
            comparisonMap = operationUnit.GetWritableClone((ComparisonMap)comparisonMap);

            // Sorting is stable across repeated runs of the operation, so reapplying it gives the
            // same order.
            levels.Sort(); // sort the list (e.g. to create the text labels correctly later)

            // Loaded lazily so the persistence settings are read only when one of the two
            // properties below needs a default.
            var cutFillMapSettings = new FastLazy<CutFillMapSettings>(operationUnit.LoadPersistenceSettings<CutFillMapSettings>);

            // - Check the minimum contour length property and, if necessary, get it from the persistence settings:
            if (double.IsNaN(comparisonMap.MinContourLength) || comparisonMap.MinContourLength < 0.0) // a negative value indicates that the default value should be used (e.g. for backward compatibility)
            {
                // The default is written onto the clone, so the map keeps this value afterwards
                // and later runs no longer fall back to the settings.
                comparisonMap.MinContourLength = cutFillMapSettings.Value.MinContourLength;
            }

            // - Check the contour decimation property and, if necessary, get it from the persistence settings:
            if (double.IsNaN(comparisonMap.ContourDecimationTolerance) || comparisonMap.ContourDecimationTolerance < 0.0) // a negative value indicates that the default value should be used (e.g. for backward compatibility)
            {
                comparisonMap.ContourDecimationTolerance = cutFillMapSettings.Value.ContourDecimationTolerance;
            }

            // - Create the contours and fill them into the comparison map:
            contourEngine.CreateContours(operationUnit.TransformationSetProvider, comparisonMap, referenceSurface, levels);

            // The modified clone must be put back into the unit, or the contours created above
            // would not be persisted.
            operationUnit.Put<IEntity>(comparisonMap.Entity(), true);

            // - TelemetryData:
            telemetryData = new OperationTelemetryData();
            // A metric of 0 is recorded when the levels list is empty; the engine is still called
            // in that case.
            telemetryData.AddMetric("numberOfContourLevels", levels.Count);

            if (Logger.IsInfoEnabled)
            {
                Logger.Info("Creating contours of comparison map {0} with {1} contour levels.", comparisonMap.Id(), levels.Count);
            }
        }

        /// <summary>
        /// The contour levels.
        /// </summary>
        [DataMember(Name = "l")]
        private readonly List<double> levels;

        /// <summary>
        /// The comparison map.
        /// </summary>
        [NonSerialized]
        private IComparisonMap comparisonMap;

        /// <summary>
        /// The telemetry data.
        /// </summary>
        [NonSerialized]
        private OperationTelemetryData telemetryData;
    }
}
