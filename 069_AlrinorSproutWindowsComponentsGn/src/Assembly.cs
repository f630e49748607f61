namespace Alrinor.Sprout.Windows.Components.Gnss
{
    using Alrinor.Sprout.Branding.Properties;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Operations.Gnss;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using Alrinor.Sprout.Workspace;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using Point = System.Windows.Point;
    using TimeSpan = System.TimeSpan;

    /// <summary>
    /// Core library module.
    /// </summary>
    public abstract partial class Assembly
    {
        /// <summary>
        /// The EllipseNEO data exporter.
        /// </summary>
        private static readonly Lazy<IDataExport> EllipseNeoExporter;
        private static readonly Lazy<GNSSChartManagerViewModel> GNSSChartManagerViewModel;
        private static readonly Logger Logger;
        private static readonly Lazy<TimeSeriesPointChartManagerViewModel> TimeSeriesPointChartManagerViewModel;

        /// <summary>
        /// Initializes this assembly.
        /// </summary>
        public static void Initialize()
        {
            RegisterContent();
#if OTHER_DOMAIN_VERSION
            RegisterDefaultSettings();
            RegisterEvents();
#endif
        }

        /// <summary>
        /// Checks if the GNSS Ellipse Neo exporter is loaded.
        /// </summary>
        /// <returns>True if it's liscened, else false.</returns>
        public static bool IsInstalledEllipseNeo()
        {
            // The license option name is kept encoded and is decoded on every call; the option
            // counts as licensed only when the license returns non-empty information for it.
            string licenseOptionName = EncodeUtility.Base64Decode("Q2FsY3VsYXRpb24uQWR2YW5jZWRHTlNTQW5hbHlzaXNPcHRpb24uTmVv");
            // With no license loaded the exporter is reported as not installed, rather than
            // failing.
#if OTHER_DOMAIN_VERSION
            if (License.Default == null)
            {
                return false;
            }

            return !string.IsNullOrEmpty(License.Default.GetInformation(licenseOptionName));
#else
            // The built licensing holds no per-option information lookup: the option stays unlicensed.
            return false;
#endif
        }

        /// <summary>
        /// Uninitializes this assembly.
        /// </summary>
        public static void Uninitialize()
        {
        }

        /// <summary>
        /// Adds the GNSS antenna calibration.
        /// </summary>
        /// <param name="obj">The parameter data.</param>
        private static void AddGNSSAntennaCalibration(object obj)
        {
            var gnssAntennaCalibrationParameters = obj as GNSSAntennaCalibrationParameters;
            if (gnssAntennaCalibrationParameters == null)
            {
                return;
            }

            var documentContext = gnssAntennaCalibrationParameters.DocumentContext;
            if (documentContext == null)
            {
                return;
            }

            var objectReferences = gnssAntennaCalibrationParameters.ObjectReferences;
            if (objectReferences == null)
            {
                return;
            }

            if (gnssAntennaCalibrationParameters.Agency == null)
            {
                return;
            }

            // The default kind value is treated as "no kind chosen", so the request is ignored.
            if (gnssAntennaCalibrationParameters.AntennaCorrectionKind == default(AntennaCorrectionKind))
            {
                return;
            }

            var operations = new List<Operation>();
            var cloningContext = new CloningContext();
            var queryCache = documentContext.QueryCache;
            var gnssAntennas = queryCache.GNSSAntennas;
            // Antenna names are compared ignoring case. Once one antenna with a given name is
            // changed, later references to any antenna of that name are skipped, even if they
            // carry different ids.
            var visitedGnssAntennaNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var objectReference in objectReferences)
            {
                var gnssAntenna = gnssAntennas.Find(objectReference.RootId);
                if (gnssAntenna == null)
                {
                    continue;
                }

                if (visitedGnssAntennaNames.Contains(gnssAntenna.IGSName))
                {
                    continue;
                }

                if (gnssAntenna.Calibrations.Any(x => x.CorrectionKind == gnssAntennaCalibrationParameters.AntennaCorrectionKind))
                {
                    continue;
                }

                // The reference must resolve to a calibration under this antenna; references to
                // the antenna itself or to other leaves produce nothing.
                var gnssAntennaCalibration = objectReference.GetLeaf<GNSSAntennaCalibration>(gnssAntenna);
                if (gnssAntennaCalibration == null)
                {
                    continue;
                }

                // A calibration that already uses the requested file and kind needs no change.
                if (string.Equals(gnssAntennaCalibration.Agency, gnssAntennaCalibrationParameters.Agency, StringComparison.InvariantCultureIgnoreCase) && gnssAntennaCalibration.CorrectionKind == gnssAntennaCalibrationParameters.AntennaCorrectionKind)
                {
                    continue;
                }

                if (gnssAntennaCalibration.CorrectionKind != gnssAntennaCalibrationParameters.AntennaCorrectionKind)
                {
                    continue;
                }

                // The name is recorded only here, so antennas skipped by the checks above do not
                // block later antennas with the same name.
                visitedGnssAntennaNames.Add(gnssAntenna.IGSName);
                // The antenna is cloned and changed, and the stored one stays untouched until the
                // operation runs. One cloning context is shared by every clone in this request.
                var newGnssAntenna = CloneFactory.Default.Clone<GNSSAntenna>(cloningContext, gnssAntenna);
                var calibrations = newGnssAntenna.Calibrations;
                var newGnssAntennaCalibration = new GNSSAntennaCalibration(gnssAntennaCalibration);
                newGnssAntennaCalibration.Agency = gnssAntennaCalibrationParameters.Agency;
                // The first file name ever used is kept across repeated edits. For example, A
                // replaced by B, then B replaced by C, still leaves A as the original.
                newGnssAntennaCalibration.SourceAgency = gnssAntennaCalibration.SourceAgency ?? gnssAntennaCalibration.Agency;
                newGnssAntennaCalibration.DataSource = DataSource.UserEntered;
                // Flags from the source calibration are cleared on the new one.
                newGnssAntennaCalibration.CalibrationFlags = default(GNSSAntennaCalibrationFlags);
                calibrations.Add(newGnssAntennaCalibration);
                operations.Add(Operation.Factory.NewModifyOperation(gnssAntenna, newGnssAntenna));
            }

            // All antenna changes are executed and appended as a single history entry, so one undo
            // reverts them together.
            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Assigns the control point to GNSS instrument setup.
        /// </summary>
        /// <param name="obj">The object.</param>
        private static void AssignControlPointToGNSSInstrumentSetup(object obj)
        {
            var gnssIntervalParameters = obj as GNSSIntervalParameters;
            if (gnssIntervalParameters?.DocumentContext == null)
            {
                return;
            }

            if (!gnssIntervalParameters.GNSSIntervals.Any())
            {
                return;
            }

            var documentContext = gnssIntervalParameters.DocumentContext;
            var queryCache = documentContext.QueryCache;
            var mixedGNSSTracks = new StringIdSet();
            var controlCodeToControlPoints = new Dictionary<string, List<TechnicalPoint>>();
            var operations = new List<Operation>();
            var cloningContext = new CloningContext();
            var visited = new EntitySet<GNSSInstrumentSetupEntity>();
            foreach (var gnssInterval in gnssIntervalParameters.GNSSIntervals)
            {
                // Single throws unless the interval maps to exactly one instrument setup.
                var gnssInstrumentSetup = queryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval.GetObject(documentContext.Resolver)].Single();
                // Each setup is handled once, even when several selected intervals share it.
                if (!visited.Add(gnssInstrumentSetup))
                {
                    continue;
                }

                // Another generation of the point model: 078's technical point holds no code, name or nullable height,
                // and its GNSS setup no control point.
#if OTHER_DOMAIN_VERSION
                var technicalPoint = gnssInstrumentSetup.TechnicalPoint;
                // Control points are grouped first by point code and then by height.
                var controlCode = (string)technicalPoint.Code;
                var controlPoints = controlCodeToControlPoints.GetOrAdd(controlCode, l => new List<TechnicalPoint>());
                // Setups with the same code and equal height share one new control point. The
                // height of a stored point is null when it came from a kinematic survey. Such a
                // point is then matched only by later setups whose own height is also null, and
                // other setups with that code get a new point.
                var controlPoint = controlPoints.FirstOrDefault(l => l.Position.Height.Equals(technicalPoint.Position.Height));
                if (controlPoint == null)
                {
                    controlPoint = new TechnicalPoint();
                    controlPoint.Name = technicalPoint.Name;
                    controlPoint.Position = new Position(technicalPoint.Position);
                    controlPoint.PointRole = PointRole.GpsReferencePoint;
                    controlPoint.DataSource = DataSource.UserEntered;
                    controlPoint.Code = Code.ControlCode;
                    var position = controlPoint.Position;
                    // Heights of kinematic-survey points are not carried over to the control
                    // point.
                    if (position.Height != null && technicalPoint.PointRole == PointRole.GnssKinematic)
                    {
                        position.Height = null;
                    }

                    controlPoints.Add(controlPoint);
                    // The new point is added through an operation, so it becomes part of the same
                    // undo step as the setups that use it.
                    operations.Add(Operation.Factory.NewCreateOperation(controlPoint));
                }

                // The query is lazy and runs inside the loop below. The current setup always
                // passes, because it is already in the visited set. Any other setup on the same
                // abstract point passes only the first time it is seen, and is then marked visited
                // so later intervals skip it.
                var dependentGnssInstrumentSetups = queryCache.AbstractPointToTechnicalPoints[gnssInstrumentSetup.AbstractPoint]
                    .SelectMany(x => queryCache.TechnicalPointToGNSSInstrumentSetup[x])
                    .Where(x => x == gnssInstrumentSetup || visited.Add(x));
                foreach (var dependentGnssInstrumentSetup in dependentGnssInstrumentSetups)
                {
                    var newGnssInstrumentSetup = CloneFactory.Default.Clone<GNSSInstrumentSetupEntity>(cloningContext, dependentGnssInstrumentSetup);
                    // Every dependent setup is linked to the same control point as the current
                    // setup.
                    newGnssInstrumentSetup.ControlPoint = controlPoint;
                    operations.Add(Operation.Factory.NewModifyOperation(dependentGnssInstrumentSetup, newGnssInstrumentSetup));
                }
#endif
            }

            // All added points and changed setups become one history entry.
            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }
    }
}
