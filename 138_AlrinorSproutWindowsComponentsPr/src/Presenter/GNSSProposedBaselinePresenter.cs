using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>
    /// Presents a proposed baseline with its display layer; listens for model changes so the
    /// layer's visibility and lock stay current while the panel is attached.
    /// </summary>
    internal sealed class GNSSProposedBaselinePresenter : EntityPresenter<IGNSSProposedBaseline>,
                                                          IHandle<ModelChangedEventArgs>
    {
        private readonly IEventAggregator eventAggregator;

        public GNSSProposedBaselinePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        public override bool CanPresentItem(PropertyGridItem item)
        {
            // Only items whose reference leads to a position delta vector qualify, on top of
            // whatever the base check requires.
#if OTHER_DOMAIN_VERSION
            return base.CanPresentItem(item) && item.ERef.LeafType == typeof(IGNSSPositionDeltaVector);
#else
            // IGNSSPositionDeltaVector is in no part; the item's reference resolves to the proposed baseline itself.
            return base.CanPresentItem(item) && item.ERef.LeafType == typeof(GNSSProposedBaseline);
#endif
        }

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            GNSSProposedBaseline domainObject = DocumentContext.Resolver.Find<GNSSProposedBaseline>(item.ERef);

            if (domainObject is null)
                return EntityRepresentation.Undefined;

            return ((EntityRepresentationProvider)DocumentContext.Perspective.RepresentationProvider).GetRepresentation(domainObject);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            return base.GetPropertyDefinitions(PropertyDefinitionKeys.DerivationStatus);
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Reload messages are ignored here; only incremental changes trigger a layer refresh.
            if (message.Reload)
                return;

            // A settings change refreshes the layer too, and returns early so the layer check
            // below is not run again for the same message.
            if (((PersistenceCatalogEventArgs)message).AnyChangesOfType<GenericSettings>())
            {
                RefreshLayer();
                return;
            }

            if (!((PersistenceCatalogEventArgs)message).AnyChangesOfType<Layer>())
                return;

            RefreshLayer();
        }

        protected override IGNSSProposedBaseline CreateViewModel(PropertyGridItem item)
        {
            // A missing baseline throws here rather than boxing null, so a stale item fails at
            // once.
            ISproutDomainViewModel boxedViewModel = SproutDomainViewModel.Box(
                     DocumentContext.Resolver.Find<GNSSProposedBaseline>(item.ERef)
                  ?? throw new InvalidOperationException(),
                     boxingContext: this.CreateBoxingContext(item));

            // The boxed view model is published before the extended position data is prepared.
            PropertyViewModel.CurrentViewModel = boxedViewModel;

            IGNSSProposedBaseline domainObject = (IGNSSProposedBaseline)boxedViewModel;

            if (domainObject.Position is IContainsExtendedDomainObject containsExtendedDomainObject)
                containsExtendedDomainObject.PrepareExtended(DocumentContext.Perspective);

            return domainObject;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // The layer is refreshed before subscribing, so the first change message finds the
            // display layer already set.
            RefreshLayer();

            this.eventAggregator.Subscribe(this);
        }

        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            // Unsubscribing on detach stops a hidden panel from reacting to model changes.
            this.eventAggregator.Unsubscribe(this);
        }

        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            if (sender is not LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel)
                return;

            ILayer layer = (ILayer)layerPropertyViewModel.Layer;

            // Values are copied from the row onto the layer, then saved as one updated layer with
            // nothing returned or deleted.
            layer.IsVisible = layerPropertyViewModel.IsVisible;
            layer.IsLocked = layerPropertyViewModel.IsLocked;

            // At last save...
            ActiveProject.LayerProvider.SaveChanges(newLayers: null,
                                                    modifiedLayers: new List<ILayer>() { layer },
                                                    removedLayers: null);
        }

        private void RefreshLayer()
        {
            LayerFactory layerFactory = ActiveProject.LayerFactory;

            GNSSProposedBaselineViewModel viewModel = (GNSSProposedBaselineViewModel)(object)ViewModel;

            // Before a view model exists there is nothing to attach a layer to, so this is
            // skipped.
            if (viewModel is null)
                return;

            // Each refresh builds a new layer row from the default layer and hooks its change
            // event, replacing the previous row on the view model.
            LayerViewModelProvider.LayerPropertyViewModel layerViewModel =
                new LayerViewModelProvider.LayerPropertyViewModel((ILayer)layerFactory.GetDefaultLayer(ViewModel));

            viewModel.DisplayLayer = layerViewModel;

            layerViewModel.LayerChanged += LayerSettingsChanged;
        }
    }
}
