namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels
{
	using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;

	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom.Bim;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Utility.Collections;
	using Alrinor.Sprout.Windows.Components.DocumentContext;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using Alrinor.Sprout.Windows.ViewModels;
	using Alrinor.Sprout.Windows.Components.Contracts;

	using Telerik.Windows.Controls;

	using Alrinor.Sprout.Workspace.Project;

	using global::Caliburn.Micro;

	/// <summary>
	///   This class can be used as a base class for bim navigator edit tab item view models.
	/// </summary>
	public abstract class BimTabItemViewModel : Screen, ITabItemViewModel, IHandle<ModelChangedEventArgs>, IHandle<ProjectPostActivatedEventArgs>,
	                                            IHandle<ProjectDeactivatingEventArgs>
	{
		private bool eventsSubscribed;

		private bool ignoreSelection;

		private NodeViewModel<IBaseViewModel> nodeViewModel;

		/// <summary>
		///   Initializes a new instance of the <see cref="BimTabItemViewModel" /> class.
		/// </summary>
		/// <exception cref="ArgumentNullException">bimManagerContext</exception>
		internal BimTabItemViewModel(BimManagerContext bimManagerContext)
		{
			if (bimManagerContext == null)
			{
#if OTHER_DOMAIN_VERSION
				throw new ArgumentNullException(Localization.BimManagerContext);
#endif
			}

			this.BimManagerContext = bimManagerContext;
		}
		/// <summary>
		/// Null until a root node with children exists. Views bound to it must handle null.
		/// </summary>
		public INodeViewModelCollectionView ChildrenView
		{
			get
			{
				if (this.NodeViewModel == null)
				{
					return null;
				}

				var children = this.NodeViewModel.Children;

				if (children == null)
				{
					return null;
				}

				return (INodeViewModelCollectionView)children.ChildrenView;
			}
		}

		/// <summary>
		///   Gets the clear selection command.
		/// </summary>
		/// <value>
		///   The clear selection command.
		/// </value>
		public ICommand ClearSelectionCommand
		{
			get
			{
				return this.BimManagerContext.ClearSelectionCommand;
			}
		}

		/// <summary>
		///   Gets the Editable.
		/// </summary>
		/// <value>Always <c>false</c>.</value>
		public bool IsEditable
		{
			get
			{
				return false;
			}
		}

		public bool IsLicenseAvailable
		{
			get
			{
				return this.BimManagerContext.IsLicenseAvailable;
			}
		}

		/// <summary>
		///   Gets or sets the NodeViewModel.
		/// </summary>
		/// <value>The node view model.</value>
		public NodeViewModel<IBaseViewModel> NodeViewModel
		{
			get
			{
				return this.nodeViewModel;
			}

			set
			{
				if (Equals(this.nodeViewModel, value))
				{
					return;
				}

				this.nodeViewModel = value;

				this.NotifyOfPropertyChange("NodeViewModel");
			}
		}

		/// <summary>
		///   Gets the project document context.
		/// </summary>
		/// <value>The project document context.</value>
		public ProjectDocumentContext ProjectDocumentContext
		{
			get
			{
				var context = this.BimManagerContext;

				return context != null ? context.ProjectDocumentContext : null;
			}
		}

		private readonly BindableCollection<NodeViewModel<IfcObjectGridViewModel>> selectedItems = new BindableCollection<NodeViewModel<IfcObjectGridViewModel>>();

		public BindableCollection<NodeViewModel<IfcObjectGridViewModel>> SelectedItems
		{
			get
			{
				return this.selectedItems;
			}
		}

		/// <summary>
		///   Gets the visibility manager.
		/// </summary>
		/// <value>The visibility manager.</value>
		public VisibilityManager VisibilityManager
		{
			get
			{
				var context = this.BimManagerContext;

				return context != null ? context.VisibilityManager : null;
			}
		}

		internal BimManagerContext BimManagerContext { get; private set; }

		public virtual void Clear(bool destroy, bool syncUpdate)
		{
			this.NodeViewModel.Children.Clear(destroy, syncUpdate);
		}

		/// <summary>
		/// The old tree is taken out of the visibility manager before CreateNodes replaces its
		/// children and registered again afterwards. This keeps the visibility manager from holding
		/// stale nodes. The manager is read again because CreateNodes may change the context.
		/// </summary>
		public virtual void CreateTrees()
		{
			this.Clear(false, false);

			var visibilityManager = this.VisibilityManager;
			if (visibilityManager != null)
			{
				visibilityManager.Remove(this.NodeViewModel);
			}

			this.CreateNodes();

			visibilityManager = this.VisibilityManager;
			if (visibilityManager != null)
			{
				visibilityManager.Register(this.NodeViewModel);
			}

			this.NodeViewModel.Refresh();
		}

		/// <summary>
		/// Turns a tree selection change into a project selection change, expanding each added or
		/// removed node to itself and all descendants, with category nodes left out. Either set
		/// stays null when nothing of that kind changed.
		/// </summary>
		public void OnSelectionChanged(RoutedEventArgs routedEventArgs)
		{
			// the selection manager will report this change back, don't sync it again
			this.ignoreSelection = true;

			IdentitySet<NodeViewModel> selectedItems = null;
			IdentitySet<NodeViewModel> deselectedItems = null;

			// raise selection event, if there are new selected items
			var selectionChangeEventArgs = routedEventArgs as SelectionChangeEventArgs;
			if (selectionChangeEventArgs != null)
			{
				if (selectionChangeEventArgs.AddedItems.Count > 0)
				{
					var nodeViewModels = selectionChangeEventArgs.AddedItems.OfType<NodeViewModel>().ToList();

					if (nodeViewModels.Count > 0)
					{
						selectedItems = new IdentitySet<NodeViewModel>();

						foreach (var nodeViewModel in nodeViewModels)
						{
							selectedItems.AddRange(nodeViewModel.SelfAndDescendants().WhereNot(item => item.ValueViewModel is IfcCategoryGridViewModel));
						}
					}
				}

				if (selectionChangeEventArgs.RemovedItems.Count > 0)
				{
					var propertyViewModels = selectionChangeEventArgs.RemovedItems.OfType<NodeViewModel>().ToList();

					if (propertyViewModels.Count > 0)
					{
						deselectedItems = new IdentitySet<NodeViewModel>();

						foreach (var propertyViewModel in propertyViewModels)
						{
							deselectedItems.AddRange(propertyViewModel.SelfAndDescendants().WhereNot(item => item.ValueViewModel is IfcCategoryGridViewModel));
						}
					}
				}
			}

			// With no project context there is no selection manager to notify. The flag set above
			// then stays set, so the next project selection change is swallowed.
			var projectDocumentContext = this.ProjectDocumentContext;
			if (projectDocumentContext == null)
			{
				return;
			}

			projectDocumentContext.SelectionManager.AppendAndRemoveSelection(routedEventArgs.Source, selectedItems, deselectedItems);
		}

		/// <summary>
		/// A reload with no model changes rebuilds all trees. Model changes go to the derived
		/// Reload instead, even when Reload is also set. Any other message leaves the trees as they
		/// are.
		/// </summary>
		public virtual void UpdateTrees(ModelChangedEventArgs modelChangedEventArgs)
		{
			if (modelChangedEventArgs.Reload
			    && !modelChangedEventArgs.AnyChangesOfType<IfcModel>())
			{
				this.CreateTrees();

				return;
			}

			if (modelChangedEventArgs.AnyChangesOfType<IfcModel>())
			{
				this.Reload(modelChangedEventArgs);
			}
		}

		#region IHandle<ModelChangedEventArgs> Members

		/// <summary>Handles a message.</summary>
		/// <param name="message">The message.</param>
		/// <remarks>
		///   Can be from different thread as subscribed.
		///   Access to peers will probably require <see cref="M:System.Windows.Threading.Dispatcher.Invoke(System.Delegate)" />.
		/// </remarks>
		void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
		{
			this.UpdateTrees(message);
		}

		#endregion

		#region IHandle<ProjectDeactivatingEventArgs> Members

		/// <summary>
		///   Handles a message that denotes the perspective is about to be deactivated.
		/// </summary>
		/// <param name="message">The message.</param>
		void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
		{
			this.Clear(true, true);

			this.BimManagerContext.Clear();

			this.NotifyOfPropertyChange("NodeViewModel");

			this.NotifyOfPropertyChange("ChildrenView");
		}

		#endregion

		#region IHandle<ProjectPostActivatedEventArgs> Members

		/// <summary>
		///   Handles a message that denotes the perspective is post-activated.
		/// </summary>
		/// <param name="message">The message.</param>
		void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
		{
			// The document context must be set first, because CreateTrees reads the visibility
			// manager and CreateNodes reads the model through the context.
			this.BimManagerContext.SetDocumentContext(message.Project);

			this.CreateTrees();

			this.NotifyOfPropertyChange("NodeViewModel");

			this.NotifyOfPropertyChange("ChildrenView");
		}

		#endregion

		protected abstract void CreateNodes();

		protected abstract void Reload(ModelChangedEventArgs modelChangedEventArgs);

		/// <summary>
		///   Creates a node tree for ifc category, type or instance.
		/// </summary>
		/// <param name="typeName">Name of the type.</param>
		/// <param name="typeId">The type identifier.</param>
		/// <param name="ifcModel">The ifc model.</param>
		/// <param name="instanceId">The instance identifier, if null it is a category or type node view model.</param>
		/// <param name="isType">if set to <c>true</c> [is type].</param>
		/// <returns>NodeViewModel.</returns>
		protected NodeViewModel CreateIfcCategoryNodeViewModel(string typeName, int typeId, IIfcModel ifcModel, string instanceId, bool isType)
		{
			// Caching is off, so each call may yield a separate grid view model even for the same
			// type name.
			var gridViewModel = this.BimManagerContext.GetOrCreateIfcCategoryGridViewModel(typeName, typeId, ifcModel, isCached: false);

			// A type node stores the name as its type and an empty category. Any other node stores
			// it as the category and an empty type.
			gridViewModel.ResetCategory(isType ? string.Empty : typeName, isType ? typeName : string.Empty);

			// The key is the type name plus the instance id. A null instance id adds nothing, so
			// category and type nodes are keyed by the name alone. The node's visibility is
			// decided only by its children.
			var node = new VisibilityMarkerNodeViewModel<IfcObjectGridViewModel>(typeName + instanceId, gridViewModel, new string[] { }) { ExclusivelyByChildren = true };

			return node;
		}

		/// <summary>
		/// Activate the item.
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();

			this.ProjectDocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;

			if (!this.eventsSubscribed)
			{
				this.BimManagerContext.EventAggregator.Subscribe(this);

				this.eventsSubscribed = true;
			}

			this.BimManagerContext.SelectedNavigationItem = this.NodeViewModel;

			// Trees are built lazily on first activation. They are also rebuilt when the root has
			// no items, for example after a project deactivation cleared it.
			if (!this.NodeViewModel.HasItems)
			{
				this.CreateTrees();
			}

			this.NotifyOfPropertyChange("IsLicenseAvailable");

			this.NotifyOfPropertyChange("ChildrenView");
		}

		/// <summary>
		/// Closing drops the subscription and destroys the tree and context state. Plain
		/// deactivation keeps them, so messages are still handled while another tab is shown.
		/// </summary>
		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);

			this.ProjectDocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;

			if (close)
			{
				if (this.eventsSubscribed)
				{
					this.BimManagerContext.EventAggregator.Unsubscribe(this);

					this.Clear(true, true);

					this.BimManagerContext.Clear();

					this.eventsSubscribed = false;
				}
			}
		}

		/// <summary>
		/// Project selection changes go on to the context only when this tab did not start them.
		/// The flag is cleared on the first report after OnSelectionChanged, so exactly one echo is
		/// swallowed.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
		{
			if (this.ignoreSelection)
			{
				this.ignoreSelection = false;

				return;
			}

			this.BimManagerContext.RaiseSelectedItemsChanged(sender, selectionChangedEventArgs);
		}
	}
}
