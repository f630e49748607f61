/*
 * Wires the adjustment component into the host. Initialize adds this assembly's view models to
 * Caliburn.Micro and then binds each adjustment command id to an execute handler, most of them
 * with a can-execute predicate. The compute and pre-analysis handlers follow one pattern. They
 * unpack the parameters, return early on a wrong type or a missing document context, and re-check
 * licensing for the requested dimension. They then build AdjustmentSettings from the document's
 * current settings with the dimension forced, and run the operation through the document's undo
 * history while holding a BusyManager ticket keyed by this type and an activity id. Settings
 * commands open dialogs through ShowFixedSizeWindow, and report commands resolve a stored result
 * and show its report.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Adjustment.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    /// <summary>
    /// Contains the initialization code of this assembly.
    /// </summary>
    public abstract class Assembly
    {
        #region Public Methods

        /// <summary>
        /// Registers the view models and commands of this assembly.
        /// </summary>
        public static void Initialize()
        {
            // View models are registered before commands. Uninitialize does not undo either
            // registration.
            RegisterViewModels();
            RegisterCommands();
        }

        /// <summary>
        /// Uninitializes the assembly. Does nothing.
        /// </summary>
        public static void Uninitialize()
        {
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Enables the purge command when the document's query cache holds anything adjusted. That
        /// means a technical point, TPS measurement, GNSS baseline or level line application with a
        /// non-null AdjustedResult, or any adjustment result flagged Latest. A non-matching
        /// argument, or a missing context, perspective or cache, yields false.
        /// </summary>
        private static bool CanClearNetworkResult(object arg)
        {
            if (arg is AdjustmentProcessingResultParameters adjustmentParams)
            {
                // The null-conditional chain leaves cache null instead of throwing when the
                // document context or perspective is missing.
                var cache = adjustmentParams.DocumentContext?.Perspective?.QueryCache;
                if (cache != null)
                {
                    // All five Any checks run before they are combined, so every collection is
                    // queried even when an earlier one already matched. Each Any stops at its
                    // first match.
                    var technicalPoints = cache.TechnicalPoints.Any(tp => tp.AdjustedResult != null);
                    var tpsMeasurements = cache.TPSMeasurements.Any(m => m.AdjustedResult != null);
                    var gnssBaselines = cache.GNSSBaselines.Any(b => b.AdjustedResult != null);
                    var levelLineApplicationsAny = cache.LevelLineApplications.Any(la => la.AdjustedResult != null);
                    var adjustmentResults = cache.AdjustmentResults.Any(ar => ar.Flags.HasFlag(AdjustmentResultFlags.Latest));

                    return technicalPoints || tpsMeasurements || gnssBaselines || levelLineApplicationsAny || adjustmentResults;
                }
            }

            return false;
        }

        /// <summary>
        /// Enabled if either the 1D or the 3D adjustment feature checks out. The dimension inside
        /// the argument is not inspected here; ComputeLoops checks it later through
        /// IsValidLicenseAvailable. Example: with only 1D licensed and a parameter dimension of XY,
        /// the command is enabled but ComputeLoops returns without running.
        /// </summary>
        private static bool CanComputeLoops(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment1D) ||
                LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Accepts either feature, which is the same rule IsValidLicenseAvailable applies to
        /// DimensionKind.Z.
        /// </summary>
        private static bool CanComputeLoops1D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment1D) ||
                LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Needs the 3D feature alone, which is the same rule IsValidLicenseAvailable applies to
        /// XY.
        /// </summary>
        private static bool CanComputeLoops2D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Needs the 3D feature alone, which is the same rule IsValidLicenseAvailable applies to
        /// XYZ.
        /// </summary>
        private static bool CanComputeLoops3D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Same rule as CanComputeLoops: some adjustment feature must check out. The dimension
        /// carried by the argument is only checked when ComputeNetwork runs.
        /// </summary>
        private static bool CanComputeNetwork(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment1D) ||
                LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Either feature enables the Z-only network command.
        /// </summary>
        private static bool CanComputeNetwork1D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment1D) ||
                LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Only the 3D feature enables the XY network command.
        /// </summary>
        private static bool CanComputeNetwork2D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Only the 3D feature enables the XYZ network command.
        /// </summary>
        private static bool CanComputeNetwork3D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Expects a ResultReportParameters, and the direct cast throws for any other argument
        /// type. It is true only when the perspective is available and the referenced result
        /// resolves to a loops result. Its registration is wrapped in RefreshOnSelectionChanged.
        /// </summary>
        private static bool CanOpenLoopsAdjustmentReport(object arg)
        {
            var resultReportParams = (ResultReportParameters)arg;
            if (!resultReportParams.TryGetPerspective(out ProjectPerspective p))
            {
                return false;
            }

            // The result is a reference resolved through the perspective's resolver. A null
            // reference and an unresolved object both end in false.
            var result = resultReportParams.Result?.GetObject(p.Resolver);
            if (result != null)
            {
                return result.IsLoopsResult();
            }

            return false;
        }

        /// <summary>
        /// Same checks as CanOpenLoopsAdjustmentReport, but for a network adjustment. This
        /// registration is not wrapped in RefreshOnSelectionChanged.
        /// </summary>
        private static bool CanOpenNetworkAdjustmentReport(object arg)
        {
            var resultReportParams = (ResultReportParameters)arg;
            if (!resultReportParams.TryGetPerspective(out ProjectPerspective p))
            {
                return false;
            }

            var result = resultReportParams.Result?.GetObject(p.Resolver);
            if (result != null)
            {
                return result.IsNetworkAdjustment();
            }

            return false;
        }

        /// <summary>
        /// Same checks as CanOpenLoopsAdjustmentReport, but for a pre-analysis result.
        /// </summary>
        private static bool CanOpenPreAnalysisAdjustmentReport(object arg)
        {
            var resultReportParams = (ResultReportParameters)arg;
            if (!resultReportParams.TryGetPerspective(out ProjectPerspective p))
            {
                return false;
            }

            var result = resultReportParams.Result?.GetObject(p.Resolver);
            if (result != null)
            {
                return result.IsPreAnalysisResult();
            }

            return false;
        }

        /// <summary>
        /// Same licence rule as CanComputeNetwork, written as an if: true when either feature
        /// checks out, whatever dimension the argument carries.
        /// </summary>
        private static bool CanPreAnalysis(object arg)
        {
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment1D) ||
                LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment3D))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Either feature enables the Z-only pre-analysis.
        /// </summary>
        private static bool CanPreAnalysis1D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment1D) ||
                LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Only the 3D feature enables the XY pre-analysis.
        /// </summary>
        private static bool CanPreAnalysis2D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Only the 3D feature enables the XYZ pre-analysis.
        /// </summary>
        private static bool CanPreAnalysis3D(object arg)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
        }

        /// <summary>
        /// Enables storing only when the parameters carry an adjustment result that is a network
        /// adjustment. The document context is not checked here; StoreNetworkResult checks it.
        /// </summary>
        private static bool CanStoreNetworkResult(object arg)
        {
            if (arg is AdjustmentProcessingResultParameters parameters)
            {
                var result = parameters.AdjustmentResult;
                if (result != null)
                {
                    return result.IsNetworkAdjustment();
                }
            }

            return false;
        }

        /// <summary>
        /// Clears network results through the document's undo history. When the given result is a
        /// network adjustment flagged Latest, the operation targets that one result. Every other
        /// case uses the parameterless ClearNetworkResultOperation: a null result, a loops or
        /// pre-analysis result, or a network result without Latest. A wrong argument type or a
        /// missing context does nothing.
        /// </summary>
        private static void ClearNetworkResult(object arg)
        {
            if (arg is AdjustmentProcessingResultParameters resultParams)
            {
                var dc = resultParams.DocumentContext;
                if (dc == null)
                {
                    return;
                }
                var network = resultParams.AdjustmentResult;
                if (network != null && network.IsNetworkAdjustment())
                {
                    if (network.Flags.HasFlag(AdjustmentResultFlags.Latest))
                    {
                        dc.Catalog.History.Do(new ClearNetworkResultOperation(network));
                        // Returning here keeps the general clear below from also running after the
                        // targeted one.
                        return;
                    }
                }
                dc.Catalog.History.Do(new ClearNetworkResultOperation());
            }
        }

        /// <summary>
        /// Runs a loop computation for the dimension named in the parameters. It rejects a wrong
        /// argument or a missing context and re-checks the licence. It then builds settings with
        /// DimensionKind forced to the requested value and runs ComputeLoopsOperation while a busy
        /// ticket is held. Unlike the network commands, the changed dimension is never passed to
        /// AdjustmentSettings.Update and only reaches the operation.
        /// </summary>
        private static void ComputeLoops(object arg)
        {
            if (!(arg is AdjustmentProcessingParameters parameters) || parameters.DocumentContext == null)
            {
                return;
            }
            var dimension = parameters.DimensionKind;
            // The licence is checked again here because CanComputeLoops only requires some
            // adjustment feature, not the one this dimension needs.
            if (!IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var dc = parameters.DocumentContext;

            // Settings are read from Current at execution time, so edits made in the settings
            // dialogs before the command runs are used.
            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            // The cast requires the perspective's provider to implement
            // ITransformationSetProvider. Any other type throws InvalidCastException before a
            // ticket is taken.
            var coordinateSystem = (ITransformationSetProvider)dc.Perspective.TransformationSetProvider;
            // The using block disposes the ticket even if the operation throws, so the busy state
            // under ComputationActivityId ends with the computation.
            using (var ticket = BusyManager.Instance.GetTicket(typeof(Assembly), ComputationActivityId))
            {
                var op = new ComputeLoopsOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(op);
            }
        }

        /// <summary>
        /// Variant fixed to DimensionKind.Z with the same steps as ComputeLoops. The ticket is
        /// released in a finally block instead of a using block.
        /// </summary>
        private static void ComputeLoops1D(object arg)
        {
            var dimension = DimensionKind.Z;
            // The as-cast turns a wrong argument type into null, so the single null check on dc
            // covers both a wrong argument and a missing context.
            var parameters = arg as AdjustmentProcessingParameters;
            var dc = parameters?.DocumentContext;
            if (dc == null)
            {
                return;
            }
            if (!IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            ITransformationSetProvider coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.TransformationSetProvider;

            // Declared outside the try so the finally can reach it. The null-conditional dispose
            // covers GetTicket throwing before assignment.
            BusyTicket ticket = null;

            try
            {
                ticket = BusyManager.Instance.GetTicket(typeof(Assembly), ComputationActivityId);
                var op = new ComputeLoopsOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(op);
            }
            finally
            {
                ticket?.Dispose();
            }
        }

        /// <summary>
        /// Variant fixed to DimensionKind.XY, so only the 3D feature lets it run.
        /// </summary>
        private static void ComputeLoops2D(object arg)
        {
            var dimension = DimensionKind.XY;
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            // Short-circuit evaluation: the licence is checked only once a context exists.
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }

            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            var coordinateSystem = (ITransformationSetProvider)dc.Perspective.TransformationSetProvider;
            BusyTicket ticket = null;

            try
            {
                ticket = BusyManager.Instance.GetTicket(typeof(Assembly), ComputationActivityId);
                var op = new ComputeLoopsOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(op);
            }
            finally
            {
                ticket?.Dispose();
            }
        }

        /// <summary>
        /// Variant fixed to DimensionKind.XYZ, so only the 3D feature lets it run.
        /// </summary>
        private static void ComputeLoops3D(object arg)
        {
            const DimensionKind dimension = DimensionKind.XYZ;
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }

            var dc = parameters.DocumentContext;
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.
                TransformationSetProvider;
            using (var ticket = BusyManager.Instance.GetTicket(typeof(Assembly), ComputationActivityId))
            {
                var op = new ComputeLoopsOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(op);
            }
        }

        /// <summary>
        /// Runs a network adjustment for the parameters' dimension. If that dimension differs from
        /// the current settings, the new settings and the operation are both handed to
        /// AdjustmentSettings.Update; otherwise History.Do runs the operation. Example: current XYZ
        /// and requested Z sets refreshSettings to true and calls Update(settings, op). Current Z
        /// and requested Z calls History.Do(op).
        /// </summary>
        private static void ComputeNetwork(object arg)
        {
            if (!(arg is AdjustmentProcessingParameters parameters) || parameters.DocumentContext == null)
            {
                return;
            }
            var dimension = parameters.DimensionKind;
            if (!IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            // Records whether forcing the dimension changed the settings. It decides which of the
            // two calls below runs the operation.
            bool refreshSettings = false;
            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
                refreshSettings = true;
            }
            // The provider is passed on without the ITransformationSetProvider cast that the other
            // handlers apply.
            var coordinateSystem = parameters.DocumentContext.Perspective.TransformationSetProvider;
            // Network computations hold their ticket under NetworkActivityId, which is separate
            // from the loops' ComputationActivityId.
            using (var ticket = BusyManager.Instance.GetTicket(typeof(Assembly), NetworkActivityId))
            {
                // The operation is created inside the ticket scope, so both branches run while the
                // busy state is held.
                var op = new ComputeNetworkOperation(settings, coordinateSystem);
                if (refreshSettings)
                {
                    dc.AdjustmentSettings.Update(settings, op);
                }
                else
                {
                    dc.Catalog.History.Do(op);
                }
            }
        }

        /// <summary>
        /// Z-only variant of ComputeNetwork with the same choice between Update and History.Do.
        /// </summary>
        private static void ComputeNetwork1D(object arg)
        {
            var dimension = DimensionKind.Z;
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }
            bool refreshSettings = false;
            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);

            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
                // Only a real change of dimension sends the settings through Update. Example:
                // current settings XY makes this branch run for Z.
                refreshSettings = true;
            }
            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.
                TransformationSetProvider;

            using (var ticket = BusyManager.Instance.GetTicket(typeof(Assembly), NetworkActivityId))
            {
                var op = new ComputeNetworkOperation(settings, coordinateSystem);
                if (refreshSettings)
                {
                    dc.AdjustmentSettings.Update(settings, op);
                }
                else
                {
                    dc.Catalog.History.Do(op);
                }
            }
        }

        /// <summary>
        /// XY variant of ComputeNetwork, which needs the 3D feature.
        /// </summary>
        private static void ComputeNetwork2D(object arg)
        {
            const DimensionKind dimension = DimensionKind.XY;
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }
            bool refreshSettings = false;
            var settings = new AdjustmentSettings(dc.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
                refreshSettings = true;
            }
            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.
                TransformationSetProvider;

            using (var ticket = BusyManager.Instance.GetTicket(typeof(Assembly), NetworkActivityId))
            {
                var op = new ComputeNetworkOperation(settings, coordinateSystem);

                if (refreshSettings)
                {
                    dc.AdjustmentSettings.Update(settings, op);
                }
                else
                {
                    dc.Catalog.History.Do(op);
                }
            }
        }

        /// <summary>
        /// XYZ variant of ComputeNetwork. The ticket is taken before the try and released in
        /// finally, which has the same effect as a using block.
        /// </summary>
        private static void ComputeNetwork3D(object arg)
        {
            const DimensionKind dimension = DimensionKind.XYZ;
            if (!(arg is AdjustmentProcessingParameters parameters) || parameters.DocumentContext == null)
            {
                return;
            }
            if (!IsValidLicenseAvailable(dimension))
            {
                return;
            }
            // The cast to IDocumentContext changes only the static type. dc and
            // parameters.DocumentContext below refer to the same object.
            var dc = (IDocumentContext)parameters.DocumentContext;
            bool refreshSettings = false;
            var settings = new AdjustmentSettings(parameters.DocumentContext.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
                refreshSettings = true;
            }
            var coordinateSystem = (ITransformationSetProvider)dc.Perspective.TransformationSetProvider;
            var ticket = BusyManager.Instance.GetTicket(typeof(Assembly), NetworkActivityId);
            try
            {
                var op = new ComputeNetworkOperation(settings, coordinateSystem);
                if (refreshSettings)
                {
                    dc.AdjustmentSettings.Update(settings, op);
                }
                else
                {
                    dc.Catalog.History.Do(op);
                }
            }
            finally
            {
                ticket?.Dispose();
            }
        }

        /// <summary>
        /// Accepts only a sequence of TechnicalPoint; anything else, including null, does nothing.
        /// Unlike the fix commands, it applies no coordinate filter before SetFixed.
        /// </summary>
        private static void DontFix(object obj)
        {
            if (!(obj is IEnumerable<TechnicalPoint> technicalPoints))
            {
                return;
            }

            // Setting the plain Control role releases every selected control point from being held fixed.
            SetFixed(technicalPoints, PointRole.Control);
        }

        /// <summary>
        /// Marks level line applications as excluded from adjustment. Each incoming item is
        /// replaced by the cached instance with the same Id(). Items that are null, have an empty
        /// Id, are not found, or are already disabled are dropped. Example: of three selected
        /// items, one with an empty Id and one already disabled leaves one item for the operation.
        /// </summary>
        private static void ExcludeLevelLines(object obj)
        {
            if (!(obj is LevelLineApplicationsCommandParameters parameters) || parameters.DocumentContext == null)
                return;

            // The LINQ query is deferred, so the cache lookups and the flag filter run when the
            // sequence is enumerated, not at this assignment.
            var levelLineApplications =
                parameters.LevelLineApplications
                .Select(ll => string.IsNullOrEmpty(ll?.Id()) ? null : parameters.DocumentContext.QueryCache.LevelLineApplications.Find(ll.Id()))
                .Where(ll => ll != null && (ll.LevelLineFlags & LevelLineFlags.DisabledAdjustment) != LevelLineFlags.DisabledAdjustment);

            // The flag change is wrapped by NewSingleOrCompositeOperation. A failure goes to
            // LogFailedOperation with LogAndDisplay notification options.
            parameters.DocumentContext.Catalog.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(
                new ChangeLevelLineFlagsOperation(LevelLineFlags.DisabledAdjustment, LevelLineFlags.None, levelLineApplications)),
                Operation.LogFailedOperation,
                OperationNotificationOptions.LogAndDisplay);
        }

        /// <summary>
        /// Measurement counterpart of ExcludeLevelLines. Items are matched through the Id property
        /// instead of the Id() method and looked up in QueryCache.Measurements.
        /// </summary>
        private static void ExcludeObservations(object obj)
        {
            if (!(obj is MeasurementEntitiesParameters parameter) || parameter.DocumentContext == null)
                return;

            var measurements =
                parameter.MeasurementEntities
                .Select(m => string.IsNullOrEmpty(m?.Id) ? null : parameter.DocumentContext.QueryCache.Measurements.Find(m.Id))
                .Where(m => m != null && (m.MeasurementFlags & MeasurementFlags.DisabledAdjustment) != MeasurementFlags.DisabledAdjustment);

            // The flag arguments are in the reverse order of IncludeObservations:
            // DisabledAdjustment comes first here and None first there.
            parameter.DocumentContext.Catalog.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(
                new ChangeMeasurementFlagsOperation(MeasurementFlags.DisabledAdjustment, MeasurementFlags.None, measurements)),
                Operation.LogFailedOperation,
                OperationNotificationOptions.LogAndDisplay);
        }

        /// <summary>
        /// Keeps only points that have a Z value and asks for ControlFixed1D. SetFixed then narrows
        /// further to control points not already in that role.
        /// </summary>
        private static void FixHeight(object obj)
        {
            if (!(obj is IEnumerable<TechnicalPoint> technicalPoints))
            {
                return;
            }

            var usableHeight = technicalPoints.Where(t => t.HasZ());
            SetFixed(usableHeight, PointRole.ControlFixed1D);
        }

        /// <summary>
        /// Keeps only points that have XY and asks for ControlFixed2D.
        /// </summary>
        private static void FixPosition(object obj)
        {
            if (!(obj is IEnumerable<TechnicalPoint> technicalPoints))
            {
                return;
            }

            var usablePosition = technicalPoints.Where(t => t.HasXY());
            SetFixed(usablePosition, PointRole.ControlFixed2D);
        }

        /// <summary>
        /// Keeps only points that have XYZ and asks for ControlFixed3D. Example: a control point
        /// with XY but no Z is skipped here, but FixPosition accepts it.
        /// </summary>
        private static void FixPositionAndHeight(object obj)
        {
            if (!(obj is IEnumerable<TechnicalPoint> technicalPoints))
                return;

            var usableXYZ = technicalPoints.Where(t => t.HasXYZ());
            SetFixed(usableXYZ, PointRole.ControlFixed3D);
        }

        /// <summary>
        /// Inverse of ExcludeLevelLines. It keeps only cached items whose DisabledAdjustment flag
        /// is set and passes the flags in swapped order.
        /// </summary>
        private static void IncludeLevelLines(object obj)
        {
            if (!(obj is LevelLineApplicationsCommandParameters parameters) || parameters.DocumentContext == null)
                return;

            var levelLineApplications =
                parameters.LevelLineApplications
                .Select(ll => string.IsNullOrEmpty(ll?.Id()) ? null : parameters.DocumentContext.QueryCache.LevelLineApplications.Find(ll.Id()))
                .Where(ll => ll != null && (ll.LevelLineFlags & LevelLineFlags.DisabledAdjustment) == LevelLineFlags.DisabledAdjustment);

            parameters.DocumentContext.Catalog.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(
                new ChangeLevelLineFlagsOperation(LevelLineFlags.None, LevelLineFlags.DisabledAdjustment, levelLineApplications)),
                Operation.LogFailedOperation,
                OperationNotificationOptions.LogAndDisplay);
        }

        /// <summary>
        /// Inverse of ExcludeObservations. It keeps only measurements currently flagged
        /// DisabledAdjustment.
        /// </summary>
        private static void IncludeObservations(object obj)
        {
            if (!(obj is MeasurementEntitiesParameters parameter) || parameter.DocumentContext == null)
                return;

            var measurements =
                parameter.MeasurementEntities
                .Select(m => string.IsNullOrEmpty(m?.Id) ? null : parameter.DocumentContext.QueryCache.Measurements.Find(m.Id))
                .Where(m => m != null && (m.MeasurementFlags & MeasurementFlags.DisabledAdjustment) == MeasurementFlags.DisabledAdjustment);

            parameter.DocumentContext.Catalog.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(
                new ChangeMeasurementFlagsOperation(MeasurementFlags.None, MeasurementFlags.DisabledAdjustment, measurements)),
                Operation.LogFailedOperation, 
                OperationNotificationOptions.LogAndDisplay);
        }

        /// <summary>
        /// Decides whether a licence covers the requested dimension. Both features are checked out
        /// on every call, whatever the dimension. Z accepts either feature, while XY, XYH and XYZ
        /// need the 3D feature, and any other value returns false. Example: with only 1D available,
        /// Z gives true and XYH gives false.
        /// </summary>
        private static bool IsValidLicenseAvailable(DimensionKind dimensionKind)
        {
            var adjustment1DAvailable = LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment1D);
            var adjustment3DAvailable = LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment3D);

            switch (dimensionKind)
            {
                case DimensionKind.Z:
                    return adjustment1DAvailable || adjustment3DAvailable;
                case DimensionKind.XY:
                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    return adjustment3DAvailable;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Shared by all three report commands, which differ only in their predicates. It shows the
        /// report for a stored network, loops or pre-analysis result. Every failing step returns
        /// without a message.
        /// </summary>
        private static void OpenAdjustmentReport(object obj)
        {
            // The wait cursor is requested before any check, so it is requested even when the
            // method returns early.
            WaitCursor.ShowWaitUntilIdle();
            // A direct cast, so the argument must be a ResultReportParameters.
            var parameters = (ResultReportParameters)obj;
            if (!parameters.TryGetPerspective(out ProjectPerspective perspective))
            {
                return;
            }

            // Resolves and type-tests in one step. A null reference, an unresolved object or a
            // non-IAdjustmentResult all return here.
            if (!(parameters.Result?.GetObject(perspective.Resolver) is IAdjustmentResult adjustmentResult))
            {
                return;
            }
            if (!adjustmentResult.IsNetworkAdjustment() && !adjustmentResult.IsLoopsResult() && !adjustmentResult.IsPreAnalysisResult())
            {
                return;
            }

            AdjustmentKernelResult kernelResult;
            // The kernel result is read inside a catalog read unit. The unit is disposed before
            // the report parameters are built and shown.
            using (var catalogUnit = (perspective.Catalog.BeginRead()))
            {
                if (!adjustmentResult.TryGetResult(catalogUnit, out kernelResult))
                {
                    return;
                }
            }
            // The report is built from both the stored result and the kernel result read above.
            parameters.ShowReport(ReportFactory.GetAdjustmentReportParameters(adjustmentResult, kernelResult));
        }

        /// <summary>
        /// Each settings command opens a new view model instance in a window at the default width
        /// of 500.
        /// </summary>
        private static void OpenAdjustmentSettingsAdvancedTerrestrialParameters()
        {
            ShowFixedSizeWindow(new AdvancedTerrestrialParametersViewModel());
        }

        private static void OpenAdjustmentSettingsCoordinateSystem()
        {
            ShowFixedSizeWindow(new CoordinateSystemViewModel());
        }

        private static void OpenAdjustmentSettingsGeneral()
        {
            ShowFixedSizeWindow(new GeneralSettingsViewModel());
        }

        private static void OpenAdjustmentSettingsStandardDeviationGNSS()
        {
            ShowFixedSizeWindow(new GNSSAccuracyInformationViewModel());
        }

        private static void OpenAdjustmentSettingsStandardDeviationLevel()
        {
            ShowFixedSizeWindow(new LevelAccuracyInformationViewModel());
        }

        private static void OpenAdjustmentSettingsStandardDeviationTPS()
        {
            ShowFixedSizeWindow(new TPSAccuracyInformationViewModel());
        }

        private static void OpenAdjustmentSettingsTestingCriteria()
        {
            ShowFixedSizeWindow(new TestingCriteriaViewModel());
        }

        /// <summary>
        /// Pre-analysis counterpart of ComputeLoops. It uses the parameters' dimension, builds
        /// settings with that dimension forced, and runs ComputePreAnalysisOperation directly
        /// through the history without calling Update.
        /// </summary>
        private static void PreAnalysis(object arg)
        {
            if (!(arg is AdjustmentProcessingParameters parameters) || parameters.DocumentContext == null)
            {
                return;
            }
            var dimension = parameters.DimensionKind;
            if (!IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            var settings = new AdjustmentSettings(parameters.DocumentContext.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.TransformationSetProvider;
            // The ticket is never named. The using statement alone holds it and disposes it after
            // the operation.
            using (BusyManager.Instance.GetTicket(typeof(Assembly), PreAnalysisActivityId))
            {
                var op = new ComputePreAnalysisOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(op);
            }
        }

        /// <summary>
        /// Z-only pre-analysis; either feature lets it run.
        /// </summary>
        private static void PreAnalysis1D(object arg)
        {
            const DimensionKind dimension = DimensionKind.Z;
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var settings = new AdjustmentSettings(parameters.DocumentContext.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.
            TransformationSetProvider;

            BusyTicket ticket = BusyManager.Instance.GetTicket(typeof(Assembly), PreAnalysisActivityId);

            try
            {
                var opResult = new ComputePreAnalysisOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(opResult);
            }
            finally
            {
                ticket?.Dispose();
            }
        }

        /// <summary>
        /// XY pre-analysis, which needs the 3D feature. The dimension constant is declared after
        /// the argument check but before its first use.
        /// </summary>
        private static void PreAnalysis2D(object arg)
        {
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            const DimensionKind dimension = DimensionKind.XY;
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var settings = new AdjustmentSettings(parameters.DocumentContext.AdjustmentSettings.Current);

            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }
            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.
                TransformationSetProvider;

            BusyTicket ticket = BusyManager.Instance.GetTicket(typeof(Assembly), PreAnalysisActivityId);

            try
            {
                var opResult = new ComputePreAnalysisOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(opResult);
            }
            finally
            {
                ticket?.Dispose();
            }
        }

        /// <summary>
        /// XYZ pre-analysis, which needs the 3D feature.
        /// </summary>
        private static void PreAnalysis3D(object arg)
        {
            const DimensionKind dimension = DimensionKind.XYZ;
            if (!(arg is AdjustmentProcessingParameters parameters))
            {
                return;
            }
            var dc = parameters.DocumentContext;
            if (dc == null || !IsValidLicenseAvailable(dimension))
            {
                return;
            }
            var settings = new AdjustmentSettings(parameters.DocumentContext.AdjustmentSettings.Current);
            if (settings.DimensionKind != dimension)
            {
                settings.DimensionKind = dimension;
            }

            var coordinateSystem = (ITransformationSetProvider)parameters.DocumentContext.Perspective.TransformationSetProvider;

            BusyTicket ticket = BusyManager.Instance.GetTicket(typeof(Assembly), PreAnalysisActivityId);

            try
            {
                var opResult = new ComputePreAnalysisOperation(settings, coordinateSystem);
                dc.Catalog.History.Do(opResult);
            }
            finally
            {
                ticket?.Dispose();
            }
        }

        /// <summary>
        /// The command ids are the constants of Unity and CommandYieldClassReportAdjustment; the loop and
        /// pre-analysis ids are the ones that the tools group's menu items invoke.
        /// </summary>
        private static void RegisterCommands()
        {
            // Settings
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.General, o => OpenAdjustmentSettingsGeneral());
            // These settings commands ignore their parameter and have no can-execute predicate.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.AdvancedTerrestrialParameters, o => OpenAdjustmentSettingsAdvancedTerrestrialParameters());
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.StandardDeviationTPS, o => OpenAdjustmentSettingsStandardDeviationTPS());
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.StandardDeviationGNSS, o => OpenAdjustmentSettingsStandardDeviationGNSS());
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.StandardDeviationLevel, o => OpenAdjustmentSettingsStandardDeviationLevel());
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.TestingCriteria, o => OpenAdjustmentSettingsTestingCriteria());
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Settings.CoordinateSystem, o => OpenAdjustmentSettingsCoordinateSystem());

            // Network
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Network.Compute, ComputeNetwork, CanComputeNetwork);
            // Each dimension has its own id and predicate, while the generic Compute id takes its
            // dimension from the parameters at execution time.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Network.Compute1D, ComputeNetwork1D, CanComputeNetwork1D);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Network.Compute2D, ComputeNetwork2D, CanComputeNetwork2D);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Network.Compute3D, ComputeNetwork3D, CanComputeNetwork3D);

            // Loops
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Loops.Compute, ComputeLoops, CanComputeLoops);
            // Loop commands follow the same one-generic-plus-three-dimensions layout as the
            // network commands.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Loops.Compute1D, ComputeLoops1D, CanComputeLoops1D);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Loops.Compute2D, ComputeLoops2D, CanComputeLoops2D);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Loops.Compute3D, ComputeLoops3D, CanComputeLoops3D);

            // Pre Analysis
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PreAnalysis.Analyze, PreAnalysis, CanPreAnalysis);
            // Pre-analysis uses the same layout, with its own activity id for the busy ticket.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PreAnalysis.Analysis1D, PreAnalysis1D, CanPreAnalysis1D);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PreAnalysis.Analysis2D, PreAnalysis2D, CanPreAnalysis2D);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PreAnalysis.Analysis3D, PreAnalysis3D, CanPreAnalysis3D);

            // Network Report
            ProjectCommandEnforcer.CreateAndRegister(
                    CommandYieldClassReportAdjustment.OpenNetworkAdjustmentReport,
                    OpenAdjustmentReport,
                    CanOpenNetworkAdjustmentReport);

            // Network Result
            ProjectCommandEnforcer.CreateAndRegister(
                    Unity.DataAdjustment.Adjustment.Purge,
                    ClearNetworkResult,
                    CanClearNetworkResult,
                    (o, c) => AsyncCommandParametersHelper.PrepareCanExecute(
                        o,
                        c,
                        q => q.TechnicalPoints.Any(),
                        q => q.TPSMeasurements.Any(),
                        q => q.GNSSBaselines.Any(),
                        q => q.AdjustmentResults.Any()),
                    o => AsyncCommandParametersHelper.IsCanExecutePrepared(o,
                        q => q.TechnicalPoints.IsCreated,
                        q => q.TPSMeasurements.IsCreated,
                        q => q.GNSSBaselines.IsCreated,
                        q => q.AdjustmentResults.IsCreated));
            // Store has a plain predicate. The Purge registration above also gives
            // AsyncCommandParametersHelper the query-cache collections to touch through Any and to
            // test for readiness through IsCreated.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Network.Store, StoreNetworkResult, CanStoreNetworkResult);

            // Technical Points Roles
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PointRoles.FixPosition, FixPosition);
            // The fix commands and CancelFixing have no predicate and depend on the argument being
            // a TechnicalPoint sequence.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PointRoles.FixHeight, FixHeight);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PointRoles.FixPositionAndHeight, FixPositionAndHeight);
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.PointRoles.CancelFixing, DontFix);

            // Active Measurements
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Measurements.Include, IncludeObservations);
            // Include and Exclude take MeasurementEntitiesParameters, and their lambdas compare
            // the DisabledAdjustment flag in opposite directions.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.Measurements.Exclude, ExcludeObservations);

            // Active Level Lines
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.LevelLines.Include, IncludeLevelLines);
            // The level line commands take LevelLineApplicationsCommandParameters.
            ProjectCommandEnforcer.CreateAndRegister(Unity.DataAdjustment.LevelLines.Exclude, ExcludeLevelLines);

            // Open Reports
            SelectionCommandEnforcer.RefreshOnSelectionChanged(
                ProjectCommandEnforcer.CreateAndRegister(
                    CommandYieldClassReportAdjustment.Open,
                    OpenAdjustmentReport,
                    CanOpenLoopsAdjustmentReport));

            // RefreshOnSelectionChanged makes CanOpenPreAnalysisAdjustmentReport re-evaluate when
            // the selection changes, as for the loops report above.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(
                ProjectCommandEnforcer.CreateAndRegister(
                    CommandYieldClassReportAdjustment.OpenPreAnalysingReport,
                    OpenAdjustmentReport,
                    CanOpenPreAnalysisAdjustmentReport));
        }

        /// <summary>
        /// Adds the assembly holding GeneralSettingsViewModel to Caliburn.Micro's AssemblySource,
        /// which its view locator searches to find the view for each view model shown by the
        /// settings commands.
        /// </summary>
        private static void RegisterViewModels()
        {
            AssemblySource.Instance.Add(typeof(GeneralSettingsViewModel).Assembly);
        }

        /// <summary>
        /// Changes roles only for points that are already control points and not yet in the target
        /// role. Each is cloned, the clone gets the new role, and all clones go into one
        /// ChangePointRoleOperation run through Operation.History, because no document context is
        /// passed. Null input does nothing. An empty or fully filtered input still issues the
        /// operation with an empty list.
        /// </summary>
        private static void SetFixed(IEnumerable<TechnicalPoint> technicalPoints, PointRole pointRole)
        {
            if (technicalPoints == null)
            {
                return;
            }

            var points = new List<ITechnicalPoint>();
            // Skipping points already in the target role keeps repeated commands from adding
            // changes that alter nothing.
            foreach (var t in technicalPoints.Where(t => t.IsControl() && t.PointRole != pointRole))
            {
                // The clone is edited, not the selected point, and the operation carries the new
                // state.
                var copy = t.Clone();
                copy.PointRole = pointRole;
                points.Add(copy);
            }

            Operation.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(new ChangePointRoleOperation(points)),
                Operation.LogFailedOperation,
                OperationNotificationOptions.LogAndDisplay);
        }

        private static void ShowFixedSizeWindow(object viewModel, int width = 500)
        {
            // Opens the view model through the ISproutWindowManager export. Width and MinWidth are
            // both set to width, so the window opens at that width and cannot shrink below it,
            // while ResizeMode.CanResize still lets it grow.
            Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager>().Value.ShowRadWindow(viewModel, Alrinor.Sprout.ComponentModel.DialogStyle.SimpleMessage,
                new Dictionary<string, object>
                {
                    {SproutDialogParameters.Width, width},
                    {SproutDialogParameters.MinWidth, width},
                    {SproutDialogParameters.ResizeMode, ResizeMode.CanResize},
                    {SproutDialogParameters.ShowInTaskbar , true}
                },
                true);
        }

        /// <summary>
        /// Stores the parameters' adjustment result through the undo history. It does not re-test
        /// that the result is a network adjustment, since CanStoreNetworkResult does that. A wrong
        /// argument, a missing context or a missing result does nothing.
        /// </summary>
        private static void StoreNetworkResult(object arg)
        {
            var parameters = arg as AdjustmentProcessingResultParameters;
            var dc = parameters?.DocumentContext;
            if (dc == null)
            {
                return;
            }
            var network = parameters.AdjustmentResult;
            if (network == null)
            {
                return;
            }
            dc.Catalog.History.Do(new StoreNetworkResultOperation(network));
        }

        #endregion Private Methods

        /// <summary>
        /// Activity ids passed with typeof(Assembly) to BusyManager.GetTicket. Loops use this id,
        /// network adjustments use NetworkActivityId and pre-analysis uses PreAnalysisActivityId.
        /// </summary>
        private const string ComputationActivityId = "Computation Activity";
        private const string NetworkActivityId = "Network Activity";
        private const string PreAnalysisActivityId = "PreAnalysis Activity";
    }
}
