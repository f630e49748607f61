namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;
    using Road = Alrinor.Sprout.Dom.Infrastructure.Road.Road;
    using WorkspaceQueryCache = Alrinor.Sprout.Workspace.Cache.QueryCache;

    public abstract partial class Assembly
    {
        /// <summary>
        /// Checks whether the instrument setup cache of the command parameters has been prepared
        /// </summary>
        private static readonly Func<object, bool> IsInstrumentSetupsCachePrepared =
            o => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.TPSInstrumentSetups.IsCreated);

        /// <summary>
        /// Prepares the cut/fill map cache of the command parameters
        /// </summary>
        private static readonly Func<object, CancellationToken, Task<bool>> PrepareCutFillMapsCache =
            (o, c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.CutFillMaps.Any());

        /// <summary>
        /// Checks whether the cut/fill map cache of the command parameters has been prepared
        /// </summary>
        private static readonly Func<object, bool> IsCutFillMapsCachePrepared =
            o => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.CutFillMaps.IsCreated);

        /// <summary>
        /// Prepares the time series point result cache of the command parameters
        /// </summary>
        private static readonly Func<object, CancellationToken, Task<bool>> PrepareTimeSeriesPointResultsCache =
            (o, c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.TimeSeriesPointResults.Any());

        /// <summary>
        /// Checks whether the time series point result cache of the command parameters has been prepared
        /// </summary>
        private static readonly Func<object, bool> IsTimeSeriesPointResultsCachePrepared =
            o => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.TimeSeriesPointResults.IsCreated);

        /// <summary>
        /// Null entities and transient ones are both treated as not persisted; the no-throw variant
        /// is used so the check can run inside LINQ filters.
        /// </summary>
        private static readonly Func<Entity, bool> IsPersistedEntity =
            p => p != null && !p.IsTransientNoThrow();

        /// <summary>
        /// Assumes every entity is Identifyable with a string Id; anything else throws
        /// InvalidCastException.
        /// </summary>
        private static readonly Func<IEntity, string> GetEntityId =
            e => (string)((Identifyable)e).Id;

        /// <summary>
        /// The leaf id must implement IComparable so references can be ordered by it.
        /// </summary>
        private static readonly Func<IObjectReference, IComparable> GetLeafId =
            r => (IComparable)r.LeafId;

        private static readonly Func<KeyValuePair<TPSInstrumentSetup, TPSInstrumentSetup>, Operation> CreateInstrumentSetupModifyOperation =
            kv => Operation.Factory.NewModifyOperation(kv.Key, kv.Value);

        /// <summary>
        /// Each model starts with its own empty set, so ids collected for one model never share
        /// storage with another.
        /// </summary>
        private static readonly Func<IfcModel, HashSet<long>> CreateEmptyIdSet =
            a => new HashSet<long>();

        /// <summary>
        /// Key and value are passed in the same order as the instrument setup and site
        /// delegates, so swapping either pair changes which road is treated as the original and
        /// which as the modified one.
        /// </summary>
        private static readonly Func<KeyValuePair<Road, Road>, Operation> CreateRoadModifyOperation =
            kv => Operation.Factory.NewModifyOperation(kv.Key, kv.Value);

        private static readonly Func<ISite, bool> IsGnssPlanningSite =
            s => s.IsGNSSPlanningSite();

        private static readonly Func<KeyValuePair<Site, Site>, Operation> CreateSiteModifyOperation =
            kv => Operation.Factory.NewModifyOperation(kv.Key, kv.Value);

        /// <summary>
        /// The export is resolved on each call, so the current service provider is used rather than
        /// one captured at type initialization.
        /// </summary>
        private static readonly Func<ISproutWindowManager> GetWindowManager =
            () => ServiceProvider.Current.GetExport<ISproutWindowManager>().Value;

        private static readonly Func<IDocumentContextManager> GetDocumentContextManager =
            () => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

        /// <summary>
        /// Resolves technical points from their providers within the given perspective
        /// </summary>
        private static Func<ObjectProvider<ITechnicalPoint>, ITechnicalPoint> ResolveTechnicalPointIn(IPerspective perspective)
        {
            // The perspective is captured, so every provider is resolved with the same resolver
            // even if the caller's perspective changes later.
            return domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver);
        }

        /// <summary>
        /// Handler to call when the creation of a time series point operation has succeeded
        /// </summary>
        private static Action<IOperation> OnTimeSeriesOperationSucceeded(TimeSeriesPointParameters timeSeriesPointParameters)
        {
            // Only the document context is captured from the parameters and handed on with the
            // succeeded operation.
            return o => OnCreateTimeSeriesOperationSucceeded(o, timeSeriesPointParameters.DocumentContext);
        }

        /// <summary>
        /// Executes the time series point report command, if it can be executed
        /// </summary>
        private static Action ExecuteTimeSeriesPointReport(TimeSeriesPointReportParameters commandParameters)
        {
            return () =>
            {
                // CanExecute is asked before Execute, so the report runs only when the command
                // accepts these parameters; a null command silently does nothing.
                ICommand command = ApplicationCommand.Create("ApplicationCommandName", true);
                if (command != null && command.CanExecute(commandParameters))
                {
                    command.Execute(commandParameters);
                }
            };
        }

        /// <summary>
        /// Checks whether the active session holds any transformation sets
        /// </summary>
        private static Func<bool> HasTransformationSets(CancellationToken c)
        {
            return () =>
            {
                // A disposed session or cache during shutdown or session switch is reported as no
                // transformation sets, not as a failure.
                try
                {
                    // Cancellation is checked once before the lookup, so a request that arrives
                    // during the enumeration of transformation sets is not observed.
                    if (c.IsCancellationRequested)
                    {
                        return false;
                    }

                    // The session entry is cast to a perspective over the global catalog and its
                    // query cache to the workspace cache; any other stored type throws
                    // InvalidCastException, which the handler below does not catch.
                    var perspective = (Perspective<IGlobalCatalog>)SessionManager.Instance.ActiveSession["SessionPerspectiveKey"];
                    return ((WorkspaceQueryCache)perspective.QueryCache).TransformationSets.Any();
                }
                catch (ObjectDisposedException)
                {
                    return false;
                }
            };
        }

        /// <summary>
        /// Filters the GNSS plannings a report can be generated for
        /// </summary>
        private static Func<IGNSSPlanning, bool> CanReportGnssPlanning(GNSSPlanningsReportParameters gnssPlanningsReportParameters)
        {
            // Null plannings are excluded before the report factory is called, and the check uses
            // the unit settings current at filter time, not at delegate creation.
            return gnssPlanning => gnssPlanning != null
                && ReportFactory.CanGenerateGNSSPlanningReport(gnssPlanning, gnssPlanningsReportParameters.DocumentContext.UnitSettings.Current);
        }

        /// <summary>
        /// Selects the road survey results of a technical point
        /// </summary>
        private static Func<ITechnicalPoint, IEnumerable<IRoadSurveyResult>> SelectRoadSurveyResults(PointsReportParameters pointsReportParameters)
        {
            // The indexer is used directly, so the point must already be a key of the survey
            // result map; points without results are not filtered out here.
            return tp => pointsReportParameters.QueryCache().TechnicalPointToPointSurveyResult[tp].OfType<IRoadSurveyResult>();
        }
    }
}
