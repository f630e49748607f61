/*
 * Tracks what is selected in the active project's document context and turns it into the road
 * ribbon group's state: the selected road, the selected road elements and their shared road, and
 * the "add to material layer" menu. The constructor subscribes to the event aggregator. Project
 * activation fetches the document context and hooks its selection changes, and deactivation
 * unhooks them and clears it. Each selection change refreshes the road first, then the elements,
 * which fall back on that road. It then schedules the menu rebuild on the UI thread, and model
 * changes schedule the same rebuild.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Branding;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs
{
	public sealed class RibbonTabRoadGroupViewModel :
		RibbonGroupViewModel,
		IHandle<ProjectPostActivatedEventArgs>,
		IHandle<ProjectDeactivatingEventArgs>,
		IHandle<ModelChangedEventArgs>
	{
		/// <summary>
		/// Static and lazy, so the export is resolved on the first project activation and then
		/// shared by every instance.
		/// </summary>
		private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

		private readonly ICommand addToMaterialLayerCommand;

		/// <summary>
		/// Lazy because CanAddToMaterialLayer checks IsValueCreated and stays false until the
		/// collection is first read or rebuilt.
		/// </summary>
		private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> addToMaterialLayerItems = new Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>>(() => new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>());

		private Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext;

		private ObjectProvider<IRoad> selectedRoad;

		/// <summary>
		/// The same list instance is cleared and refilled in place by UpdateSelectedRoadElement
		/// unless the setter replaces it.
		/// </summary>
		private List<ObjectProvider<IRoadElement>> selectedRoadElements = new List<ObjectProvider<IRoadElement>>();

		private ObjectProvider<IRoad> selectedRoadElementsRoad;

		public RibbonTabRoadGroupViewModel()
		{
			Text = Properties.Resources.Road;
			// ReSharper disable once LocalizableElement
			ImageKey = "road";

			// This subscription is what routes the project and model events to the three Handle
			// methods below.
			ServiceProvider
				.Current
				.GetExport<IEventAggregator>()
				.Value
				.Subscribe(this);

			// Its CanExecute is asked once per menu child item when the ribbon evaluates
			// CanAddToMaterialLayer.
			addToMaterialLayerCommand = ApplicationCommand.Create(InfrastructureJsonCommandNames.AddToMaterialLayer, true);

			Bind();
		}

		public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> AddToMaterialLayerItems => this.addToMaterialLayerItems.Value;

		/// <summary>
		/// True only if the project is ready, the collection exists and is non-empty, and at least
		/// one child item's command parameter is accepted. Only the Children of the top-level nodes
		/// are tested, not the top-level nodes themselves.
		/// </summary>
		public bool CanAddToMaterialLayer =>
			ProjectCommandEnforcer.IsProjectReady() &&
			this.addToMaterialLayerItems.IsValueCreated &&
			this.addToMaterialLayerItems.Value.Count > 0 &&
			this.addToMaterialLayerItems.Value.SelectMany(n => n.Children).OfType<NodeViewModel<ContextMenuItemViewModel>>().Any(n =>
				this.addToMaterialLayerCommand.CanExecute(n.Value.CommandParameter));

		public bool CanCreateNewMaterialLayer
		{
			get
			{
				// No document context means no project is active, so the button stays disabled.
				if (this.DocumentContext == null)
				{
					return false;
				}

				// ReSharper disable once SuspiciousTypeConversion.Global
				var selectedItem = this.DocumentContext.SelectionManager?.SelectedItems?.FirstOrDefault();

				// Only the first selected item counts; with a line selected first and a road
				// second, this returns false.
				if (selectedItem == null || selectedItem.ObjectReference == null)
				{
					return false;
				}

				return selectedItem.ObjectReference.TryGetObject<Road>() != null;
			}
		}

		public Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext DocumentContext
		{
			get
			{
				return this.documentContext;
			}

			private set
			{
				this.documentContext = value;
			}
		}

		public ObjectProvider<IRoad> SelectedRoad
		{
			get => this.selectedRoad;
			set => this.selectedRoad = value;
		}

		public List<ObjectProvider<IRoadElement>> SelectedRoadElements
		{
			get => this.selectedRoadElements;
			set => this.selectedRoadElements = value;
		}

		public ObjectProvider<IRoad> SelectedRoadElementsRoad
		{
			get => this.selectedRoadElementsRoad;
			set => this.selectedRoadElementsRoad = value;
		}

		private bool IsDocumentContextReady
		{
			get
			{
				var documentContext = this.DocumentContext;

				// Here `!= false` also treats a null Perspective as not ready, not just a disposed
				// one.
				if (!ProjectPerspective.HasActiveProject || documentContext == null || documentContext.Perspective?.IsDisposed != false)
				{
					return false;
				}

				// ReSharper disable once SuspiciousTypeConversion.Global
				var selectionManager = documentContext.SelectionManager;

				return selectionManager != null;
			}
		}

		public override bool IsLicenseAvailable() =>
			LicenseManager.Instance.TryCheckOut(Product.Features.Infrastructure);

		/// <summary>
		/// Model edits can change which layers accept the selected features, so the menu is
		/// rebuilt; this is skipped while no project is active.
		/// </summary>
		void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
		{
			if (!ProjectPerspective.HasActiveProject)
			{
				return;
			}

			this.UpdateAddToMaterialLayerItems();
		}

		void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
		{
			// Repeated deactivation, or deactivation before any activation, returns here.
			if (this.DocumentContext == null)
			{
				return;
			}

			// ReSharper disable once SuspiciousTypeConversion.Global
			if (this.DocumentContext.SelectionManager != null)
			{
				// ReSharper disable once SuspiciousTypeConversion.Global
				this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
			}

			this.DocumentContext = null;
			this.NotifyOfPropertyChange(nameof(this.CanCreateNewMaterialLayer));
		}

		void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
		{
			// Each activation replaces the context and then hooks the new selection manager's
			// change event.
			this.DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);

			// ReSharper disable once SuspiciousTypeConversion.Global
			if (this.DocumentContext.SelectionManager != null)
			{
				// ReSharper disable once SuspiciousTypeConversion.Global
				this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
			}

			this.NotifyOfPropertyChange(nameof(this.CanCreateNewMaterialLayer));
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			// Selection events arriving before the context is fully ready are ignored.
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			// Order matters: UpdateSelectedRoadElement falls back on SelectedRoad when no element
			// is selected, so the road must be refreshed first.
			this.UpdateSelectedRoad();
			this.UpdateSelectedRoadElement();
			this.NotifyOfPropertyChange(nameof(this.CanCreateNewMaterialLayer));

			this.UpdateAddToMaterialLayerItems();
		}

		private void UpdateAddToMaterialLayerItems()
		{
			// The rebuild is deferred until the UI thread is idle, and readiness is checked again
			// because the project may have been deactivated in between.
			Execute.BeginOnUIThread(() =>
			{
				if (!this.IsDocumentContextReady)
				{
					return;
				}

				// The root ids of the selected references are collected into a hash set, which
				// removes duplicates, and looked up in the query cache. The features found become
				// the set that the next two calls add to.
				var features = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet<IFeature>(this.DocumentContext
					.QueryCache
					.Lines.FindMany(this.DocumentContext
						// ReSharper disable once SuspiciousTypeConversion.Global
						.SelectionManager.SelectedObjectReferences.Where(r => typeof(Line).IsAssignableFrom(r.RootType)).Select(r => (string)r.RootId)
						.ToHashSet())
					.Cast<IFeature>());
					

				Alrinor.Sprout.Extensions.CollectionExtensions.AddRange<IFeature>(
					features,
					this.DocumentContext
						.QueryCache
						.Alignments.FindMany(this.DocumentContext
							// ReSharper disable once SuspiciousTypeConversion.Global
							.SelectionManager.SelectedObjectReferences.Where(r => typeof(Alignment).IsAssignableFrom(r.RootType)).Select(r => (string)r.RootId)
							.ToHashSet()));

				Alrinor.Sprout.Extensions.CollectionExtensions.AddRange<IFeature>(
					features,
					this.DocumentContext
						.QueryCache
						.StringLines.FindMany(this.DocumentContext
							// ReSharper disable once SuspiciousTypeConversion.Global
							.SelectionManager.SelectedObjectReferences.Where(r => typeof(Alignment).IsAssignableFrom(r.RootType)).Select(r => (string)r.RootId)
							.ToHashSet()));

				// Clearing and refilling go through the appender, which is disposed in the finally
				// block even if the menu factory throws.
				var appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.addToMaterialLayerItems.Value);

				try
				{
					appender.Clear();
					appender.AddRange(
						EntityContextMenuFactory.GetAddToMaterialSurfaceContextMenu(
							this.DocumentContext,
							features));
				}
				finally
				{
					((IDisposable)appender).Dispose();
				}

				// Raised after the rebuild so bindings re-read both the items and the enabled
				// state.
				this.NotifyOfPropertyChange("AddToMaterialLayerItems");
				this.NotifyOfPropertyChange(nameof(this.CanAddToMaterialLayer));
			}, DispatcherPriority.ApplicationIdle);
		}

		private void UpdateSelectedRoad()
		{
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			// Only the first trivial reference rooted at a Road is used. If its id is missing from
			// the Roads cache, SelectedRoad becomes null.
			var selectedRoadObjectReference =
				this.DocumentContext.SelectionManager.SelectedObjectReferences.FirstOrDefault(
					r => r.IsTrivial && typeof(Road).IsAssignableFrom(r.RootType));

			var selectedRoadObject = selectedRoadObjectReference == null
				? null
				: this.DocumentContext.QueryCache.Roads.Find((string)selectedRoadObjectReference.RootId);

			this.SelectedRoad = selectedRoadObject == null ? null : ObjectProvider<IRoad>.TryCreate(selectedRoadObject);

			this.NotifyOfPropertyChange(nameof(this.SelectedRoad));
		}

		private void UpdateSelectedRoadElement()
		{
			if (!this.IsDocumentContextReady)
			{
				return;
			}

			// Emptied before recomputing so elements from an earlier selection never mix with new
			// ones.
			this.SelectedRoadElements.Clear();

			var currentSelectedElements = this.DocumentContext.SelectionManager.SelectedObjectReferences.Where(
				r => typeof(Road).IsAssignableFrom(r.RootType) && typeof(IRoadElement).IsAssignableFrom(r.LeafType)).ToList();

			IRoad selectedRoadObject = null;

			if (currentSelectedElements.Count == 0)
			{
				// With no element references selected, the owning road is the one chosen by
				// UpdateSelectedRoad.
				selectedRoadObject = this.SelectedRoad?.GetObject();
			}
			else
			{
				foreach (var roadElementReference in currentSelectedElements)
				{
					var selectedRoadElement =
						this.DocumentContext.QueryCache.Roads.Find((string)roadElementReference.RootId);

					if (selectedRoadElement == null)
					{
						continue;
					}

					// The first road that resolves becomes the owner. An element from a different
					// road clears the list and stops the loop. For example, two elements of road A
					// followed by one of road B leave the list empty, while
					// SelectedRoadElementsRoad stays A.
					if (selectedRoadObject == null)
					{
						selectedRoadObject = selectedRoadElement;
					}
					else if (!selectedRoadObject.IsIdentical(selectedRoadElement))
					{
						this.SelectedRoadElements.Clear();
						break;
					}

					if (!typeof(IRoadElement).IsAssignableFrom(roadElementReference.LeafType))
					{
						continue;
					}

					// The leaf is resolved inside the found road; elements that fail to resolve
					// are skipped without error.
					if (!roadElementReference.TryGetLeaf(selectedRoadElement, out IMetadataProvider roadElement))
					{
						continue;
					}

					var selectedElement = roadElement as IRoadElement;

					if (selectedElement == null)
					{
						continue;
					}

					this.SelectedRoadElements.Add(ObjectProvider<IRoadElement>.TryCreate(selectedElement));
				}
			}

			// The owning road is published even when the element list ends up empty.
			this.SelectedRoadElementsRoad = ObjectProvider<IRoad>.TryCreate(selectedRoadObject);

			this.NotifyOfPropertyChange(nameof(this.SelectedRoadElements));
			this.NotifyOfPropertyChange(nameof(this.SelectedRoadElementsRoad));
		}
	}
}
