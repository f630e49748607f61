using ISite = Alrinor.Sprout.Dom.Features.ISite;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Services;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

#nullable enable
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
  public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IWeakEventListener, IHandle<SiteCreatingEventArgs>
  {
    private void OnMapSiteSelectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      // NewItems is used only when it is a List<MapPoint>; otherwise the whole current selection
      // counts as added, so a reset event re-selects every selected site.
#if OTHER_DOMAIN_VERSION
      IEnumerable<string> addedSitesIds = (args.NewItems as List<MapPoint>)?.Select(p => p.Id) ?? this.SelectedMapSites.Select(p => p.Id);
#endif
#if OTHER_DOMAIN_VERSION
      List<NodeViewModel> list1 = this.SitesNodeViewModel.Children.Where(x => addedSitesIds.Contains(x.Id)).ToList();
#endif
      // Without a usable OldItems list, every map site outside the added set is treated as
      // removed, so tree selection is rebuilt from the map selection alone.
#if OTHER_DOMAIN_VERSION
      IEnumerable<string> removedSitesIds = (args.OldItems as List<MapPoint>)?.Select(p => p.Id) ?? this.MapSites.Where(p => !addedSitesIds.Contains(p.Id)).Select(p => p.Id);
#endif
#if OTHER_DOMAIN_VERSION
      List<NodeViewModel> list2 = this.SitesNodeViewModel.Children.Where(x => removedSitesIds.Contains(x.Id)).ToList();
#endif
      // With an IViewModelSelectionManager, additions and removals go through it in a single call;
      // otherwise each node is told directly and the returned tasks are not awaited.
#if OTHER_DOMAIN_VERSION
      if (this.GNSSManagerContext.SelectionManager is IViewModelSelectionManager selectionManager)
        selectionManager.AppendAndRemoveSelection(this, list1, list2);
      else
      {
        list1.ForEach(x => x.OnSelectedAsync(true));
        list2.ForEach(x => x.OnSelectedAsync(false));
      }
#endif
      // The overlay is cleared and rebuilt from the full selection on every change, so it never
      // holds points for sites that are no longer selected.
      using (BindableCollectionAppender<MapPoint> overlayAppender = new BindableCollectionAppender<MapPoint>(this.OverlayMapSites))
      {
        overlayAppender.Clear();
        // Only selected points backed by an ITechnicalPoint get an overlay point; a null result
        // from CreateMapPoint is skipped.
#if OTHER_DOMAIN_VERSION
        foreach (MapPoint mapSite in this.SelectedMapSites.Where(s => s.ModelContext is { ContextProvider: ITechnicalPoint }))
        {
          MapPoint mapPoint = this.CreateMapPoint(mapSite.ModelContext?.ContextProvider as ITechnicalPoint);
          if (mapPoint != null)
          {
            mapPoint.Color = this.SelectionColor;
            overlayAppender.Add(mapPoint);
          }
        }
#endif
      }
    }

    private void OnPaneStateChanged(object sender, EventArgs e)
    {
      // Only a collapse of the "Sites" pane clears the overlay; expanding it or changing any other
      // pane leaves the overlay as it is.
      if (!(e is PaneStateChangedEventArgs stateChangedEventArgs) || stateChangedEventArgs.PaneKey != "Sites")
        return;
#if OTHER_DOMAIN_VERSION
      if (stateChangedEventArgs.IsExpanded)
        return;
#endif
      this.OverlayMapSites.Clear();
    }

    private void RemoveSites(IEnumerable<ISite> sites)
    {
      using (BindableCollectionAppender<MapPoint> mapSitesAppender = new BindableCollectionAppender<MapPoint>(this.MapSites))
      {
        using (BindableCollectionAppender<MapPolyline> mapTrajectories = new BindableCollectionAppender<MapPolyline>(this.MapTrajectories))
        {
          foreach (ISite site in sites)
          {
            ISite item = site;
            // A site missing from the tree is skipped, so its map point or trajectory stays on the
            // map.
            if (this.SitesNodeViewModel.Children.RemoveById(item.Id()))
            {
              switch (item.Shape)
              {
                // The shape picks the collection: point shapes live in MapSites, curve shapes in
                // MapTrajectories, and other shapes have no map item.
#if OTHER_DOMAIN_VERSION
                case IPoint2 _:
                  mapSitesAppender.RemoveRange(this.MapSites.Where<MapPoint>((Func<MapPoint, bool>) (s => s.Id == item.Id())));
                  continue;
#endif
#if OTHER_DOMAIN_VERSION
                case ICurve _:
                  mapTrajectories.RemoveRange(this.MapTrajectories.Where<MapPolyline>((Func<MapPolyline, bool>) (t => t.Id == item.Id())));
                  continue;
#endif
                default:
                  continue;
              }
            }
          }
        }
      }
    }

    private void ToggleProjectData()
    {
      using (BindableCollectionAppender<MapPoint> projectDataAppender = new BindableCollectionAppender<MapPoint>(this.MapSites))
      {
        using (BindableCollectionAppender<MapPoint> selectedMapSites = new BindableCollectionAppender<MapPoint>(this.SelectedMapSites))
        {
          // Project points are always removed first, so toggling on twice does not add them twice.
#if OTHER_DOMAIN_VERSION
          projectDataAppender.RemoveRange(this.MapSites.Where<MapPoint>((Func<MapPoint, bool>) (t => t.ModelContext is { ContextProvider: ITechnicalPoint })));
#endif
          if (this.showProjectData)
          {
            foreach (TechnicalPoint technicalPoint in ((IDictionary<IAbstractPoint, TechnicalPoint>) this.DocumentContext.QueryCache.AbstractPointToHighestDisplayTechnicalPoint).Values)
            {
              MapPoint mapPoint = this.CreateMapPoint(technicalPoint);
              if (mapPoint != null)
                projectDataAppender.Add(mapPoint);
            }
          }
          // Project points are dropped from the selection as well, both when hiding and when
          // re-adding, so the selection holds no point whose map item was replaced.
#if OTHER_DOMAIN_VERSION
          selectedMapSites.RemoveRange(this.SelectedMapSites.Where<MapPoint>((Func<MapPoint, bool>) (t => t.ModelContext is { ContextProvider: ITechnicalPoint })));
#endif
        }
      }
    }

    private void UnregisterGlobalCommands()
    {
      // The flag makes a repeated call a no-op, so the commands are unregistered only once.
      if (!this.areGlobalCommandsRegistered)
        return;
      CommandProvider.Instance.UnregisterCommand("MainWindow.EditCopy");
      CommandProvider.Instance.UnregisterCommand("MainWindow.EditSelectAll");
      this.areGlobalCommandsRegistered = false;
    }
  }
}
