namespace Alrinor.Sprout.Windows.Components.ContextMenu;

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;

using ContextMenuItemViewModel = Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel;

using Alrinor.Sprout.Windows.Components.Properties;

public sealed partial class EntityContextMenuFactory
{
    NodeViewModel<ContextMenuItemViewModel> GetComparisonMapContextMenu(MenuItem menuItem)
    {
        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_ComparisonMaps, default, (string)null));
        // A menu item without a comparison map gets a titled menu with no children.
        if (menuItem.MetadataProvider is not IComparisonMap comparisonMap)
        {
            return result;
        }

        result.Children.AddRange(GetMetadataProviderContextMenu(comparisonMap).Children);
        AddSeparator(result.Children);
        result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
            Resources.Ribbon_Rename,
            ThemeResources.Component_Layers,
            StyleResources.TabRename_Icon_Small,
            ApplicationCommand.Create(CommandIds.TabRename, false),
            new RenameToolParameters(documentContext, new SelectedItem(comparisonMap)),
            null)));
        result.Children.AddIfNotNull(NewComparisonMapReportMenuItem(documentContext, [comparisonMap]));
        // The explicit object reference takes precedence; the view model's reference is the
        // fallback for both delete and select.
        result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef)));
        AddSelectItemContextMenu(result, menuItem.ObjectReference ?? menuItem.DomainItemViewModel.ERef);
        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetComparisonMapReferenceContextMenu(MenuItem menuItem)
    {
        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_ComparisonMapReferences, default, (string)null));
        // Only a comparison map reference gets the select entry; its menu has no delete or rename.
        if (menuItem.MetadataProvider is not IComparisonMapReference comparisonMapReference)
        {
            return result;
        }

        result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSelectItemMenuItem(documentContext, menuItem.DomainItemViewModel.ERef)));
        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetComparisonMapContextMenu(IEnumerable<MenuItem> arg)
    {
        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_ComparisonMaps, default, (string)null));
        // Only items whose metadata provider is a comparison map take part; others in the
        // selection are dropped silently.
        var menuItems = arg.Where(o => o.MetadataProvider as IComparisonMap is not null).ToList();
        if (menuItems.Count == 0)
        {
            return result;
        }

        // One remaining map uses the single-item menu so it gets delete and select entries, which
        // the multi-item menu does not add.
        if (menuItems.Count == 1)
        {
            return GetComparisonMapContextMenu(menuItems[0]);
        }

        result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
            Resources.Ribbon_Rename,
            ThemeResources.Component_Layers,
            StyleResources.TabRename_Icon_Small,
            ApplicationCommand.Create(CommandIds.TabRename, false),
            new RenameToolParameters(documentContext, menuItems.Select(i => new SelectedItem((IComparisonMap)i.MetadataProvider))),
            null)));
        result.Children.AddIfNotNull(NewComparisonMapReportMenuItem(
            documentContext,
            menuItems.Select(o => o.MetadataProvider as IComparisonMap).WhereNotNull()));

        result.Children.AddRange(GetMetadataProviderContextMenu(menuItems.Select(o => o.MetadataProvider)).Children);
        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetDataSourceContextMenu(IDataSource dataSource)
    {
        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_DataSources, default, (string)null));
        // User-entered data sources, and sources that are not entities, get no centre, zoom,
        // report, rename, attribute table or delete items; only the select entry is added.
        if (dataSource is IEntity entity && !dataSource.IsUserEntered())
        {
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(entity)));
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(entity)));
            AddSeparator(result.Children);
            if (ReportFactory.CanGenerateDataSourceReport(dataSource))
            {
                result.Children.AddIfNotNull(NewDataSourceReportMenuItem(documentContext, [dataSource]));
            }

            var selectedItem = new SelectedItem(entity);
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Resources.Ribbon_Rename,
                ThemeResources.Component_Layers,
                StyleResources.TabRename_Icon_Small,
                ApplicationCommand.Create(CommandIds.TabRename, false),
                new RenameToolParameters(documentContext, selectedItem),
                null)));

            // The attribute table entry is limited to the listed reflector data formats; any other
            // format gets no attribute table item, even when parameters could be built.
#if OTHER_DOMAIN_VERSION
            if (string.Equals(dataSource.DataFormat, Alrinor.Sprout.Dom.DataFormat.ReflectorData) ||
                string.Equals(dataSource.DataFormat, Alrinor.Sprout.Dom.DataFormat.ReflectorData5) ||
                string.Equals(dataSource.DataFormat, Alrinor.Sprout.Dom.DataFormat.ReflectorData6) ||
                string.Equals(dataSource.DataFormat, Alrinor.Sprout.Dom.DataFormat.ReflectorData7) ||
                string.Equals(dataSource.DataFormat, Alrinor.Sprout.Dom.DataFormat.ReflectorData8))
            {
                var dataAttributeTableParameters = CommandParametersFactory.NewDataAttributeTableParameters(documentContext, dataSource);
                // The factory can return null for a data source it cannot tabulate, in which case
                // the item is left out instead of added with null parameters.
                if (dataAttributeTableParameters != null)
                {
                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                        Resources.ContextMenuItem_OpenAttributeTable,
                        ThemeResources.Component_Layers,
                        StyleResources.TabAttributesTable_Icon_Small,
                        ApplicationCommand.Create(CommandIds.TabAttributeTable, false),
                        dataAttributeTableParameters,
                        null)));
                }
            }
