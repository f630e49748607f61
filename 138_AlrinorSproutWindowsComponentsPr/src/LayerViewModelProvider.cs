/*
 * Supplies one shared instance holding reference and thematic layer view model lists, each built
 * lazily from the ILayerContainer resolved through IoC when first read. Handling a model change
 * message replaces both lazy lists and raises change notifications, so bound views re-read the
 * properties and get lists rebuilt from the current layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Interactivity.Events;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  public sealed class LayerViewModelProvider : PropertyChangedBase, IHandle<ModelChangedEventArgs>
  {
    /// <summary>
    /// Each item copies the layer name at construction. The lock and visibility flags start false
    /// and are not read from the layer. Each change to them raises LayerChanged after the property
    /// notification.
    /// </summary>
    public class LayerPropertyViewModel : PropertyChangedBase
    {
      bool isLocked;
      bool isVisible;
      private string name;

      public LayerPropertyViewModel(ILayer layer)
      {
        this.Layer = layer;
        this.Name = this.Layer.Name;
      }

      /// <summary>
      /// The empty delegate lets the setters raise the event without a null check.
      /// </summary>
      public event EventHandler LayerChanged = delegate { };

      public bool IsLocked
      {
        get { return this.isLocked; }
        set
        {
          this.isLocked = value;
          this.NotifyOfPropertyChange(() => this.IsLocked);
          this.LayerChanged(this, EventArgs.Empty);
        }
      }

      public bool IsVisible
      {
        get { return this.isVisible; }
        set
        {
          this.isVisible = value;
          this.NotifyOfPropertyChange(() => this.IsVisible);
          this.LayerChanged(this, EventArgs.Empty);
        }
      }

      public ILayer Layer { get; private set; }

      public string Name
      {
        get { return this.name; }
        set
        {
          this.name = value;
          this.NotifyOfPropertyChange(() => this.Name);
        }
      }
    }

    private static readonly Lazy<LayerViewModelProvider> instance = new Lazy<LayerViewModelProvider>(() => new LayerViewModelProvider());

    Lazy<List<LayerPropertyViewModel>> referenceLayers;

    Lazy<List<LayerPropertyViewModel>> thematicLayers;

    private LayerViewModelProvider()
    {
      this.InitializeLayers();
    }

    public static LayerViewModelProvider Instance
    {
      get { return instance.Value; }
    }

    public List<LayerPropertyViewModel> ReferenceLayers
    {
      get { return this.referenceLayers.Value; }
    }

    public List<LayerPropertyViewModel> ThematicLayers
    {
      get { return this.thematicLayers.Value; }
    }

    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      this.InitializeLayers();
      this.NotifyLayersChanged();
    }

    /// <summary>
    /// Assigning new Lazy instances discards the old view models. No layer lookup runs here; the
    /// lists are built only when a property getter next reads them.
    /// </summary>
    private void InitializeLayers()
    {
      this.referenceLayers = new Lazy<List<LayerPropertyViewModel>>(() => IoC.Get<ILayerContainer>().GetLayers(LayerKind.Reference).Select(layer => new LayerPropertyViewModel(layer)).ToList());
      this.thematicLayers = new Lazy<List<LayerPropertyViewModel>>(() => IoC.Get<ILayerContainer>().GetLayers(LayerKind.Thematic).Select(layer => new LayerPropertyViewModel(layer)).ToList());
    }

    private void NotifyLayersChanged()
    {
      this.NotifyOfPropertyChange(() => this.ReferenceLayers);
      this.NotifyOfPropertyChange(() => this.ThematicLayers);
    }
  }
}
