namespace Alrinor.Sprout.Windows.Components.Gnss
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;

    /// <summary>
    /// This class represents the entry point of the dll
    /// </summary>
    public abstract partial class Assembly
    {
        #region Methods

        /// <summary>
        /// The set GNSS mode action.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        private static void SetMode(object parameter)
        {
            // Cast, not "as": any other parameter type throws InvalidCastException here rather
            // than silently doing nothing.
            var p = (SetGNSSModeCommandParameter)parameter;

            var selection = p.UseSelection;

            IDictionary<IGNSSTrack, ProcessingTool?> tracks;
            // Only the Key of UseSelection is read. When true, every selected track gets the same
            // p.Track tool and ObjectReferences are ignored.
            if (selection.Key)
            {
                tracks = Alrinor.Sprout.Dom.DomExtensions.ToEntityDictionary(
                    p.DocumentContext.SelectionManager.SelectedEntities.OfType<IGNSSTrack>(), tk => tk, tk => selection.Value);
            }
            else
            {
                tracks = new EntityDictionary<IGNSSTrack, ProcessingTool?>();
                foreach (var o in p.ObjectReferences.Where(x => x.Key is IGNSSTrack))
                {
                    var t = p.DocumentContext.Resolver.Find<IGNSSTrack>(o.Key);
                    if (t != null)
                    {
                        // TryAdd keeps the first tool when two references resolve to the same
                        // track; references that no longer resolve are skipped.
                        tracks.TryAdd(t, o.Value);
                    }
                }
            }

            // Track settings are written and saved before intervals are handled, so an interval
            // change below is applied on top of the track change.
            if (tracks.Count > 0)
            {
                SetTrackMode(p.DocumentContext, tracks, p.ClearSelectionForUnusedReferences);
            }

            IDictionary<IGNSSInterval, ProcessingTool?> intervals;
            if (selection.Key)
            {
                intervals = Alrinor.Sprout.Dom.DomExtensions.ToEntityDictionary(
                    p.DocumentContext.SelectionManager.SelectedEntities.OfType<IGNSSInterval>(), inter => inter, inter => selection.Value);
            }
            else
            {
                intervals = new EntityDictionary<IGNSSInterval, ProcessingTool?>();
                foreach (var o in p.ObjectReferences.Where(x => x.Key is IGNSSInterval))
                {
                    var i = p.DocumentContext.Resolver.Find<IGNSSInterval>(o.Key);
                    if (i != null)
                    {
                        intervals.TryAdd(i, o.Value);
                    }
                }
            }

            if (intervals.Count <= 0)
            {
                return;
            }

            SetIntervalMode(p.DocumentContext, intervals, p.ClearSelectionForUnusedReferences);
        }

        /// <summary>
        /// The set track mode.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="tracks">
        /// The tracks.
        /// </param>
        /// <param name="deselectUnusedReferences">
        /// The deselect unused references.
        /// </param>
        private static void SetTrackMode(
            IDocumentContext context,
            IDictionary<IGNSSTrack, ProcessingTool?> tracks,
            bool deselectUnusedReferences)
        {
            // Maps each track to its intervals; every processed track must be a key here or the
            // indexer below is relied on to supply one.
            var cache = context.QueryCache.GNSSTrackToGNSSIntervals;

            var settings = context.GNSSSettings.GetWritableSettings();
            if (settings.ProcessingConfiguration == null)
            {
                // A fresh configuration is created on demand so the selection map below is never
                // read from null.
                settings.ProcessingConfiguration = (IGNSSProcessingConfiguration)new GNSSProcessingConfiguration();
            }

            var configuration = settings.ProcessingConfiguration.ProcessingSelection;
            foreach (var track in tracks)
            {
                // The track's tool is applied per interval, because whether it is allowed depends
                // on each interval's occupation kind and data.
                foreach (var interval in cache[track.Key])
                {
                    var change = track.Value;
                    // For non-dynamic occupations only the listed tools are kept; any other tool,
                    // including null, clears the interval's entry. Dynamic occupations accept
                    // whatever tool the track carries.
                    if (interval.OccupationKind != OccupationKind.Dynamic)
                    {
                        switch (track.Value)
                        {
                            case ProcessingTool.AlrinorInfinity:
                            case ProcessingTool.AlrinorInfinityNoPostProcessing:
                            case ProcessingTool.AlrinorInfinitySdStaticPpSolution:
                            case ProcessingTool.Dynamic:
                                break;
                            default:
                                change = null;
                                break;
                        }
                    }

                    // An interval without raw data never keeps a tool entry, whatever was
                    // requested.
                    if (!interval.ContainsRawData())
                    {
                        change = null;
                    }

                    // A null change removes the entry rather than storing null, so absence means
                    // "no tool chosen". Remove on a missing key is expected to do nothing.
                    if (change != null)
                    {
                        configuration[interval.Id()] = change.Value;
                    }
                    else
                    {
                        configuration.Remove(interval.Id());
                    }
                }
            }

            // Clearing runs after all tracks are written so it sees the final selection.
            if (deselectUnusedReferences)
            {
                ClearSelectionForUnusedReferences(context, settings.ProcessingConfiguration);
            }

            // Settings are saved once, after all edits, not per interval.
            context.GNSSSettings.Update(settings);
        }

        /// <summary>
        /// This method provides a window with fixed width.
        /// </summary>
        /// <param name="viewModel">
        /// The view model of the window to be shown.
        /// </param>
        /// <param name="width">
        /// The maximum width of the window to be shown.
        /// </param>
        private static void ShowFixedWidthWindow(object viewModel, int width = 500)
        {
            if (viewModel == null)
            {
                return;
            }

            var windowManager = ServiceProvider.Current.GetExport<ISproutWindowManager>().Value;
            // Width and MaxWidth are both set to the same value, so the window opens at that width
            // and cannot grow wider even though it is resizable.
            windowManager.ShowRadWindow(
               viewModel,
                DialogStyle.Modal,
                new Dictionary<string, object> { { "MaxWidth", width }, { "Width", width }, { "ResizeMode", ResizeMode.CanResize }, { "ShowInTaskbar", true } }, 
                true);
        }

        /// <summary>
        /// This method shows the GNSS chart manager tool window. 
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        private static void ShowGNSSChartManager(object obj)
        {
            var charts = new List<GNSSChartParameters>();
            // Accepts either a sequence of chart parameters or a single one; any other object,
            // including null, leaves the list empty.
            var o = obj as IEnumerable<GNSSChartParameters>;
            if (o != null)
            {
                charts.AddRange(o);
            }

            var param = obj as GNSSChartParameters;
            if (param != null)
            {
                charts.Add(param);
            }

            var windowManager = Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance;

            // Do not show the tool window if neither object is passed nor any tool window is open
            if (charts.Count == 0)
            {
                var isVisible = windowManager.IsVisible(GNSSChartManagerViewModel.Value.DefaultContentId);
                // A null visibility is treated as not visible, so nothing is opened when there is
                // nothing to show.
                if (isVisible == null || isVisible == false)
                {
                    return;
                }
            }

            // Focus should be shifted to ChartManager Tool window only when new charts are being generated
            windowManager.SetPaneVisibility(GNSSChartManagerViewModel.Value.DefaultContentId, true, charts.Count != 0);
            // Existing charts are cleared each time, so the window shows only the charts from this
            // call; a call with no charts empties an open window.
            GNSSChartManagerViewModel.Value.Clear();
            var windowManagerProvider = ServiceProvider.Current.GetExport<IDockPaneManager>().Value;
#if OTHER_DOMAIN_VERSION
            windowManagerProvider.ShowToolWindow(
                GNSSChartManagerViewModel.Value,
                GNSSChartManagerViewModel.Value.DefaultContentId,
                GNSSChartManagerViewModel.Value.Title,
                canClose: false);
#else
            // The built dock manager places a pane by docking key and pane key: the manager goes into the shell's
            // main docking (025 registers "MainWindow"), each chart into the docking its view registers ("GNSSChart").
            windowManagerProvider.ShowToolWindow(GNSSChartManagerViewModel.Value, "MainWindow", GNSSChartManagerViewModel.Value.DefaultContentId, false);
#endif

            // Reference identity, not equality, decides duplicates: only the first parameter for
            // each kernel result object gets a chart.
            var results = new IdentitySet<IGNSSKernelResult>();

            foreach (var parameter in charts)
            {
                if (results.Contains(parameter.GNSSKernelResult))
                {
                    continue;
                }

                var gChart = new GNSSChartViewModel(parameter);
                GNSSChartManagerViewModel.Value.AddGNSSChart(gChart);
#if OTHER_DOMAIN_VERSION
                windowManagerProvider.ShowToolWindow(gChart, gChart.Id, canClose: true);
#else
                windowManagerProvider.ShowToolWindow(gChart, "GNSSChart", gChart.Id, false);
#endif
                results.Add(parameter.GNSSKernelResult);
            }
        }
        #endregion
    }
}
