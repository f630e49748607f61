using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
	public sealed partial class EntityContextMenuFactory
	{
#if OTHER_DOMAIN_VERSION
		private static Type GetContextMenuType(Type orginType)
		{
			// All factory implementations map to the interface type so they share one key.
			return typeof(IContextMenuFactory).IsAssignableFrom(orginType)
				? typeof(IContextMenuFactory)
				: orginType;
		}
#endif

		private static bool? IsInfrastructureToolActive()
		{
			var governor = ServiceProvider.Current.GetExport<IInfrastructureToolGovernor>();

			// Null when no governor is exported or it has no value.
			return governor?.Value?.IsInfrastructureToolActive;
		}

		private static string CreateContextMenuItemId(Object text, Object imageKey)
		{
			if (text == null)
			{
				return null;
			}
			else if (imageKey == null)
			{
				return null;
			}
			else
			{
				// Id is "text_image", e.g. "Delete_delete_16x16.png"; a null part gives a null id.
				return String.Format("{0}_{1}", text, imageKey);
			}
		}

		private bool AnyViewModels()
		{
			List<MenuItem> secondLevelMenuItems = new List<MenuItem>();

			// Items with a view model act as boundaries: the selection-extension items gathered
			// since the last boundary are turned into sub-menus as one run, then the run starts
			// over.
			foreach (MenuItem item in items)
			{
				if (item.ContextMenuItemViewModel != null)
				{
					// Stops at the first run that yields any sub-menu, so later runs are not
					// built.
					if (BuildViewModels(secondLevelMenuItems).Any())
					{
						return true;
					}

					secondLevelMenuItems.Clear();
				}
				else if (item.SelectionExtension != null)
				{
					secondLevelMenuItems.Add(item);
				}
			}

			return BuildViewModels(secondLevelMenuItems).Any();
		}

		private NodeViewModelList BuildViewModels()
		{
			// The root is a placeholder with empty text and no command; only its children are
			// returned.
			NodeViewModel<ContextMenuItemViewModel> rootViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(String.Empty, String.Empty, (ICommand)null));
			NodeViewModelList viewModels = rootViewModel.Children;
			List<MenuItem> secondLevelMenuItems = new List<MenuItem>();

			// Same grouping as AnyViewModels, but every run is built and appended in order before
			// the boundary item itself.
			foreach (MenuItem item in items)
			{
				if (item.ContextMenuItemViewModel != null)
				{
					viewModels.AddRange(BuildViewModels(secondLevelMenuItems));
					secondLevelMenuItems.Clear();

					if (item.ContextMenuItemViewModel.IsSeparator)
					{
						viewModels.Add(new NodeViewModel<ContextMenuItemViewModel>(item.ContextMenuItemViewModel));
					}
					else if (!viewModels.ContainsId(CreateContextMenuItemId(item.ContextMenuItemViewModel.Text, item.ContextMenuItemViewModel.ImageKey)))
					{
						viewModels.Add(new NodeViewModel<ContextMenuItemViewModel>(CreateContextMenuItemId(item.ContextMenuItemViewModel.Text, item.ContextMenuItemViewModel.ImageKey), item.ContextMenuItemViewModel));

						if (item.Children != null)
						{
							viewModels.Last().Children.AddRange(item.Children.Select(x => new NodeViewModel<ContextMenuItemViewModel>(x)));
						}
					}
				}
				else if (item.SelectionExtension != null)
				{
					secondLevelMenuItems.Add(item);
				}
			}

			// Flushes the run that follows the last boundary item.
			viewModels.AddRange(BuildViewModels(secondLevelMenuItems));

			return viewModels;
		}

		private IEnumerable<NodeViewModel> BuildViewModels(ICollection<MenuItem> menuItems)
		{
			MenuItem prevMenuItem = null;
			int currentMenuCount = 0;
			foreach (var item in menuItems)
			{
				// At most DefaultMaxEntitySubmenus sub-menus are produced; the next item past the
				// limit yields one "More" entry and ends the sequence, so items after that are
				// never visited.
				if (currentMenuCount < DefaultMaxEntitySubmenus)
				{
					// An item is kept only when both its display name and its domain object differ
					// from the last kept item; matching on either one skips it, and a null
					// previous item (first pass) always passes.
					if (prevMenuItem == null || (prevMenuItem.DisplayName != item.DisplayName && prevMenuItem.DomainItemViewModel?.DomainObject != item.DomainItemViewModel?.DomainObject))
					{
						currentMenuCount += 1;
						prevMenuItem = item;
						var node = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(item.DisplayName));
						node.Children.AddRange(CreateViewModels(item));
						yield return node;
					}
				}
				else
				{
					yield return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel($"{Properties.Resources.ContextMenuItem_More}", $"{Properties.Resources.ContextMenuItem_More}"));
					break;
				}
			}
		}

		private MenuItem CreateMenuItem(NodeViewModel nodeViewModel)
		{
			// Nodes whose value is not a domain object container get no menu item.
			IDomainObjectContainer domainObjectContainer = nodeViewModel.ValueViewModel as IDomainObjectContainer;

			if (domainObjectContainer == null)
			{
				return null;
			}

			Object selectionExtension = null;
			if (nodeViewModel.ValueViewModel is ISelectionExtensionProvider selectionExtensionProvider)
			{
				selectionExtension = selectionExtensionProvider.GetSelectionExtension();
			}
			else if (nodeViewModel.HasItems)
			{
				selectionExtension = new GroupSelectionExtension
				{
					ItemsCount = nodeViewModel.HasLazyLoadChildrenFunction && !nodeViewModel.ChildrenCreated ? 0 : nodeViewModel.Children.Count
				};
			}

			if (domainObjectContainer.DomainObject != null)
			{
				return new MenuItem
				{
					MetadataProvider = domainObjectContainer.DomainObject,
					DomainItemViewModel = domainObjectContainer,
					SelectionExtension = selectionExtension,
					Parent = nodeViewModel.Parent != null
						? CreateMenuItem(nodeViewModel.Parent)
						: null,
				};
			}
			else if (domainObjectContainer.Entity != null)
			{
				return new MenuItem
				{
					MetadataProvider = domainObjectContainer.Entity,
					DomainItemViewModel = domainObjectContainer,
					SelectionExtension = selectionExtension,
					Parent = nodeViewModel.Parent != null
						? CreateMenuItem(nodeViewModel.Parent)
						: null,
				};
			}
			else if (domainObjectContainer.ERef != null)
			{
				// Resolving a reference needs the document context.
				if (documentContext == null)
				{
					throw new InvalidOperationException(nameof(nodeViewModel));
				}

				// The reference must resolve in the current document; an unresolved reference is
				// an error, not an empty menu.
				if (domainObjectContainer.ERef.TryGetObject(documentContext.Resolver) != null)
				{
					MenuItem menuItem = new MenuItem
					{
						MetadataProvider = domainObjectContainer.DomainObject,
						ObjectReference = domainObjectContainer.ERef,
						DomainItemViewModel = domainObjectContainer,
						SelectionExtension = selectionExtension,
						Parent = nodeViewModel.Parent != null
						  ? CreateMenuItem(nodeViewModel.Parent)
						  : null,
					};
					
					return menuItem;
				}
				else
				{
					throw new ArgumentException(nameof(nodeViewModel), "Missing IDomainObjectContainer.");
				}
			}
			else
			{
				return null;
			}
		}

		private ICollection<NodeViewModel> CreateViewModels(MenuItem menuItem)
		{
			Func<MenuItem, Ray3?, NodeViewModel<ContextMenuItemViewModel>> contextMenuFactory = GetContextMenuFactory(menuItem);

			if (contextMenuFactory == null)
			{
				return new List<NodeViewModel>();
			}
			else
			{
				return contextMenuFactory(menuItem, pickRay).Children;
			}
		}

		private ICollection<NodeViewModel> CreateViewModels(IEnumerable<MenuItem> menuItems)
		{
			// Only the first item chooses the factory; the whole sequence is then passed to it.
			Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>> contextMenuFactory = GetContextMenuMultiFactory(menuItems.FirstOrDefault());

			if (contextMenuFactory == null)
			{
				return new List<NodeViewModel>();
			}
			else
			{
				return contextMenuFactory(menuItems).Children;
			}
		}

		private Func<MenuItem, Ray3?, NodeViewModel<ContextMenuItemViewModel>> GetContextMenuFactory(MenuItem menuItem)
		{
			Func<MenuItem, Ray3?, NodeViewModel<ContextMenuItemViewModel>> contextMenuFactory = null;

			if (menuItem.MetadataProvider != null)
			{
				// Looks up by exact runtime type first, then falls back to the first registered
				// type the provider is assignable to. The result, even when null, is cached under
				// the exact type so the scan runs once per type.
				if (!contextMenuFactories.TryGetValue(menuItem.MetadataProvider.GetType(), out contextMenuFactory))
				{
					foreach (KeyValuePair<Type, Func<MenuItem, Ray3?, NodeViewModel<ContextMenuItemViewModel>>> entry in contextMenuFactories)
					{
						if (entry.Key.IsInstanceOfType(menuItem.MetadataProvider))
						{
							contextMenuFactory = entry.Value;

							break;
						}
					}
					contextMenuFactories.Add(menuItem.MetadataProvider.GetType(), contextMenuFactory);
				}
			}

			return contextMenuFactory;
		}

		private Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>> GetContextMenuMultiFactory(MenuItem menuItem)
		{
			Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>> contextMenuMultiFactory = null;

			if (menuItem.MetadataProvider != null)
			{
				// Same lookup and caching as the single-item factory, keyed on the first item's
				// provider type.
				if (!contextMenuMultiFactories.TryGetValue(menuItem.MetadataProvider.GetType(), out contextMenuMultiFactory))
				{
					foreach (KeyValuePair<Type, Func<IEnumerable<MenuItem>, NodeViewModel<ContextMenuItemViewModel>>> entry in contextMenuMultiFactories)
					{
						if (entry.Key.IsInstanceOfType(menuItem.MetadataProvider))
						{
							contextMenuMultiFactory = entry.Value;

							break;
						}
					}
					contextMenuMultiFactories.Add(menuItem.MetadataProvider.GetType(), contextMenuMultiFactory);
				}
			}

			return contextMenuMultiFactory;
		}

		public static NodeViewModel<ContextMenuItemViewModel> CreateReportMenuItem(
			IDocumentContext documentContext,
			string reportCategory,
			Func<IDocumentContext, ReportDescription, ContextMenuItemViewModel> contextMenuItemProvider)
		{
			return CreateReportMenuItem(documentContext, reportCategory, Properties.Resources.ContextMenuItem_Reports, "report_16x16.png", contextMenuItemProvider);
		}

		public static NodeViewModel<ContextMenuItemViewModel> CreateReportMenuItem(
			IDocumentContext documentContext,
			string reportCategory,
			string rootName,
			string rootImageKey,
			Func<IDocumentContext, ReportDescription, ContextMenuItemViewModel> contextMenuItemProvider)
		{
			List<ReportDescription> reportDescriptions;

			// Returns null when the category has no report list.
			if (ReportDirectory.Instance.TryGetReportDescriptions(reportCategory, out reportDescriptions))
			{
				// A single report is shown directly instead of under a "Reports" parent.
				if (reportDescriptions.Count == 1)
				{
					return new NodeViewModel<ContextMenuItemViewModel>(contextMenuItemProvider(documentContext, reportDescriptions[0]));
				}
				else
				{
					NodeViewModel<ContextMenuItemViewModel> rootMenuItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(rootName, rootName, rootImageKey));

					// Several reports are listed under the parent by OrderIndex.
					foreach (ReportDescription reportDescription in reportDescriptions.OrderBy(rd => rd.Order))
					{
						rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(contextMenuItemProvider(documentContext, reportDescription)));
					}

					return rootMenuItem;
				}
			}

			return null;
		}

		public static NodeViewModel<ContextMenuItemViewModel> NewAuditLogReportMenuItem(IDocumentContext documentContext, Action<String> openAuditLogReportAction)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			else
			{
				return CreateReportMenuItem(documentContext, ReportCategories.AuditLogReport, (dc, rd) => new ContextMenuItemViewModel(
					rd.Name,
					rd.Name,
					command: new DelegateCommand(_ => openAuditLogReportAction(rd.Name))));
			}
		}

		public static NodeViewModel<ContextMenuItemViewModel> NewCodeReportMenuItem(IDocumentContext documentContext, IEnumerable<ICodeTable> codeTables)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			if (codeTables == null)
			{
				throw new ArgumentNullException("codeTables");
			}
			return CreateReportMenuItem(documentContext, ReportCategories.CodeTableReport, (dc, rd) =>
			{
				return new ContextMenuItemViewModel(
					rd.Name,
					rd.Name,
					command: new DelegateCommand(_ =>
					{
						// Opens the code table whose name equals the report name; the view command
						// runs only if selecting it succeeds.
#if OTHER_DOMAIN_VERSION
						if (dc.TrySelectObject(codeTables.FirstOrDefault(ct => ct.Name.Equals(rd.Name))))
						{
							dc.InvokeCommandInContext(RibbonCommands.DocumentRibbonComponentViewTabMainCommand);
						}
#endif
					}));
			});
		}
	}
}
