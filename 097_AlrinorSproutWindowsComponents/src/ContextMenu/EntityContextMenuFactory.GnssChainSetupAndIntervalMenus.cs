/*
 * Builds context-menu trees for GNSS chains, instrument setups, intervals and kernel results. Each
 * builder creates a root node and appends child item view models, reusing shared helpers for
 * metadata items, separators, delete and select entries. The overloads that take several items
 * fall back to the single-item builder when exactly one matching item is found. Command parameters
 * come from the document context, and related chains and setups are looked up through its query
 * cache. Some entries appear only when a licence feature can be checked out or a timeline is
 * active.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Branding;
  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace;

  using ViewModels;

  public sealed partial class EntityContextMenuFactory
  {
    /// <summary>
    /// Returns null when the item's metadata provider is not a chain, so callers must handle a
    /// missing menu. Otherwise the entries come in this order: metadata items, post-processing
    /// commands, delete, then select.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetGNSSChainContextMenu( MenuItem menuItem )
    {
      if ( !( menuItem.MetadataProvider is IGNSSChain chain ) )
      {
        return null;
      }

      var menu = new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( "文本A", "Parent" ) );
      menu.Children.AddRange( GetMetadataProviderContextMenu( chain ).Children );

      // The comparison relies on the declared order of GNSSChainKind: any kind at or after
      // PostProcessed gets the two chain commands and a trailing separator.
      if ( chain.ChainKind() >= GNSSChainKind.PostProcessed )
      {
        // Each command builds its own parameter object wrapping the chain through
        // ObjectProvider.TryCreate, so the two entries share no parameter instance.
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( Properties.Resources.ContextMenuItem_ExtractBaselinesFromGNSSChain, "文本B", "Image/Command1.ico", ApplicationCommand.Create( "文本B", false ), new GNSSChainParameters( documentContext, new[] { ObjectProvider<IGNSSChain>.TryCreate( chain ) } ) ) ) );
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( Properties.Resources.ContextMenuItem_Export_To_ElmenexAiProFlight, "文本C", "Image/Command2.ico", ApplicationCommand.Create( "文本C", false ), new GNSSChainParameters( documentContext, new[] { ObjectProvider<IGNSSChain>.TryCreate( chain ) } ) ) ) );

        AddSeparator( menu.Children );
      }

      var viewModel = menuItem.DomainItemViewModel as GNSSChainGridViewModel;

      var entity = chain.Entity();
      // A chain with no entity gets no delete entry at all.
      if ( entity != null )
      {
        var selectionExtension = menuItem.SelectionExtension as GroupSelectionExtension;
        // A grouped selection of more than one item on the main chain row deletes every chain the
        // query cache maps to this chain's track. For example, grouping the main chain of a track
        // that has three chains gives a delete item for all three; any other case deletes only
        // this chain's entity.
        if ( selectionExtension != null && selectionExtension.ItemsCount > 1 && ( viewModel != null && viewModel.IsMainChain ) )
        {
          menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewDeleteMenuItem( documentContext, documentContext.QueryCache.GNSSTrackToGNSSChains[ chain.Track ] ) ) );
        }
        else
        {
          menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewDeleteMenuItem( documentContext, entity ) ) );
        }
      }

      AddSelectItemContextMenu( menu, chain );

      return menu;
    }

    /// <summary>
    /// Only items whose provider is a chain are kept. A single match delegates to the single-item
    /// overload, so it shows the full menu, while several matches give a menu holding just one
    /// delete entry.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetGNSSChainContextMenu( IEnumerable<MenuItem> menuItems )
    {
      var chains = menuItems.Where( m => m.MetadataProvider is IGNSSChain ).ToList();
      if ( chains.Count == 1 )
      {
        return GetGNSSChainContextMenu( chains[ 0 ] );
      }

      var menu = new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( "文本A", "Parent" ) );
      var group = new EntitySet<IEntity>();

      foreach ( var menuItem in chains )
      {
        var chain = menuItem.MetadataProvider as IGNSSChain;
        if ( chain == null )
        {
          continue;
        }

        // Transient chains are skipped and never enter the delete set.
        if ( chain.IsTransient() )
        {
          continue;
        }

        var extension = menuItem.SelectionExtension as GroupSelectionExtension;
        // A chain outside a group selection, or in a group of one, is added alone; a grouped chain
        // adds all chains of its track instead.
        if ( extension == null || extension.ItemsCount <= 1 )
        {
          group.Add( ( IEntity )chain );
          continue;
        }

        group.AddRange( documentContext.QueryCache.GNSSTrackToGNSSChains[ chain.Track ] );
      }

      // When no chains were selected, or every one was transient, no menu is returned.
      if ( group.Count == 0 )
      {
        return null;
      }

      menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewDeleteMenuItem( documentContext, group ) ) );

      return menu;
    }

    private NodeViewModel<ContextMenuItemViewModel> GetGNSSInstrumentSetupContextMenu( IGNSSInstrumentSetup gnssInstrumentSetup )
    {
      var menu = new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( "文本A", "Parent" ) );

      menu.Children.AddRange( GetMetadataProviderContextMenu( gnssInstrumentSetup ).Children );

      menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewEditGnssSetupQualityMenuItem( documentContext, gnssInstrumentSetup ) ) );

      // Delete is offered only when the setup is an Entity instance.
      var entity = gnssInstrumentSetup as Entity;
      if ( entity != null )
      {
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewDeleteMenuItem( documentContext, entity ) ) );
      }

      AddSelectItemContextMenu( menu, gnssInstrumentSetup );

      return menu;
    }

    /// <summary>
    /// As with chains, one setup delegates to the full single-item menu. Several setups get only
    /// the shared metadata items, with no quality-edit or delete entries.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetGNSSInstrumentSetupContextMenu( IEnumerable<IMetadataProvider> arg )
    {
      var metaDataProviders = arg.OfType<IGNSSInstrumentSetup>().ToList();
      if ( metaDataProviders.Count == 1 )
      {
        return GetGNSSInstrumentSetupContextMenu( metaDataProviders[ 0 ] );
      }

      var menu = new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( "文本A", "Parent" ) );
      menu.Children.AddRange( GetMetadataProviderContextMenu( metaDataProviders ).Children );

      return menu;
    }

    private NodeViewModel<ContextMenuItemViewModel> GetGNSSIntervalContextMenu( GNSSInterval interval )
    {
      // One reference to the interval is created and shared by all the mode commands below.
      var gnssIntervalRef = ObjectReference.Create( interval );
      var menu = new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( "文本A", "Parent" ) );

      // The mode, processing and download entries need either processing feature; because of the
      // short-circuit, the second check-out is tried only when the first fails.
      if ( LicenseMonitor.Instance.TryCheckOut( Product.Features.Processing_GNSS_Dual ) || LicenseMonitor.Instance.TryCheckOut( Product.Features.Processing_GNSS_Single ) )
      {
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem( documentContext, new[] { gnssIntervalRef } ) ) );
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem( documentContext, new[] { gnssIntervalRef } ) ) );
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem( documentContext, new[] { gnssIntervalRef } ) ) );
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem( documentContext, new[] { gnssIntervalRef } ) ) );
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewResetGNSSModeMenuItem( documentContext, new[] { gnssIntervalRef } ) ) );

        AddSeparator( menu.Children );

        menu.Children.AddRange( NewGNSSProcessingMenuItems( documentContext ) );

        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewDownloadGNSSDataMenuItem( documentContext, interval ) ) );

        AddSeparator( menu.Children );
      }

      // The antenna edits take a list, so the single interval is wrapped in one.
      menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewEditAntennaMenuItem( documentContext, new List<GNSSInterval> { interval } ) ) );
      menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewEditAntennaHeightMenuItem( documentContext, new List<GNSSInterval> { interval } ) ) );

      AddSeparator( menu.Children );

      // The export or its value may be null; comparing with true treats both cases as an inactive
      // timeline, so the zoom entry is left out.
      var timelineGovernor = ServiceProvider.Current.GetExport<ITimelineGovernor>();
      if ( timelineGovernor?.Value?.IsTimelineActive == true )
      {
        menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewZoominTimelineMenuItem( interval ) ) );
      }

      // Only static occupations get setup metadata items, taken from the first setup the cache
      // maps to this interval; FirstOrDefault hands null to the helper when there is none.
      if ( interval.OccupationKind == OccupationKind.Static )
      {
        menu.Children.AddRange( GetMetadataProviderContextMenu( documentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[ interval ].FirstOrDefault() ).Children );
      }

      // The report helper may return null, in which case no report entry is added.
      menu.Children.AddIfNotNull( NewGNSSIntervalsReportMenuItem( documentContext, new[] { interval } ) );

      AddSeparator( menu.Children );

      menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewDeleteMenuItem( documentContext, interval ) ) );

      AddSeparator( menu.Children );

      menu.Children.Add( new NodeViewModel<ContextMenuItemViewModel>( ContextMenuItemFactory.NewSelectItemMenuItem( documentContext, interval ) ) );

      return menu;
    }

    /// <summary>
    /// Returns an empty root menu when the item's view model is not an IDomainItemViewModel.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> GetGNSSKernelResultContextMenu( MenuItem menuItem )
    {
      var menu = new NodeViewModel<ContextMenuItemViewModel>( new ContextMenuItemViewModel( "文本A", "Parent" ) );

      var viewModel = menuItem.DomainItemViewModel as IDomainItemViewModel;
      if ( viewModel != null )
      {
        var processingMessagesMenuItem = NewGNSSProcessingReportMenuItem( documentContext, null, new List<IDomainItemViewModel> { viewModel } );
        menu.Children.AddIfNotNull( processingMessagesMenuItem );

        var selectionViewModel = menuItem.DomainItemViewModel as ISelectionExtensionProvider;
        // The selection extension is reached through the view model, and any step that fails its
        // type test yields null, which skips the chart entry.
        var selectionExtension = selectionViewModel?.GetSelectionExtension() as GNSSKernelResultSelectionExtension;

        if ( selectionExtension?.GNSSKernelResult != null )
        {
          // With StaticAsKinematic set, the chart gets the kernel result's StaticAsKinematic
          // result as its primary series and the original kernel result as the second. Otherwise
          // it gets the kernel result alone, with null as the second.
          menu.Children.Add( NewGnssChartNodeViewModel( documentContext, new[] { CommandParametersFactory.NewGNSSChartParameters( documentContext, selectionExtension.GNSSProcessingResult, selectionExtension.StaticAsKinematic ? selectionExtension.GNSSKernelResult.StaticAsKinematic : selectionExtension.GNSSKernelResult, selectionExtension.StaticAsKinematic ? selectionExtension.GNSSKernelResult : null ) } ) );
        }
      }

      return menu;
    }
  }
}
