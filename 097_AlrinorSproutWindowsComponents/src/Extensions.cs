/*
 * Extension methods that turn report command parameters into the domain objects a report should
 * cover, and help open reports and build service URIs. Most resolvers check sources in a fixed
 * order: first the object providers set explicitly on the parameters, resolved through the current
 * perspective's resolver, then the view-model selection of the document, and for some types every
 * matching item in the document's query cache. The QueryCache and SelectionManager helpers read
 * both from the parameters' DocumentContext and feed the other methods. Every resolver returns
 * null when the parameters carry no perspective, and most results are deferred LINQ queries that
 * resolve objects only when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Windows;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components
{
 public static class Extensions
 {
  /// <summary>
  /// Picks cogo applications in three steps. Explicit providers give a list sorted by DateTime.
  /// Otherwise each selected technical point is mapped to its cogo results, and each result to its
  /// first cogo application, without duplicates. If no selected point yields any result, every cogo
  /// application in the query cache is returned, sorted by DateTime. Example: two selected points
  /// whose results r1 and r2 both belong to application A give the single-item list [A].
  /// </summary>
  public static IEnumerable<ICogoApplication> CogoApplications(this CogoResultsReportParameters cogoResultsReportParameters)
  {
   IPerspective perspective = cogoResultsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    List<ICogoResult> chosenCogoResults = new List<ICogoResult>();
    if (cogoResultsReportParameters.CogoApplications.Any())
    {
     // An explicit list wins even when items are also selected. Null providers and providers that
     // don't resolve in this perspective are dropped.
     return cogoResultsReportParameters.CogoApplications.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull().OrderBy(x => x.DateTime);
    }
    IViewModelSelectionManager selectionManager = cogoResultsReportParameters.SelectionManager();
    // The selection is only used when technical points are among the selected types. Any other
    // selection falls through to the whole-cache branch below.
    if (selectionManager != null && selectionManager.IsTypeSelected<ITechnicalPoint>())
    {
     IEnumerable<ITechnicalPoint> technicalPoints = selectionManager.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<ITechnicalPoint>(perspective.Resolver)).WhereNotNull();
     foreach (ITechnicalPoint technicalPoint in technicalPoints)
     {
      // The lookup can give null for a point with no cogo application, so the null-conditional
      // keeps that point from adding anything.
      IEnumerable<ICogoResult> technicalPointToCogoResults = perspective.QueryCache.TechnicalPointToCogoApplication[technicalPoint]?.SelectMany(x => x.Results);
      if (technicalPointToCogoResults != null)
      {
       chosenCogoResults.AddRange(technicalPointToCogoResults);
      }
     }
    }
    if (!chosenCogoResults.Any())
    {
     return cogoResultsReportParameters.QueryCache().CogoApplications.OrderBy(x => x.DateTime);
    }
    List<ICogoApplication> relatedCogoApplications = new List<ICogoApplication>();
    foreach (ICogoResult chosenCogoResult in chosenCogoResults)
    {
     // Only the first application linked to each result is taken, and the Contains check keeps
     // each application once, in order of first appearance.
     var relatedCogoApplication = perspective.QueryCache.CogoResultToCogoApplication[chosenCogoResult].FirstOrDefault();
     if (relatedCogoApplication != null && !relatedCogoApplications.Contains(relatedCogoApplication))
     {
      relatedCogoApplications.Add(relatedCogoApplication);
     }
    }
    // Unlike the other two branches, this list follows the order of the selected points' results
    // and is not sorted by DateTime.
    return relatedCogoApplications;
   }
   return null;
  }

  /// <summary>
  /// The chart provider gets its document context before the window opens, so charts built for the
  /// report can use this document. An unknown report name shows nothing and raises no error.
  /// </summary>
  public static void ShowReport(this ReportCommandParameters commandParameters, IDictionary<string, object> reportParameters)
  {
   var chartProvider = ServiceProvider.Current.GetExport<IChartProvider>().Value as IChartProviderWithContext;
   if (chartProvider != null)
   {
    chartProvider.DocumentContext = commandParameters.DocumentContext;
   }

   if (ReportDirectory.Instance.TryGetReportDescription(commandParameters.ReportName, out ReportDescription description))
   {
    var project = commandParameters.DocumentContext?.Perspective as ProjectPerspective;
    // A project perspective gives a data context built from the project. Any other perspective, or
    // none, falls back to the document's catalog.
    var dataContext = project != null ? DataContextFactory.FromProject(project) : DataContextFactory.FromCatalog(commandParameters.DocumentContext?.Catalog);
    ServiceProvider.Current.GetExport<IReportingWindowManager>().Value.ShowReportWindow(description, dataContext, reportParameters);
   }
  }

  /// <summary>
  /// Returns false for null parameters, a missing context, a perspective of another type, or a
  /// disposed one. In the disposed case the out value still holds the perspective, so callers
  /// should rely on the return value.
  /// </summary>
  public static bool TryGetPerspective<T>(this BaseCommandParameters commandParameters, out T perspective)
   where T : class, IPerspective
  {
   perspective = commandParameters?.DocumentContext?.Perspective as T;
   return perspective != null && !perspective.IsDisposed;
  }

  /// <summary>
  /// Explicit providers come first, then the selection. There is no whole-cache fallback, so the
  /// result is null when there is no selection manager or selected-items list.
  /// </summary>
  internal static IEnumerable<IApplication> Applications(this ApplicationsReportParameters applicationsReportParameters)
  {
   IPerspective perspective = applicationsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (applicationsReportParameters.Applications.Any())
    {
     return applicationsReportParameters.Applications.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    return applicationsReportParameters.SelectionManager()?.SelectedItems?.Where(item => (item.ObjectReference != null)).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IApplication>(perspective.Resolver)).WhereNotNull();
   }
   return null;
  }

  /// <summary>
  /// Same two-step lookup as Applications: explicit providers, then selected items that resolve to
  /// code tables.
  /// </summary>
  internal static IEnumerable<ICodeTable> CodeTables(this CodeTablesReportParameters codeTablesReportParameters)
  {
   IPerspective perspective = codeTablesReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (codeTablesReportParameters.CodeTables.Any())
    {
     return codeTablesReportParameters.CodeTables.Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    return codeTablesReportParameters.SelectionManager()?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<ICodeTable>(perspective.Resolver)).WhereNotNull();
   }
   return null;
  }

  /// <summary>
  /// Explicit providers, then selected data sources, then every data source in the query cache.
  /// </summary>
  internal static IEnumerable<IDataSource> DataSources(this DataSourceReportParameters dataSourceReportParameters)
  {
   IPerspective perspective = dataSourceReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (dataSourceReportParameters.DataSources.Any())
    {
     return dataSourceReportParameters.DataSources.Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }

    IViewModelSelectionManager viewModelSelectionManager = dataSourceReportParameters.SelectionManager();
    // The type check uses the concrete DataSource, while items are resolved as IDataSource.
    if (viewModelSelectionManager != null && viewModelSelectionManager.IsTypeSelected<DataSource>())
    {
     return viewModelSelectionManager.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IDataSource>(perspective.Resolver)).WhereNotNull();
    }
    return dataSourceReportParameters.QueryCache().DataSources;
   }
   return null;
  }

  internal static Uri Extend(this Uri uri, string method, IDictionary<string, string> query)
  {
   string path = uri.ToString();
   path += method;
   string queryPart = string.Empty;
   // The text is split at '?' so the path and the existing query can be rebuilt separately. Only
   // the first two parts are kept.
   if (path.Contains("?"))
   {
    var split = path.Split('?');
    path = split[0];
    queryPart = split.Length > 1 ? split[1] : string.Empty;
   }

   // ParseQueryString gives a collection whose ToString writes the pairs back URL-encoded, which
   // the string.Format below relies on.
   var queryBuilder = HttpUtility.ParseQueryString(queryPart);
   foreach (var entry in query ?? new Dictionary<string, string>())
   {
    queryBuilder[entry.Key] = entry.Value;
   }

   // The new URI keeps the absolute or relative kind of the input, so relative base URIs stay
   // relative.
   var uriKind = uri.IsAbsoluteUri ? UriKind.Absolute : UriKind.Relative;

   // With no pairs at all, no trailing '?' is written.
   return queryBuilder.Count > 0
           ? new Uri(string.Format("{0}?{1}", path, queryBuilder), uriKind)
           : new Uri(path, uriKind);
  }

  /// <summary>
  /// Explicit feature providers first, then selected items that resolve to features. There is no
  /// whole-cache fallback.
  /// </summary>
  internal static IEnumerable<IFeature> Features(this FeaturesReportParameters featuresReportParameters)
  {
   IPerspective perspective = featuresReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (featuresReportParameters.Features.Any())
    {
     return featuresReportParameters.Features.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    return featuresReportParameters.SelectionManager()?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IFeature>(perspective.Resolver)).WhereNotNull();
   }
   return null;
  }

  /// <summary>
  /// Explicit intervals first. Then a selection of intervals and tracks, where each track expands
  /// to its intervals. Otherwise every interval in the query cache.
  /// </summary>
  internal static IEnumerable<IGNSSInterval> GNSSIntervals(this GNSSIntervalsReportParameters gnssIntervalsReportParameters)
  {
   IPerspective perspective = gnssIntervalsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (gnssIntervalsReportParameters.GNSSIntervals.Any())
    {
     return gnssIntervalsReportParameters.GNSSIntervals.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    IViewModelSelectionManager gnssIntervalsSelectionManager = gnssIntervalsReportParameters.SelectionManager();
    // Selecting either type enables this branch. Each selected item is tried as an interval and as
    // a track, and items that are neither are dropped.
    if (gnssIntervalsSelectionManager != null && (gnssIntervalsSelectionManager.IsTypeSelected<GNSSInterval>() || gnssIntervalsSelectionManager.IsTypeSelected<GNSSTrack>()))
    {
     IEnumerable<IGNSSInterval> gnssIntervals = gnssIntervalsSelectionManager.SelectedItems.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IGNSSInterval>(perspective.Resolver)).WhereNotNull();
     IEnumerable<IGNSSTrack> gnssTracks = gnssIntervalsSelectionManager.SelectedItems.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IGNSSTrack>(perspective.Resolver)).WhereNotNull();
     // Directly selected intervals come first, then each track's intervals in track order. The
     // List keeps an interval twice if it is selected and its track is too.
     List<IGNSSInterval> intervals = new List<IGNSSInterval>();
     intervals.AddRange(gnssIntervals);
     foreach (IGNSSTrack gnssTrack in gnssTracks)
     {
      intervals.AddRange(gnssIntervalsReportParameters.QueryCache().GNSSTrackToGNSSIntervals[gnssTrack]);
     }

     return intervals;
    }
    // ToList takes a snapshot of the cache's intervals at call time instead of returning a
    // deferred query.
    return gnssIntervalsReportParameters.QueryCache().GNSSIntervals.ToList();
   }
   return null;
  }

  /// <summary>
  /// Explicit plannings first, then selected plannings plus the plannings of selected planning
  /// sites. Without a matching selection the result is null, because this method has no whole-cache
  /// fallback.
  /// </summary>
  internal static IEnumerable<IGNSSPlanning> GNSSPlannings(this GNSSPlanningsReportParameters gnssPlanningsReportParameters)
  {
   IPerspective perspective = gnssPlanningsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (gnssPlanningsReportParameters.GNSSPlannings.Any())
    {
     return gnssPlanningsReportParameters.GNSSPlannings.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    IViewModelSelectionManager gnssPlanningsSelectionManager = gnssPlanningsReportParameters.SelectionManager();
    if (gnssPlanningsSelectionManager != null && (gnssPlanningsSelectionManager.IsTypeSelected<GNSSPlanning>() || gnssPlanningsSelectionManager.IsTypeSelected<Site>()))
    {
     IEnumerable<IGNSSPlanning> gnssPlannings = gnssPlanningsSelectionManager.SelectedItems.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IGNSSPlanning>(perspective.Resolver)).WhereNotNull();
     // A site counts only if IsGNSSPlanningSite holds, so other selected sites add nothing.
     IEnumerable<ISite> sites = gnssPlanningsSelectionManager.SelectedItems.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<ISite>(perspective.Resolver)).Where(s => s != null && s.IsGNSSPlanningSite());
     EntitySet<IGNSSPlanning> dataSources = new EntitySet<IGNSSPlanning>();
     dataSources.AddRange(gnssPlannings);
     foreach (ISite site in sites)
     {
      dataSources.AddRange(gnssPlanningsReportParameters.QueryCache().SiteToGNSSPlanning[site]);
     }

     return dataSources;
    }
   }
   return null;
  }

  /// <summary>
  /// Returns only technical points that have image groups. The explicit and whole-library branches
  /// test the stereo-pair application image-group map, while the selection branch tests the general
  /// technical-point-to-image-group map.
  /// </summary>
  internal static IEnumerable<ITechnicalPoint> ImageTechnicalPoints(this PointsReportParameters pointsReportParameters)
  {
   IPerspective perspective = pointsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (pointsReportParameters.TechnicalPoints.Any())
    {
     return pointsReportParameters.TechnicalPoints.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).Where(tp => tp != null && (pointsReportParameters.QueryCache().TechnicalPointToStereoPairApplicationImageGroup[tp]).Any());
    }
    IViewModelSelectionManager technicalPointSelectionManager = pointsReportParameters.SelectionManager();
    if (technicalPointSelectionManager != null && technicalPointSelectionManager.IsTypeSelected<TechnicalPoint>())
    {
     ISelectionManager selectionManager = pointsReportParameters.SelectionManager();
     // The selection manager is fetched a second time here, as an ISelectionManager, and its
     // selected items are resolved to concrete TechnicalPoint objects.
     return selectionManager?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<TechnicalPoint>(perspective.Resolver)).Where(tp => tp != null && (pointsReportParameters.QueryCache().TechnicalPointToImageGroup[tp]).Any());
    }
    return pointsReportParameters.QueryCache().LibraryTechnicalPoints.Where(tp => tp != null && pointsReportParameters.QueryCache().TechnicalPointToStereoPairApplicationImageGroup[tp].Any());
   }
   return null;
  }

  /// <summary>
  /// Returns a single image group, but only if the query cache links it to at least one
  /// MvsAerialTrajectory. Otherwise the result is null. An explicit group takes precedence over the
  /// selection.
  /// </summary>
  internal static IImageGroup ImageGroup(this FlightReportParameters flightReportParameters)
  {
   var perspective = flightReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (flightReportParameters.ImageGroup != null)
    {
     // A group that doesn't resolve in this perspective gives null at once, without trying the
     // selection.
     var chosenImageGroup = flightReportParameters.ImageGroup.GetObject(perspective.Resolver); 
     if (chosenImageGroup == null)
     {
      return null;
     }

     return (flightReportParameters.QueryCache().ImageGroupToMvsTrajectories[chosenImageGroup]).OfType<MvsAerialTrajectory>().Any() ? chosenImageGroup : null;
    }
    var imageGroupSelectionManager = flightReportParameters.SelectionManager();
    if (imageGroupSelectionManager != null)
    {
     if (imageGroupSelectionManager.IsTypeSelected<ImageGroup>())
     {
      var selectedItem = flightReportParameters.SelectionManager();
      // Only the first selected item with an object reference is used. If it doesn't resolve to an
      // ImageGroup, the value is null and the method returns null.
      var imageGroup = selectedItem?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItemv => selectedItemv.ObjectReference.TryGetObject<ImageGroup>(perspective.Resolver)).First();
      return imageGroup != null && (flightReportParameters.QueryCache().ImageGroupToMvsTrajectories[imageGroup]).OfType<MvsAerialTrajectory>().Any() ? imageGroup : null;
     }
    }
   }
   return null;
  }

  /// <summary>
  /// Explicit measurement providers first, then selected items that resolve to measurements. There
  /// is no whole-cache fallback.
  /// </summary>
  internal static IEnumerable<IMeasurement> Measurements(this MeasurementsReportParameters measurementsReportParameters)
  {
   IPerspective perspective = measurementsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (measurementsReportParameters.Measurements.Any())
    {
     return measurementsReportParameters.Measurements.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    return measurementsReportParameters.SelectionManager()?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<IMeasurement>(perspective.Resolver)).WhereNotNull();
   }
   return null;
  }

  /// <summary>
  /// Null-safe. It gives null when the parameters or their document context are missing, so callers
  /// that dereference it expect a context to exist.
  /// </summary>
  internal static IQueryCache QueryCache(this CommandParameters.GenericCommandParameters commandParameters)
  {
   return commandParameters?.DocumentContext?.QueryCache;
  }

  /// <summary>
  /// Builds one grid view model per technical point of the feature. Points that aren't concrete
  /// TechnicalPoint instances are skipped, and ToList creates the view models once, here, not on
  /// each enumeration.
  /// </summary>
  internal static List<PointGridViewModel> QueryTechnicalPointViewModels(this IFeature feature, DomainItemViewModelContext vmContext)
  {
   if (feature == null)
   {
    throw new ArgumentNullException("feature");
   }

   return feature.QueryTechnicalPoints().OfType<TechnicalPoint>().Select(tp => new PointGridViewModel(vmContext, tp)).ToList();
  }

  /// <summary>
  /// Null-safe like QueryCache. The resolvers use its null result to skip the selection branch.
  /// </summary>
  internal static IViewModelSelectionManager SelectionManager(this CommandParameters.GenericCommandParameters commandParameters)
  {
   return commandParameters?.DocumentContext?.SelectionManager;
  }

  /// <summary>
  /// Explicit setup providers first, then selected items that resolve to setups. There is no
  /// whole-cache fallback.
  /// </summary>
  internal static IEnumerable<ISetup> Setups(this SetupsReportParameters setupsReportParameters)
  {
   IPerspective perspective = setupsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (setupsReportParameters.Setups.Any())
    {
     return setupsReportParameters.Setups.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    return setupsReportParameters.SelectionManager()?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<ISetup>(perspective.Resolver)).WhereNotNull();
   }
   return null;
  }

  /// <summary>
  /// Uses the same three sources as TechnicalPoints, explicit, selected, then all library points,
  /// but keeps only points for which IsStaked holds.
  /// </summary>
  internal static IEnumerable<ITechnicalPoint> StakedTechnicalPoints(this PointsReportParameters pointsReportParameters)
  {
   IPerspective perspective = pointsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (pointsReportParameters.TechnicalPoints.Any())
    {
     return pointsReportParameters.TechnicalPoints.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).Where(tp => tp != null && tp.IsStaked());
    }
    IViewModelSelectionManager technicalPointSelectionManager = pointsReportParameters.SelectionManager();
    if (technicalPointSelectionManager != null && technicalPointSelectionManager.IsTypeSelected<TechnicalPoint>())
    {
     return technicalPointSelectionManager.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<TechnicalPoint>(perspective.Resolver)).Where(tp => tp != null && tp.IsStaked());
    }
    return pointsReportParameters.QueryCache().LibraryTechnicalPoints.Where(tp => tp.IsStaked());
   }
   return null;
  }

  /// <summary>
  /// Explicit providers are gathered into an entity set. A selection of technical points adds each
  /// resolved point. A point whose selection extension is a group of more than one item also adds
  /// every technical point sharing its abstract point. Without either, every library technical
  /// point is returned.
  /// </summary>
  internal static IEnumerable<ITechnicalPoint> TechnicalPoints(this PointsReportParameters pointsReportParameters)
  {
   IPerspective perspective = pointsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (pointsReportParameters.TechnicalPoints.Any())
    {
     return Model.MetadataProviderExtensions.ToEntitySet(pointsReportParameters.TechnicalPoints.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull());
    }
    IViewModelSelectionManager technicalPointSelectionManager = pointsReportParameters.SelectionManager();
    if (technicalPointSelectionManager != null && technicalPointSelectionManager.IsTypeSelected<TechnicalPoint>())
    {
     var result = new EntitySet<TechnicalPoint>();
     foreach (SelectedItem selectedItem in technicalPointSelectionManager.SelectedItems?.Where(item => item.ObjectReference != null))
     {
      TechnicalPoint technicalPoint = selectedItem.ObjectReference.TryGetObject<TechnicalPoint>(perspective.Resolver);
      if (technicalPoint != null)
      {
       result.Add(technicalPoint);
       if (selectedItem.SelectionExtension != null)
       {
        var groupSelectionExtension = selectedItem.SelectionExtension as GroupSelectionExtension;
        // Example: a selected item whose group extension counts 3 adds the selected point plus all
        // technical points of its abstract point. A count of 1 adds only the selected point.
        if (groupSelectionExtension != null && groupSelectionExtension.ItemsCount > 1)
        {
         result.AddRange(pointsReportParameters.QueryCache().AbstractPointToTechnicalPoints[technicalPoint.AbstractPoint]);
        }
       }
      }
     }

     return result;
    }
    return pointsReportParameters.QueryCache().LibraryTechnicalPoints;
   }
   return null;
  }

  /// <summary>
  /// Explicit result providers first, then selected items that resolve to time-series point
  /// results. There is no whole-cache fallback.
  /// </summary>
  internal static IEnumerable<ITimeSeriesPointResult> TimeSeriesPointResults(this TimeSeriesPointReportParameters timeSeriesPointReportParameters)
  {
   IPerspective perspective = timeSeriesPointReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (timeSeriesPointReportParameters.TimeSeriesPointResults.Any())
    {
     return timeSeriesPointReportParameters.TimeSeriesPointResults.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    return timeSeriesPointReportParameters.SelectionManager()?.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<ITimeSeriesPointResult>(perspective.Resolver)).WhereNotNull();
   }
   return null;
  }

  /// <summary>
  /// Explicit sets first, then selected transformation sets, then every set in the query cache.
  /// </summary>
  internal static IEnumerable<ITransformationSet> TransformationSets(this TransformationSetsReportParameters transformationSetsReportParameters)
  {
   IPerspective perspective = transformationSetsReportParameters?.DocumentContext?.Perspective;
   if (perspective != null)
   {
    if (transformationSetsReportParameters.TransformationSets.Any())
    {
     return transformationSetsReportParameters.TransformationSets.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(perspective.Resolver)).WhereNotNull();
    }
    IViewModelSelectionManager selectionManager = transformationSetsReportParameters.SelectionManager();
    if (selectionManager != null && selectionManager.IsTypeSelected<TransformationSet>())
    {
     return selectionManager.SelectedItems?.Where(item => item.ObjectReference != null).Select(selectedItem => selectedItem.ObjectReference.TryGetObject<ITransformationSet>(perspective.Resolver)).WhereNotNull();
    }
    // The identity Select hands callers a lazy projection rather than the cache's own collection
    // object.
    return transformationSetsReportParameters.QueryCache().TransformationSets.Select(ts => ts);
   }
   return null;
  }
 }
}
