/*
 * Builds the inspector subtree for a network adjustment result. BuildCategories creates fixed
 * category nodes for coordinates, for observations (with TPS, GNSS and level subcategories) and
 * for relative ellipses, and picks error-ellipse or confidence-ellipse column headers from the
 * result's confidence levels. LoadChildren(bool) attaches the three top-level categories at most
 * once, using a flag and a lock, then fills them either on a thread-pool task or inline. The
 * parameterless LoadChildren reads the kernel result inside a catalog read scope and appends
 * point, observation, relative-ellipse and level-line rows to the categories. If BuildCategories
 * has not run, the filling step returns without adding anything.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Dom;
    using Dom.Adjustment;
    using Dom.Gnss;
    using Dom.Level;
    using Dom.Level.Applications;
    using Dom.Persistence;
    using Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Model;
    using NLog;
    using Persistence.Contracts;
    using Utility.Collections;
    using Windows.ViewModels;
    using ViewModels;

    internal sealed partial class NetworkAdjustmentResultNodeViewModel : NodeViewModel<NetworkAdjustmentResultViewModel>
    {
        /// <summary>
        /// Receives exceptions from the parameterless LoadChildren, which catches and logs them
        /// instead of rethrowing, including when it runs on a background task.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Supplies the document catalog for the read scope and is passed into the point,
        /// relative-ellipse and level-line row view models.
        /// </summary>
        private readonly DomainItemViewModelContext context;

        /// <summary>
        /// The category fields are assigned by BuildCategories and filled by LoadChildren; they
        /// stay null until BuildCategories runs.
        /// </summary>
        private AdjustmentResultCategoryNodeViewModel resultCoordinatesCategory;
        private AdjustmentResultCategoryNodeViewModel resultObservationsCategory;
        private AdjustmentResultCategoryNodeViewModel resultObservationsGnssCategory;
        private AdjustmentResultCategoryNodeViewModel resultObservationsLevelCategory;
        private AdjustmentResultCategoryNodeViewModel resultObservationsTpsCategory;
        private AdjustmentResultCategoryNodeViewModel resultRelativeErrorEllipsesCategory;
        /// <summary>
        /// Lock for the double-checked start in LoadChildren(bool).
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// Set inside the lock only after the categories have been attached and filling has been
        /// started or finished, so a repeated call neither attaches the categories twice nor loads
        /// again.
        /// </summary>
        private bool loadChildrenStarted;

        private void BuildCategories()
        {
            string semiMajorAxisHeader;
            string semiMinorAxisHeader;
            string orientationHeader;
            string standardDeviationHeightHeader;
            string relativeEllipsesHeader;

            // Plain error-ellipse headers are used only when both the 2D and the 1D level of
            // confidence are Undefined; if either one is defined, for example 2D Undefined and 1D
            // set, every header switches to the confidence-ellipse text.
            if (Value.LevelOfConfidence2D == LevelOfConfidence2D.Undefined && Value.LevelOfConfidence1D == LevelOfConfidence1D.Undefined)
            {
                semiMajorAxisHeader           = Properties.Resources.Inspector_Adjustment_Results_Coordinates_Semi_Major_Axis_Absolute_Error_Ellipse;
                semiMinorAxisHeader           = Properties.Resources.Inspector_Adjustment_Results_Coordinates_Semi_Minor_Axis_Absolute_Error_Ellipse;
                orientationHeader             = Properties.Resources.Inspector_Adjustment_Results_Coordinates_Orientation_Absolute_Error_Ellipse;
                relativeEllipsesHeader        = Properties.Resources.Inspector_Adjustment_Results_RelativeErrorEllipses;
                standardDeviationHeightHeader = Properties.Resources.Inspector_Adjustment_Results_Coordinates_StandardDeviationHeight_Absolute_Error_Ellipse;
            }
            else
            {
                semiMajorAxisHeader           = Properties.Resources.Inspector_Adjustment_Results_Coordinates_Semi_Major_Axis_Absolute_Confidence_Ellipse;
                semiMinorAxisHeader           = Properties.Resources.Inspector_Adjustment_Results_Coordinates_Semi_Minor_Axis_Absolute_Confidence_Ellipse;
                orientationHeader             = Properties.Resources.Inspector_Adjustment_Results_Coordinates_Orientation_Absolute_Confidence_Ellipse;
                relativeEllipsesHeader        = Properties.Resources.Inspector_Adjustment_Results_RelativeConfidenceEllipses;
                standardDeviationHeightHeader = Properties.Resources.Inspector_Adjustment_Results_Coordinates_StandardDeviationHeight_Absolute_Confidence_Ellipse;
            }

            // The first argument is the lower-cased resource text and the last is a fixed key; the
            // coordinates category is the only one given the ellipse and height column headers.
            resultCoordinatesCategory = new AdjustmentResultCategoryNodeViewModel(
                Properties.Resources.Inspector_Adjustment_Results_Coordinates.ToLowerInvariant(),
                new AdjustmentResultCategoryViewModel(Properties.Resources.Inspector_Adjustment_Results_Coordinates, string.Empty, string.Empty, semiMajorAxisHeader, semiMinorAxisHeader, orientationHeader, standardDeviationHeightHeader),
                "Coordinates");

            resultObservationsCategory = new AdjustmentResultCategoryNodeViewModel(
                Properties.Resources.Inspector_Adjustment_Results_Observations.ToLowerInvariant(),
                new AdjustmentResultCategoryViewModel(Properties.Resources.Inspector_Adjustment_Results_Observations),
                "Observations");

            resultObservationsTpsCategory = new AdjustmentResultCategoryNodeViewModel(
                Properties.Resources.Inspector_Adjustment_TPS.ToLowerInvariant(),
                new AdjustmentResultCategoryViewModel(Properties.Resources.Inspector_Adjustment_TPS, string.Empty, "Observations.Tps"),
                "Observations.Tps");

            resultObservationsGnssCategory = new AdjustmentResultCategoryNodeViewModel(
                Properties.Resources.Inspector_Adjustment_GNSS.ToLowerInvariant(),
                new AdjustmentResultCategoryViewModel(Properties.Resources.Inspector_Adjustment_GNSS, string.Empty, "Observations.Gnss"),
                "Observations.Gnss");

            resultObservationsLevelCategory = new AdjustmentResultCategoryNodeViewModel(
                Properties.Resources.Inspector_Adjustment_Level.ToLowerInvariant(),
                new AdjustmentResultCategoryViewModel(Properties.Resources.Inspector_Adjustment_Level, string.Empty, "Observations.Level"),
                "Observations.Level");

            // Only the observations category receives children here; the top-level categories are
            // attached to this node later by LoadChildren(bool).
            resultObservationsCategory.Children.AddRange(new[]
            {
                resultObservationsTpsCategory,
                resultObservationsGnssCategory,
                resultObservationsLevelCategory
            });

            // The header follows the error/confidence choice above, while the first argument
            // always comes from the error-ellipse resource.
            resultRelativeErrorEllipsesCategory = new AdjustmentResultCategoryNodeViewModel(
                Properties.Resources.Inspector_Adjustment_Results_RelativeErrorEllipses.ToLowerInvariant(),
                new AdjustmentResultCategoryViewModel(relativeEllipsesHeader),
                "RelativeErrorEllipses");
        }

        private void LoadChildren(bool allowAsyncLoading)
        {
            // The unlocked check skips the lock once loading has started; the check is repeated
            // inside the lock because another thread may have finished starting in between.
            if (loadChildrenStarted)
                return;

            lock (syncRoot)
            {
                if (loadChildrenStarted)
                    return;

                // Attaching the categories before filling them lets the tree show them immediately
                // while the asynchronous path fills them later.
                Children.AddRange(new[] { resultCoordinatesCategory, resultObservationsCategory, resultRelativeErrorEllipsesCategory });

                if (allowAsyncLoading)
                {
                    // Returns without waiting, so the flag is set once the task is queued, not
                    // when it completes.
                    Task.Run(new Action(LoadChildren));
                }
                else
                {
                    // On the synchronous path all rows are appended before the flag is set.
                    LoadChildren();
                }

                loadChildrenStarted = true;
            }
        }

        private void LoadChildren()
        {
            try
            {
                // Guards against loading before BuildCategories has created the category nodes.
                if (resultCoordinatesCategory == null)
                    return;

                AdjustmentKernelResult resultKernel = null;

                // Only the lookup of the kernel result happens inside the read scope; the rows
                // below are built from resultKernel after the scope is disposed.
                using (var b = context.DocumentContext.Perspective.Catalog.BeginRead())
                {
                    Value.AdjustmentResult.TryGetResult(b, out resultKernel);
                }

                // Without a kernel result the categories stay attached but empty.
                if (resultKernel == null)
                    return;

                // Each appender wraps one category's child list and is disposed when the using
                // block ends.
                using (var vm = new NodeViewModelListAppender((NodeViewModelList)resultCoordinatesCategory.Children))
                using (var kvm = new NodeViewModelListAppender((NodeViewModelList)resultObservationsTpsCategory.Children))
                using (var gvm = new NodeViewModelListAppender((NodeViewModelList)resultObservationsGnssCategory.Children))
                using (var lvm = new NodeViewModelListAppender((NodeViewModelList)resultObservationsLevelCategory.Children))
                using (var vvm = new NodeViewModelListAppender((NodeViewModelList)resultRelativeErrorEllipsesCategory.Children))
                {
                    // The coordinates, TPS, GNSS and relative-ellipse lists are emptied before new
                    // entries are appended.
                    vm.Clear();
                    kvm.Clear();
                    gvm.Clear();
                    vvm.Clear();

                    // Holds both orientations of every point pair that already has a
                    // relative-ellipse row.
                    var distinctMeasurementReferences = new StringIdSet();

                    // Keyed by point id; TryAdd keeps the first station when ids repeat.
                    var stations = new StringIdDictionary<ITechnicalPoint>();
                    foreach (var t in resultKernel.Stations)
                    {
                        stations.TryAdd(t.PointId(), t);
                    }

                    var measurements = resultKernel.Measurements;
                    var applications = resultKernel.LevelLineApplications;
                    var septs = new StringIdDictionary<ITechnicalPoint>();

                    // Unless known stations are weighted, known stations and known targets from
                    // the input are collected so that endpoint lookups below prefer them over an
                    // adjusted station with the same id.
                    if (Value.AdjustmentResult.Parameter.KnownStationStochasticsKind != KnownStationStochasticsKind.Weighted)
                    {
                        foreach (var sept in resultKernel.InputStations.Where(s => s.PointRole == PointRole.KnownStation || s.PointRole == PointRole.KnownTarget))
                        {
                            septs.TryAdd(sept.PointId(), sept);
                        }
                    }

                    // Only stations adjusted by least squares get a coordinates row.
                    foreach (var st in resultKernel.Stations.Where(s => s.IsAdjustedLeastSquare()))
                    {
                        vm.Add(new NodeViewModel<AdjustedTechnicalPointViewModel>(new AdjustedTechnicalPointViewModel(context, st)));
                    }

                    // A measurement can add a TPS or GNSS row and, independently, a
                    // relative-ellipse row; other measurement types can add only the latter.
                    foreach (var m in measurements)
                    {
                        if (m is ITPSMeasurement tpsMeasurement)
                        {
                            kvm.Add(new NodeViewModel<AdjustedTpsObservationsViewModel>(
                                tpsMeasurement.Id(),
                                new AdjustedTpsObservationsViewModel(
                                    tpsMeasurement,
                                    Value.AdjustmentResult.Parameter.DimensionKind,
                                    Value.AdjustmentResult.Statistics.WTestLimit)));
                        }
                        else if (m is IGNSSBaseline gnssBaseline)
                        {
                            gvm.Add(new NodeViewModel<AdjustedGnssBaselineViewModel>(
                                gnssBaseline.Id(),
                                new AdjustedGnssBaselineViewModel(
                                    gnssBaseline,
                                    Value.AdjustmentResult.Statistics.WTestLimit,
                                    Value.AdjustmentResult.Statistics.TTest3DLimit)));
                        }

                        // This is an explicit cast, so an AdjustedResult of another type throws
                        // InvalidCastException, which ends the whole load in the catch below; a
                        // null result just skips the ellipse row.
                        var al = (IAdjustedMeasurementResult)m.AdjustedResult;
                        if (al == null)
                            continue;

                        var c1 = m.SourcePointId();
                        var c2 = m.TargetPointId();

                        if (string.IsNullOrEmpty(c1) || string.IsNullOrEmpty(c2))
                            continue;

                        // Each endpoint is looked up in septs first, then in stations; if either
                        // endpoint is found in neither, the measurement gets no ellipse row.
                        if (!septs.TryGetValue(c1, out var c1ViewModel) && !stations.TryGetValue(c1, out c1ViewModel))
                            continue;

                        if (!septs.TryGetValue(c2, out var c2ViewModel) && !stations.TryGetValue(c2, out c2ViewModel))
                            continue;

                        // A row is skipped only when the horizontal ellipse is incomplete and the
                        // height deviation is also missing; for example, major 0.004, minor NaN
                        // and height 0.002 is kept, while major NaN and height NaN is skipped.
                        if ((double.IsNaN(al.RelativeErrorEllipseMajorRadius) || double.IsNaN(al.RelativeErrorEllipseMinorRadius)) &&
                            double.IsNaN(al.RelativeErrorEllipseStandardDeviationHeight))
                            continue;

                        // Example: for measurements A→B and later B→A, the first adds "A-B" and
                        // "B-A" and gets a row keyed "A-B"; the second's id "B-A" is already
                        // present, so it is skipped.
                        var measurementId = $"{c1}-{c2}";
                        var reverseMeasurementId = $"{c2}-{c1}";

                        if (distinctMeasurementReferences.Contains(measurementId) || distinctMeasurementReferences.Contains(reverseMeasurementId))
                            continue;

                        distinctMeasurementReferences.Add(measurementId);
                        distinctMeasurementReferences.Add(reverseMeasurementId);

                        vvm.Add(new NodeViewModel<AdjustedMeasurementResultGridViewModel>(
                            measurementId,
                            new AdjustedMeasurementResultGridViewModel(
                                context,
                                m,
                                c1ViewModel,
                                c2ViewModel)));
                    }

                    // Only entries of type LevelLineApplication get rows; each is marked as shown
                    // in an adjustment-result context and uses the result's W-test limit.
                    foreach (var line in applications.OfType<LevelLineApplication>())
                    {
                        lvm.Add(new NodeViewModel<Alrinor.Sprout.Windows.Components.ViewModels.LevelLineApplicationGridViewModel>(
                            new Alrinor.Sprout.Windows.Components.ViewModels.LevelLineApplicationGridViewModel(
                                context,
                                line,
                                Value.AdjustmentResult.Statistics.WTestLimit)
                            {
                                UsedInAdjustmentResultContext = true
                            }));
                    }
                }
            }
            catch (Exception exception)
            {
                // Filling stops at the first exception, which is logged and not rethrown, so a
                // task started by Task.Run does not end faulted.
                Logger.Error(exception);
            }
        }
    }
}