#endif

            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
        }

        AddSelectItemContextMenu(result, dataSource);
        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetDataSourceContextMenu(IEnumerable<IMetadataProvider> arg)
    {
        var dataSources = arg.OfType<IDataSource>().ToList();
        // A single data source reuses the full single-item menu, so the multi-item path below only
        // runs for zero or two or more sources.
        if (dataSources.Count == 1)
        {
            return GetDataSourceContextMenu(dataSources[0]);
        }

        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_DataSources, default, (string)null));
        // The report item is offered when at least one source supports a report, and then receives
        // all sources, including those that do not.
        if (dataSources.Where(ReportFactory.CanGenerateDataSourceReport).ToList().Count > 0)
        {
            result.Children.AddIfNotNull(NewDataSourceReportMenuItem(documentContext, dataSources));
        }

        result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
            Resources.Ribbon_Rename,
            ThemeResources.Component_Layers,
            StyleResources.TabRename_Icon_Small,
            ApplicationCommand.Create(CommandIds.TabRename, false),
            new RenameToolParameters(documentContext, dataSources.Select(i => new SelectedItem(i))),
            null)));

        var entities = dataSources.OfType<IEntity>().ToList();
        // Delete only covers sources that are entities; with none, the item is omitted while
        // rename is still added.
        if (entities.Count > 0)
        {
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entities)));
        }

        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetEllipsoidContextMenu(IEllipsoid ellipsoid)
    {
        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_Ellipsoids, default, (string)null));
        // Delete is offered only for ellipsoids that are not predefined and that no transformation
        // set in the query cache references; the menu is otherwise left empty, apart from the
        // select entry.
        if (ellipsoid is IEntity entity)
        {
            if (!EllipsoidManager.Instance.IsPredefined(ellipsoid) && documentContext.QueryCache.EllipsoidToTransformationSets[ellipsoid].Count == 0)
            {
                result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
            }

            AddSelectItemContextMenu(result, entity);
        }

        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetEllipsoidContextMenu(IEnumerable<IMetadataProvider> arg)
    {
        var ellipsoids = arg.OfType<IEllipsoid>().ToList();
        // Exactly one ellipsoid defers to the single-item menu; zero gives an empty titled menu.
        if (ellipsoids.Count == 1)
        {
            return GetEllipsoidContextMenu(ellipsoids[0]);
        }

        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_Ellipsoids, default, (string)null));
        // Same rule as the single-ellipsoid menu: only non-predefined ellipsoids with no
        // referencing transformation sets, and only those that are entities, go into the delete
        // command. If none qualify, no delete entry appears.
        var entities = ellipsoids.Where(ellipsoid => !EllipsoidManager.Instance.IsPredefined(ellipsoid) && documentContext.QueryCache.EllipsoidToTransformationSets[ellipsoid].Count == 0).OfType<IEntity>().ToList();
        if (entities.Count > 0)
        {
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entities)));
        }

        return result;
    }

    NodeViewModel<ContextMenuItemViewModel> GetExcludeFromMaterialSurfaceContextMenu(
        string name,
        string imageKey,
        IAlignment alignment,
        IRoad road,
        IRoadElement roadElement,
        bool exclude)
    {
        // Name is passed as both the label and the second argument that other items fill with a
        // theme resource.
        return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
            name,
            name,
            imageKey,
            ApplicationCommand.Create(CommandIds.TabExcludeFromMaterialSurface, false),
            new ExcludeFromMaterialSurfaceParameters(
                documentContext,
                !exclude,
                ObjectProvider<IAlignment>.TryCreate(alignment),
                ObjectProvider<IRoadElement>.TryCreate(roadElement),
                ObjectProvider<IRoad>.TryCreate(road)),
            null));
    }

    NodeViewModel<ContextMenuItemViewModel> GetFigureContextMenu(IFigure figure)
    {
        var result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(ComponentResources.ContextMenu_Figures, default, (string)null));
        // Copy to library is offered only for figures not already in the library, and a separator
        // follows it only when it is added.
        if (!figure.IsLibraryObject())
        {
            result.Children.AddIfNotNull(NewCopyToLibraryMenuItem(documentContext, [figure], null, null));
            AddSeparator(result.Children);
        }

        result.Children.AddRange(GetMetadataProviderContextMenu(figure).Children);

        AddSeparator(result.Children);

        // Delete requires the figure to be an entity, while select is added for every figure.
        if (figure is IEntity entity)
        {
            result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));
        }

        AddSelectItemContextMenu(result, figure);
        return result;
    }
}
