/*
 * Turns context menu items into a tree of node view models, first dropping items that have no
 * metadata provider. In multi-edit mode, items of mixed concrete types are merged into a
 * metadata-provider menu, and items of one type are built together. A single item is flattened
 * into its own nodes. Several items each get a labelled parent node, up to maxItems, followed by a
 * disabled entry counting the rest. As an iterator, nothing runs until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
	public sealed partial class EntityContextMenuFactory
	{
		IEnumerable<NodeViewModel> CreateViewModelsImplementation(ICollection<MenuItem> menuItems)
		{
			// The filtered list is materialized, so every count below refers only to items with a
			// provider.
			menuItems = menuItems
				.Where(item => item.MetadataProvider != null)
				.ToList();

			if(isMultiEdit)
			{
				ICollection<NodeViewModel> nodes;

				// For example, two items of different classes give two distinct types and take the
				// merged path.
				if(menuItems.Select(item => item.GetType()).Distinct().Count() != 1)
				{
					var metadataProviderViewModels = menuItems
						.Select(item => item.MetadataProvider);

					nodes = GetMetadataProviderContextMenu(metadataProviderViewModels)
						.Children;
				}
				else
				{
					// The cast selects the overload that takes a sequence instead of one item.
					nodes = CreateViewModels((IEnumerable<MenuItem>)menuItems);
				}

				foreach(var node in nodes)
				{
					yield return node;
				}
			}
			else
			if(menuItems.Count == 1)
			{
				foreach(var node in CreateViewModels(menuItems.First()))
				{
					yield return node;
				}
			}
			else
			{
				foreach(var menuItem in menuItems.Take(maxItems))
				{
					var childNodes = CreateViewModels(menuItem);

					// A skipped item still uses one of the maxItems slots taken above.
					if(!childNodes.Any())
						continue;

					if(documentContext == null)
						throw new InvalidOperationException("DocumentContext may be not null.");

					var representation = documentContext
						.Perspective
						.RepresentationProvider
						.GetRepresentation(menuItem.MetadataProvider);

					var node = new NodeViewModel<ContextMenuItemViewModel>(
						new ContextMenuItemViewModel(
							representation.Label,
							representation.Label,
							representation.ImageKey)
						{
							ToolTip = representation.ToolTip
						});

					node.Children.AddRange(childNodes);

					yield return node;
				}

				// With 12 items and maxItems 10, this yields a disabled entry built from the "N
				// more" resource with 2, keyed "$2".
				if(menuItems.Count > maxItems)
				{
					yield return new NodeViewModel<ContextMenuItemViewModel>(
						new ContextMenuItemViewModel(
							string.Format(
								Properties.Resources.ContextMenuItem_N_more,
								menuItems.Count() - maxItems),
							"$" + (menuItems.Count - maxItems),
							DisabledCommand));
				}
			}
		}
	}
}
