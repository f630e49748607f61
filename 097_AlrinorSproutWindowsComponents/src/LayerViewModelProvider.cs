/*
 * Exposes the active project's reference and thematic layers as lists of per-layer view models
 * through one shared instance, building each list only when it is first read. The constructor
 * subscribes the instance to the event aggregator and prepares both lazy lists. When a model
 * change arrives, the handler replaces the lazy list for each affected layer kind, or both on a
 * reload, and raises property-change notifications so bound views read the new lists. Each layer
 * view model copies lock, visibility, name, id and stroke color when it is built, and raises
 * LayerChanged when lock, visibility or name is set to a different value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components
{

  public sealed class LayerViewModelProvider : PropertyChangedBase, IHandle<ModelChangingEventArgs>
  {
    public class LayerPropertyViewModel : PropertyChangedBase, Identifyable
    {
      /// <summary>
      /// The event starts with an empty handler, so the setters can raise it without a null check.
      /// </summary>
      public event EventHandler LayerChanged = (sender, e) => { };

      private bool isLocked;

      private bool isVisible;

      private string name;

      private readonly string id;

      public string Id
      {
        get { return id; }
      }

      private readonly bool hasStrokeColor;

      public bool HasStrokeColor
      {
        get { return hasStrokeColor; }
      }


      public bool IsLocked
      {
        get
        {
          return isLocked;
        }
        set
        {
          // Assigning the current value returns early, so neither LayerChanged nor the property
          // notification fires.
          if (isLocked.Equals(value))
          {
            return;
          }

          isLocked = value;

          // Only this view model's field changes here; the wrapped layer is not written to.
          LayerChanged(this, EventArgs.Empty);
          NotifyOfPropertyChange(() => IsLocked);
        }
      }

      public bool IsVisible
      {
        get
        {
          return isVisible;
        }
        set
        {
          if (isVisible.Equals(value))
          {
            return;
          }

          isVisible = value;

          LayerChanged(this, EventArgs.Empty);
          NotifyOfPropertyChange(() => IsVisible);
        }
      }

      private readonly ILayer layer;

      public ILayer Layer
      {
        get { return layer; }
      }


      public string Name
      {
        get
        {
          return name;
        }
        set
        {
          if (string.Equals(name, value))
          {
            return;
          }

          name = value;
          LayerChanged(this, EventArgs.Empty);
          NotifyOfPropertyChange(() => Name);
        }
      }

      private readonly Color strokeColor;

      public Color StrokeColor
      {
        get { return strokeColor; }
      }

      public LayerPropertyViewModel(ILayer layer)
      {
        // When a domain view model is passed, the unwrapped boxed object is stored as Layer, but
        // the fields below are still read from the parameter as passed.
        if (layer is ISproutDomainViewModel sproutDomainViewModel)
        {
          this.layer = (ILayer)sproutDomainViewModel.BoxedObject;
        }
        else
        {
          this.layer = layer;
        }

        isLocked = layer.IsLocked;
        isVisible = layer.IsVisible;

        id = layer.IdNoThrow();
        // Applicability is checked on the stored, possibly unwrapped, Layer, while the type checks
        // below use the parameter.
        hasStrokeColor = Layer.IsApplicable(ApplicableLayerAttributes.StrokeColor);

        if (HasStrokeColor)
        {
          if (layer is PredefinedLayer predefinedLayer)
          {
            // For a predefined layer, an overlay style's brush color takes precedence; otherwise
            // the layer is cast to VirtualLayer and its style's stroke color is used. A
            // non-predefined layer with no style keeps the default color.
            if (predefinedLayer.OverlayStyle is { } overlayStyle)
            {
              strokeColor = overlayStyle.BrushColor;
            }
            else
            {
              strokeColor = ((VirtualLayer)predefinedLayer).Style.StrokeColor;
            }
          }
          else if (layer.Style != null)
          {
            strokeColor = layer.Style.StrokeColor;
          }
        }

        name = layer.Name;
      }
    }

    /// <summary>
    /// Lazy defers the constructor, and with it the service lookup and subscription, until Instance
    /// is first read.
    /// </summary>
    private static readonly Lazy<LayerViewModelProvider> InstanceField = new Lazy<LayerViewModelProvider>(() => new LayerViewModelProvider());

    public static LayerViewModelProvider Instance
    {
      get { return InstanceField.Value; }
    }

    /// <summary>
    /// The Lazy is replaced rather than cleared, so a list already handed out keeps its old items
    /// while the next read builds a fresh one.
    /// </summary>
    private Lazy<List<LayerPropertyViewModel>> referenceLayers;

    public List<LayerPropertyViewModel> ReferenceLayers
    {
      get { return referenceLayers.Value; }
    }

    private Lazy<List<LayerPropertyViewModel>> thematicLayers;

    public List<LayerPropertyViewModel> ThematicLayers
    {
      get { return thematicLayers.Value; }
    }

    private LayerViewModelProvider()
    {
      var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>()
                                           .Value;

      eventAggregator.Subscribe(this);

      InitReferenceLayers();

      InitThematicLayers();
    }

    void IHandle<ModelChangingEventArgs>.Handle(ModelChangingEventArgs message)
    {
      // A reload rebuilds both lists whatever entities changed.
      if (message.Reload)
      {
        InitThematicLayers();
        InitReferenceLayers();
        NotifyOfPropertyChange(() => ThematicLayers);
        NotifyOfPropertyChange(() => ReferenceLayers);
      }
      else
      {
        // A set means several changed layers of one kind cause a single rebuild; a change with no
        // layers rebuilds nothing.
        var layerKind = message
          .ChangedEntitiesOfType<Layer>()
          .Select(l => l.LayerKind)
          .ToHashSet();

        if (layerKind.Contains(LayerKind.Thematic))
        {
          InitThematicLayers();
          NotifyOfPropertyChange(() => ThematicLayers);
        }

        if (layerKind.Contains(LayerKind.Reference))
        {
          InitReferenceLayers();
          NotifyOfPropertyChange(() => ReferenceLayers);
        }
      }
    }

    private void InitReferenceLayers()
    {
      // The query runs on the first read of ReferenceLayers, so it uses whichever project is
      // active at that moment.
      referenceLayers = new Lazy<List<LayerPropertyViewModel>>(() => Workspace.Project.ProjectPerspective.ActiveProject
                                                                            .LayerProvider.ReferenceLayers
                                                                            .Select(l => new LayerPropertyViewModel(l))
                                                                            .ToList());
    }

    private void InitThematicLayers()
    {
      thematicLayers = new Lazy<List<LayerPropertyViewModel>>(() => Workspace.Project.ProjectPerspective.ActiveProject
                                                                           .LayerProvider.ThematicalLayers
                                                                           .Select(l => new LayerPropertyViewModel(l))
                                                                           .ToList());
    }
  }
}
