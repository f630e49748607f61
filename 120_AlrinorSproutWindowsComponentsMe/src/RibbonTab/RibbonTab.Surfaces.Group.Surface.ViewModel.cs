/*
 * Drives a ribbon group that creates new surfaces by meshing method and fills "add to surface" and
 * "remove from surface" menus from the current selection. Selection changes on the active document
 * context record whether areas and lines are selected, then queue a menu rebuild on the UI thread
 * at idle priority. Model-changed messages also rebuild the menus, while model-clearing messages
 * or losing the document context empty them. A rebuild fetches library surfaces on a worker task
 * and gives each surface one add entry, with sub-items for the selected areas and lines, and one
 * remove entry. Each menu is enabled when at least one of its entries' commands can execute with
 * that entry's parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.Components.Meshing.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab
{
    using Resources = Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources;
	public sealed class RibbonTabSurfacesGroupSurfaceViewModel : RibbonGroupWithDocumentContextViewModel,
		IHandle<ModelChangedEventArgs>, IHandle<ModelClearingEventArgs>
	{
		private readonly ICommand addToSurfaceAsBoundaryCommand;
		private readonly ICommand addToSurfaceAsExclusionCommand;
		private readonly ICommand addToSurfaceCommand;
		/// <summary>
		/// These collections start empty and are filled only by UpdateAddRemoveSurfaceItems, which
		/// creates them through Value. CanAddToSurface, CanRemoveFromSurface and Clear check
		/// IsValueCreated first, so reading them never creates a collection.
		/// </summary>
		private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> addToSurfaceItems;
		/// <summary>
		/// Holds four fixed entries that all share newSurfaceCommand, each carrying its
		/// MeshingMethod as the command parameter, which is the value NewSurface receives.
		/// </summary>
		private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> meshingMethodItems;
		private readonly DelegateCommand newSurfaceCommand;
		private readonly ICommand removeFromSurfaceCommand;
		private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> removeFromSurfaceItems;

		/// <summary>
		/// Holds the enum's default value until NewSurface first runs, and CurrentTitle is derived
		/// from it.
		/// </summary>
		private MeshingMethod currentMeshingMethod;
		/// <summary>
		/// Set by OnSelectionChanged and read later by the queued rebuild. When this and
		/// isLineSelected are both true, the rebuild leaves both menus empty.
		/// </summary>
		private bool isAreaSelected;
		private bool isLineSelected;

		/// <summary>
		/// Takes the surface commands by the ids the entity context menus use (their parameters are the same), and builds
		/// the surface menus when first shown; the base subscribes the group to the event aggregator.
		/// </summary>
		public RibbonTabSurfacesGroupSurfaceViewModel()
		{
			this.Text = Resources.RibbonTab_Surfaces_Group_Surface;
			this.ImageKey = "RibbonTabSurfacesGroupSurfaceIcon32";
			this.addToSurfaceCommand = ApplicationCommand.Create(ApplicationCommandKeys.AddToSurface, true);
			this.addToSurfaceAsBoundaryCommand = ApplicationCommand.Create(ApplicationCommandKeys.AddBoundaryToSurface, true);
			this.addToSurfaceAsExclusionCommand = ApplicationCommand.Create(ApplicationCommandKeys.AddExclusionAreaToSurface, true);
			this.removeFromSurfaceCommand = ApplicationCommand.Create(ApplicationCommandKeys.RemoveFromSurface, true);
			this.newSurfaceCommand = new DelegateCommand(this.NewSurface);
			this.addToSurfaceItems = new Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>>(() => new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>());
			this.removeFromSurfaceItems = new Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>>(() => new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>());
			this.meshingMethodItems = new Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>>(() => new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>
			{
				new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.RibbonTab_Surfaces_Group_Surface_Regular, "NewSurfaceRegular", this.newSurfaceCommand, MeshingMethod.Regular)),
				new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.RibbonTab_Surfaces_Group_Surface_Refined, "NewSurfaceRefined", this.newSurfaceCommand, MeshingMethod.Refined)),
				new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.RibbonTab_Surfaces_Group_Surface_Interpolated, "NewSurfaceInterpolated", this.newSurfaceCommand, MeshingMethod.Interpolated)),
				new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.RibbonTab_Surfaces_Group_Surface_Triangulate2D, "NewSurfaceTriangulate2D", this.newSurfaceCommand, MeshingMethod.Triangulate2D)),
			});
			this.Bind();
		}

		public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> AddToSurfaceItems =>
			this.addToSurfaceItems.Value;

		/// <summary>
		/// Is false until the collection exists. Otherwise only top-level surface entries are
		/// tested against the add command, not their area or line sub-items.
		/// </summary>
		public bool CanAddToSurface =>
			this.addToSurfaceItems.IsValueCreated
				? this.addToSurfaceItems.Value.Count > 0 && this.addToSurfaceItems.Value.Any(item => this.addToSurfaceCommand.CanExecute(item.Value.CommandParameter))
				: false;

		public bool CanRemoveFromSurface =>
			this.removeFromSurfaceItems.IsValueCreated
				? this.removeFromSurfaceItems.Value.Count > 0 && this.removeFromSurfaceItems.Value.Any(item => this.removeFromSurfaceCommand.CanExecute(item.Value.CommandParameter))
				: false;

		public string CurrentDescription =>
			Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_ToolTip_Description;

		/// <summary>
		/// Assigning the same value returns early, so nothing is raised. A new value raises
		/// CurrentTitle and then calls Refresh, which raises notifications for the remaining bound
		/// properties.
		/// </summary>
		public MeshingMethod CurrentMeshingMethod
		{
			get => this.currentMeshingMethod;
			private set
			{
				if (this.currentMeshingMethod == value)
				{
					return;
				}

				this.currentMeshingMethod = value;
				this.NotifyOfPropertyChange(() => this.CurrentTitle);
				this.Refresh();
			}
		}

		public string CurrentTitle
		{
			get
			{
				// Each of the four meshing methods maps to its own title resource. Any other
				// value, including one not covered by a case, falls back to the new-surface screen
				// tip title.
				switch (CurrentMeshingMethod)
				{
					case MeshingMethod.Regular:
						return Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Regular;
					case MeshingMethod.Refined:
						return Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Refined;
					case MeshingMethod.Interpolated:
						return Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Interpolated;
					case MeshingMethod.Triangulate2D:
						return Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_Triangulate2D;
				}

				return Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_Button_NewSurface_ScreenTip_Title;
			}
		}

		public string CurrentTooltipTitle =>
			Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources.RibbonTab_Surfaces_Group_Surface_ToolTip_Title;

		public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> MeshingMethods =>
			this.meshingMethodItems.Value;

		public ICommand NewSurfaceCommand =>
			this.newSurfaceCommand;

		public IList<NodeViewModel<ContextMenuItemViewModel>> RemoveFromSurfaceItems =>
			this.removeFromSurfaceItems.Value;

		/// <summary>
		/// Every path that reads the selection manager or the query cache checks this first. It
		/// needs an active project, a perspective that is not disposed, and a selection manager.
		/// </summary>
		private bool IsDocumentContextReady
		{
			get
			{
				return ProjectPerspective.HasActiveProject &&
					this.DocumentContext?.Perspective is IPerspective perspective &&
					!perspective.IsDisposed &&
					this.DocumentContext.SelectionManager != null;
			}
		}

		/// <summary>
		/// Without an active project the message is ignored. Otherwise the rebuild runs directly
		/// here, rather than being queued as it is for selection changes.
		/// </summary>
		void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
		{
			if (!ProjectPerspective.HasActiveProject)
			{
				return;
			}

			this.UpdateAddRemoveSurfaceItems();
		}

		void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs message)
		{
			this.Clear();
		}

		/// <summary>
		/// Unsubscribing from the old selection manager before subscribing to the new one keeps a
		/// single context driving rebuilds. A null context clears the menus, and Refresh
		/// re-evaluates the bound properties in every case.
		/// </summary>
		protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
		{
			base.OnDocumentContextChanged(newContext, oldContext);

			if (oldContext?.SelectionManager != null)
			{
				oldContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
			}

			if (newContext?.SelectionManager != null)
			{
				newContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
			}

			if (newContext == null)
			{
				this.Clear();
			}

			this.Refresh();
		}

		/// <summary>
		/// Keeps selected references whose root type is Area or derives from it, and removes
		/// duplicate root ids through a hash set before resolving them in the query cache. Both
		/// sub-items share one parameter object holding those areas. The boundary item depends on
		/// hasAddBoundaryItem, which the caller sets only for a single selection that includes an
		/// area.
		/// </summary>
		private void AddAreaMenuItems(
			NodeViewModel<ContextMenuItemViewModel> item,
			Surface surface,
			bool hasAddExclusionItem,
			bool hasAddBoundaryItem)
		{
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			IList<Area> areas = this.DocumentContext.QueryCache.Areas.FindMany(
				this.DocumentContext.SelectionManager.SelectedObjectReferences
					.Where(reference => typeof(Area).IsAssignableFrom(reference.RootType))
					.Select(reference => reference.RootId)
					.ToHashSet());

			var parameters = new ModifySurfaceBoundariesParameters(this.DocumentContext, ObjectReference.Create(surface));
			parameters.Features.AddRange(areas);

			if (hasAddBoundaryItem)
			{
				item.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
					new ContextMenuItemViewModel(
						Resources.RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBoundary,
						"AddToSurfaceAsBoundary",
						"SurfaceSubItem",
						this.addToSurfaceAsBoundaryCommand,
						parameters)));
			}

			if (hasAddExclusionItem)
			{
				item.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
					new ContextMenuItemViewModel(
						Resources.RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsExclusion,
						"AddAreaToSurfaceAsExclusion",
						"SurfaceSubItem",
						this.addToSurfaceAsExclusionCommand,
						parameters)));
			}
		}

		/// <summary>
		/// Resolves the selected lines the same way and adds no sub-items when none are selected.
		/// The breakline item uses plain AddToSurfaceParameters with no features attached. The
		/// boundary item appears only for a single selection, while the exclusion item always
		/// appears, and both share one parameter object holding the lines.
		/// </summary>
		private void AddLinesMenuItems(NodeViewModel<ContextMenuItemViewModel> item, Surface surface)
		{
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			IList<Line> lines = this.DocumentContext.QueryCache.Lines.FindMany(
				this.DocumentContext.SelectionManager.SelectedObjectReferences
					.Where(reference => typeof(Line).IsAssignableFrom(reference.RootType))
					.Select(reference => reference.RootId)
					.ToHashSet());

			if (!lines.Any())
			{
				return;
			}

			IObjectReference surfaceReference = ObjectReference.Create(surface);

			item.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
				new ContextMenuItemViewModel(
					Resources.RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBreakline,
					"AddToSurface",
					"SurfaceSubItem",
					this.addToSurfaceCommand,
					new AddToSurfaceParameters(this.DocumentContext, surfaceReference))));

			var parameters = new ModifySurfaceBoundariesParameters(this.DocumentContext, surfaceReference);
			parameters.Features.AddRange(lines);

			if (this.DocumentContext.SelectionManager.IsSingleSelection)
			{
				item.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
					new ContextMenuItemViewModel(
						Resources.RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBoundary,
						"AddToSurfaceAsBoundary",
						"SurfaceSubItem",
						this.addToSurfaceAsBoundaryCommand,
						parameters)));
			}

			item.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
				new ContextMenuItemViewModel(
					Resources.RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsExclusion,
					"AddLineToSurfaceAsExclusion",
					"SurfaceSubItem",
					this.addToSurfaceAsExclusionCommand,
					parameters)));
		}

		/// <summary>
		/// Runs on the UI thread at ApplicationIdle priority, so it executes after work already
		/// queued ahead of it. Only collections that already exist are cleared, and Refresh then
		/// re-evaluates CanAddToSurface and CanRemoveFromSurface.
		/// </summary>
		private void Clear()
		{
			Execute.BeginOnUIThread(
				new Action(() =>
				{
					if (this.addToSurfaceItems.IsValueCreated)
					{
						this.addToSurfaceItems.Value.Clear();
					}

					if (this.removeFromSurfaceItems.IsValueCreated)
					{
						this.removeFromSurfaceItems.Value.Clear();
					}

					this.Refresh();
				}),
				DispatcherPriority.ApplicationIdle);
		}

		/// <summary>
		/// Parameters that are not a MeshingMethod are ignored. Parsing the enum's own name gives
		/// back the same value, so Refined becomes "Refined" and then Refined again, which updates
		/// the title before the create-surface command runs with that method.
		/// </summary>
		private void NewSurface(object meshType)
		{
			if (meshType is MeshingMethod theMeshType)
			{
				this.CurrentMeshingMethod = (MeshingMethod)Enum.Parse(typeof(MeshingMethod), meshType.ToString());
				ICommand command = ApplicationCommand.Create(ApplicationCommandKeys.CreateObjectSurface, true);
				command.Execute(new CreateSurfaceParameter(this.DocumentContext, theMeshType));
			}
		}

		/// <summary>
		/// The selection flags are computed right away, but the rebuild is queued at idle priority.
		/// A rebuild reads the flags when it runs, so it uses the values from the latest selection
		/// change.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			this.isAreaSelected = this.DocumentContext.SelectionManager.IsTypeSelected<Area>();
			this.isLineSelected = this.DocumentContext.SelectionManager.IsTypeSelected<Line>();

			Execute.BeginOnUIThread(new Action(this.UpdateAddRemoveSurfaceItems), DispatcherPriority.ApplicationIdle);
		}

		/// <summary>
		/// A busy ticket is held for the whole rebuild and disposed in finally, even if the surface
		/// query throws. When this starts on the UI thread, the await resumes there, so the
		/// collections are changed on that thread.
		/// </summary>
		private async void UpdateAddRemoveSurfaceItems()
		{
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			BusyTicket busyTicket = null;
			try
			{
				busyTicket = BusyManager.Instance.GetTicket(
					this.GetType(),
					"Updating surfaces");

				List<Surface> surfaces = await Task.Run(() => this.GetSurfaces());

				// The pattern match also guards against a null context. As a result, the boundary
				// item for areas needs both an area in the selection and exactly one selected
				// object.
				bool hasAddBoundaryItem = this.isAreaSelected &&
					this.DocumentContext is IDocumentContext documentContext &&
					documentContext.SelectionManager.IsSingleSelection;

				using (var addToSurfaceItems =
					new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.addToSurfaceItems.Value))
				using (var removeFromSurfaceItems =
					new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.removeFromSurfaceItems.Value))
				{
					// Both menus are emptied at the start of every rebuild, so entries for
					// surfaces that no longer exist disappear.
					addToSurfaceItems.Clear();
					removeFromSurfaceItems.Clear();

					// If areas and lines are selected together, or no surfaces were returned, both
					// menus stay empty. The Refresh below then leaves both Can properties false.
					if (!(this.isAreaSelected && this.isLineSelected) && surfaces != null)
					{
						foreach (Surface surface in surfaces)
						{
							// The add entry and the remove entry for a surface share this label
							// and one surface reference.
							string itemLabel = surface.Representation().Label;
							var surfaceReference = ObjectReference.Create(surface);

							var addItem = new NodeViewModel<ContextMenuItemViewModel>(
								new ContextMenuItemViewModel(
									itemLabel,
									"AddToSurface",
									"SurfaceItem",
									this.addToSurfaceCommand,
									new AddToSurfaceParameters(this.DocumentContext, surfaceReference)));

							this.AddAreaMenuItems(
								addItem,
								surface,
								this.isAreaSelected,
								hasAddBoundaryItem);
							this.AddLinesMenuItems(addItem, surface);
							addToSurfaceItems.Add(addItem);

							removeFromSurfaceItems.Add(new NodeViewModel<ContextMenuItemViewModel>(
								new ContextMenuItemViewModel(
									itemLabel,
									"RemoveFromSurface",
									"SurfaceItem",
									this.removeFromSurfaceCommand,
									new RemoveFromSurfaceParameters(this.DocumentContext, surfaceReference))));
						}
					}
				}

				// Raises notifications again after the rebuild, so the menu bindings and
				// CanAddToSurface and CanRemoveFromSurface reflect the new entries.
				this.Refresh();
			}
			finally
			{
				busyTicket?.Dispose();
			}
		}

		/// <summary>
		/// Runs on the worker task and returns null when the context or the query cache is null.
		/// Otherwise it sorts ascending by FeatureId, so ids 7, 3, 5 appear as 3, 5, 7 and menu
		/// order stays stable across rebuilds.
		/// </summary>
		private List<Surface> GetSurfaces()
		{
			return this.DocumentContext?.QueryCache?.LibrarySurfaces
				.OrderBy(surface => surface.FeatureId)
				.ToList();
		}
	}
}
