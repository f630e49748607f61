/*
 * View model for one row of a layer grid. It wraps an ILayer and exposes its visibility, lock,
 * export flag, name and style values as bindable properties, writing edits back to the layer.
 * Attributes that Layer.IsApplicable rejects read as null or read-only, and their setters ignore
 * input. Every write goes through WritableLayer, which swaps a read-only layer for a clone first,
 * so Layer can point to a different object after the first real edit. SetLayer runs from the
 * constructor and on domain-object replacement; it rebuilds the cached name, line-style and
 * overlay state and then refreshes all bindings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
  public sealed class LayerGridViewModel : DomainItemViewModel, INotifyDataErrorInfo, Alrinor.Sprout.Windows.Controls.Telerik.Behaviors.IAutoEditElement
  {
    public LayerGridViewModel(DomainItemViewModelContext context, ILayer layer)
      : base(context, (Alrinor.Sprout.Model.IDomainObject)layer)
    {
      // The id is captured once, before SetLayer runs, so Id keeps reporting it even after
      // UpdateLayer or a copy-on-write clone replaces Layer.
      this.layerId = layer.IdNoThrow();
      this.SetLayer(layer);
    }

    private bool isOverlay;

    private string layerName;

    private string layerNameErrorText;

    private string lineStyleName;

    private IOverlayStyle overlayStyle;

    private EventHandler<DataErrorsChangedEventArgs> errorsChanged;

    private readonly string layerId;

    private ILayer layer;

    private bool startEditOnFirstColumnOnLoad;

    /// <summary>
    /// A lock-free add: the compare-exchange loop re-reads and retries whenever another thread
    /// changed the delegate between the read and the write. The remove accessor below works the
    /// same way.
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged {
      add {
        EventHandler<DataErrorsChangedEventArgs> handler = this.errorsChanged;
        EventHandler<DataErrorsChangedEventArgs> assumed;
        do {
          assumed = handler;
          EventHandler<DataErrorsChangedEventArgs> newValue = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Combine(assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<DataErrorsChangedEventArgs>>(ref this.errorsChanged, newValue, assumed);
        } while (handler != assumed);
      }
      remove {
        EventHandler<DataErrorsChangedEventArgs> handler = this.errorsChanged;
        EventHandler<DataErrorsChangedEventArgs> assumed;
        do {
          assumed = handler;
          EventHandler<DataErrorsChangedEventArgs> newValue = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Remove(assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<DataErrorsChangedEventArgs>>(ref this.errorsChanged, newValue, assumed);
        } while (handler != assumed);
      }
    }

    public override string FilterName
    {
      get
      {
        // Appends the data-source name (empty when there is none) so that grid filtering also
        // matches on the layer's source.
        return base.FilterName + this.Source;
      }
    }

    public bool HasErrors
    {
      get
      {
        // Only the layer name is validated, so this reflects nothing but the name error.
        return !string.IsNullOrEmpty(this.layerNameErrorText);
      }
    }

    public bool HasShadingColor
    {
      get
      {
        return this.Layer.IsApplicable(ApplicableLayerAttributes.ShadingColor);
      }
    }

    public bool HasStrokeColor
    {
      get
      {
        return this.Layer.IsApplicable(ApplicableLayerAttributes.StrokeColor);
      }
    }

    public bool HasStrokePattern
    {
      get
      {
        return this.Layer.IsApplicable(ApplicableLayerAttributes.StrokePattern);
      }
    }

    public bool HasStrokeThickness
    {
      get
      {
        return this.Layer.IsApplicable(ApplicableLayerAttributes.StrokeThickness);
      }
    }

    public override string Id
    {
      get
      {
        return this.layerId;
      }
    }

    public bool? IsExportable
    {
      get
      {
        // Null tells the three-state check box that the attribute does not apply to this layer.
        if (this.IsExportableReadOnly)
          return null;
        else
          return new bool?(this.Layer.IsExportable);
      }

      set
      {
        if (value == null || this.IsExportableReadOnly)
          return;
        // Comparing against Layer before touching WritableLayer means setting an unchanged value
        // never clones a read-only layer.
        if (this.Layer.IsExportable == value.Value)
          return;
        this.WritableLayer.IsExportable = value.Value;
        this.NotifyOfPropertyChange("IsExportable");
      }
    }

    public bool IsExportableReadOnly
    {
      get
      {
        return !this.Layer.IsApplicable(ApplicableLayerAttributes.IsExportable);
      }
    }

    public bool IsLayerNameReadOnly
    {
      get
      {
        // Assembly layers cannot be renamed; the LayerName setter silently ignores edits for them.
        return this.Layer.LayerKind == LayerKind.Assembly;
      }
    }

    public bool? IsLock
    {
      get
      {
        if (this.IsLockReadOnly)
          return null;
        else
          return new bool?(this.Layer.IsLocked);
      }

      set
      {
        if (value == null || this.IsLockReadOnly)
          return;
        if (this.Layer.IsLocked == value.Value)
          return;
        this.WritableLayer.IsLocked = value.Value;
        this.NotifyOfPropertyChange("IsLock");
      }
    }

    public bool IsLockReadOnly
    {
      get
      {
        return !this.Layer.IsApplicable(ApplicableLayerAttributes.SourceLocking);
      }
    }

    public bool IsShadingColorReadOnly
    {
      get
      {
        return !this.HasShadingColor;
      }
    }

    public bool IsStrokeColorReadOnly
    {
      get
      {
        return !this.HasStrokeColor;
      }
    }

    public bool IsStrokePatternReadOnly
    {
      get
      {
        return !this.HasStrokePattern;
      }
    }

    public bool IsStrokeThicknessReadOnly
    {
      get
      {
        return !this.HasStrokeThickness;
      }
    }

    public bool? IsVisible
    {
      get
      {
        if (this.IsVisibleReadOnly)
          return null;
        else
          return new bool?(this.Layer.IsVisible);
      }

      set
      {
        if (value == null || this.IsVisibleReadOnly)
          return;
        if (this.Layer.IsVisible == value.Value)
          return;
        this.WritableLayer.IsVisible = value.Value;
        this.NotifyOfPropertyChange("IsVisible");
      }
    }

    public bool IsVisibleReadOnly
    {
      get
      {
        return !this.Layer.IsApplicable(ApplicableLayerAttributes.IsVisible);
      }
    }

    public ILayer Layer
    {
      get
      {
        return this.layer;
      }

      private set
      {
        this.layer = value;
      }
    }

    public string LayerName
    {
      get
      {
        return this.layerName;
      }

      set
      {
        if (this.IsLayerNameReadOnly)
          return;
        if (string.Equals(this.layerName, value))
          return;
        this.layerName = value;
        // The order matters: validate first, then raise ErrorsChanged, then write the name to the
        // layer only if it is valid. An invalid entry stays in layerName so the cell keeps showing
        // what the user typed.
        this.layerNameErrorText = this.ValidateName(this.layerName);
        EventHandler<DataErrorsChangedEventArgs> handler = this.errorsChanged;
        if (handler != null)
          handler((object) this, new DataErrorsChangedEventArgs("LayerName"));
        if (string.IsNullOrEmpty(this.layerNameErrorText))
          this.WritableLayer.Name = this.layerName.Trim();
        this.NotifyOfPropertyChange("LayerName");
      }
    }

    public string LineStyleDefinition
    {
      get
      {
        if (!string.IsNullOrEmpty(this.LineStyleName))
        {
          // An exact, case-sensitive name match against the library styles; when nothing matches,
          // the getter falls through to an empty string.
          LineStyle lineStyle = this.Context.QueryCache.LibraryLineStyles.FirstOrDefault<LineStyle>((Func<LineStyle, bool>) (ls => string.Equals(ls.Name, this.lineStyleName)));
          if (lineStyle != null)
            return lineStyle.Definition;
        }
        return string.Empty;
      }
    }

    public string LineStyleName
    {
      get
      {
        return this.lineStyleName;
      }
      set
      {
        if (string.Equals(this.lineStyleName, value))
          return;
        this.lineStyleName = value;
        // Predefined pattern names are stored as an empty LineStyleName, because the pattern
        // itself is carried by StrokePattern, which is assigned below.
        this.WritableLayer.Style.LineStyleName = !Alrinor.Sprout.Media.StrokePattern.IsPredefinedPattern(this.lineStyleName) ? this.lineStyleName : string.Empty;
        this.NotifyOfPropertyChange("LineStyleName");
        this.NotifyOfPropertyChange("LineStyleDefinition");
        // This goes through the StrokePattern property, so its overlay and applicability checks
        // still apply. Since lineStyleName is already set, that setter will not overwrite the name
        // with a derived one.
        this.StrokePattern = new int?(Alrinor.Sprout.Media.StrokePattern.GetPattern(this.lineStyleName));
      }
    }

    public IEnumerable<ILineStyle> LineStyles
    {
      get
      {
        // Library line styles are offered only for exportable layers. A null IsExportable (not
        // applicable) also yields an empty list.
        if (this.IsExportable.HasValue && this.IsExportable.Value)
          return (IEnumerable<ILineStyle>) this.Context.QueryCache.LibraryLineStyles;
        else
          return (IEnumerable<ILineStyle>) new List<ILineStyle>();
      }
    }

    public Color? ShadingColor
    {
      get
      {
        if (!this.HasShadingColor)
          return new Color?();
        // Overlay layers have no shading color, so both the getter and the setter treat them as
        // not having one.
        if (!this.isOverlay)
          return this.Layer.Style?.ShadingColor;
        else
          return new Color?();
      }

      set
      {
        if (value == null || this.isOverlay || !this.HasShadingColor)
          return;
        // Reading LayerStyle may itself create a style on a cloned layer when the layer has none.
        if (this.LayerStyle.ShadingColor == value.Value)
          return;
        this.WritableLayer.Style.ShadingColor = value.Value;
        this.NotifyOfPropertyChange("ShadingColor");
      }
    }

    public string Source
    {
      get
      {
        return Alrinor.Sprout.Dom.MetadataProviderExtensions.DataSource((IMetadataProvider) this.Layer)?.Name ?? string.Empty;
      }
    }

    public bool StartEditOnFirstColumnOnLoad
    {
      get
      {
        return this.startEditOnFirstColumnOnLoad;
      }

      set
      {
        this.startEditOnFirstColumnOnLoad = value;
      }
    }

    public Color? StrokeColor
    {
      get
      {
        if (!this.HasStrokeColor)
          return new Color?();
        if (!this.isOverlay)
          return this.Layer.Style?.StrokeColor;
        else
          return new Color?(this.overlayStyle.BrushColor);
      }

      set
      {
        if (value == null || !this.HasStrokeColor)
          return;
        if (this.isOverlay)
        {
          if (this.overlayStyle.BrushColor == value.Value)
            return;
          // WritableOverlayStyle clones a read-only layer and re-reads the overlay style from the
          // clone before the write.
          this.WritableOverlayStyle.BrushColor = value.Value;
        }
        else
        {
          if (this.LayerStyle.StrokeColor == value.Value)
            return;
          this.WritableLayer.Style.StrokeColor = value.Value;
        }
        this.NotifyOfPropertyChange("StrokeColor");
      }
    }

    public int? StrokePattern
    {
      get
      {
        if (!this.HasStrokePattern)
          return new int?();
        // Overlay state is decided here by overlayStyle; for a PredefinedLayer, SetLayer sets this
        // together with isOverlay.
        if (this.overlayStyle == null)
          return this.Layer.Style?.StrokePattern;
        else
          return new int?();
      }

      set
      {
        if (value == null || this.isOverlay || !this.HasStrokePattern)
          return;
        if (this.LayerStyle.StrokePattern == value.Value)
          return;
        this.WritableLayer.Style.StrokePattern = value.Value;
        // When no named style is chosen, the name is derived from the new pattern so the
        // LineStyleName selector shows the matching predefined name.
        if (string.IsNullOrEmpty(this.lineStyleName))
        {
          this.lineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.LayerStyle.StrokePattern);
          this.NotifyOfPropertyChange("LineStyleName");
        }
        this.NotifyOfPropertyChange("StrokePattern");
      }
    }

    public int? StrokeThickness
    {
      get
      {
        if (!this.HasStrokeThickness || this.isOverlay || this.Layer.Style == null)
          return new int?();
        int strokeThickness = this.Layer.Style.StrokeThickness;
        // A stored thickness of 0 is shown as 1 before conversion to 7200-dpi units.
        if (this.Layer.Style.StrokeThickness == 0)
          strokeThickness = 1;
        return new int?(FeatureStyle.GetStrokeThickness7200Dpi(strokeThickness));
      }

      set
      {
        if (value == null || this.isOverlay || !this.HasStrokeThickness)
          return;
        if (FeatureStyleExtensions.GetStrokeThickness7200Dpi(this.LayerStyle) == value.Value)
          return;
        FeatureStyleExtensions.SetStrokeThickness7200Dpi(this.WritableLayer.Style, value.Value);
        this.NotifyOfPropertyChange("StrokeThickness");
      }
    }

    /// <summary>
    /// Returns true when the name clashes with another row. When it is null, only the empty-name
    /// check applies.
    /// </summary>
    internal Func<LayerGridViewModel, string, bool> UniqueNameValidator { get; set; }

    /// <summary>
    /// Lazily attaches an empty FeatureStyle to the writable layer when the layer has none, so even
    /// a read can clone the layer. Returns null for overlays, so callers test isOverlay first, as
    /// every setter does.
    /// </summary>
    private IFeatureStyle LayerStyle
    {
      get
      {
        if (!this.isOverlay)
        {
          if (this.Layer.Style == null)
          {
            ILayer writableLayer = this.WritableLayer;
            FeatureStyle featureStyle = new FeatureStyle();
            writableLayer.Style = (IFeatureStyle) featureStyle;
            return (IFeatureStyle) featureStyle;
          }
          return (IFeatureStyle) this.Layer.Style;
        }
        else
          return (IFeatureStyle) null;
      }
    }

    /// <summary>
    /// Copy-on-write: when the layer's metadata is read-only, Layer is replaced by a clone and all
    /// later writes go to that clone. Layer changes here without a property-change notification.
    /// </summary>
    private ILayer WritableLayer
    {
      get
      {
        if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsReadOnly((IMetadataProvider) this.Layer))
          this.Layer = CloneFactoryExtensions.Clone<ILayer>(this.Layer);
        return this.Layer;
      }
    }

    private IOverlayStyle WritableOverlayStyle
    {
      get
      {
        if (this.isOverlay)
        {
          if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsReadOnly((IMetadataProvider) this.Layer))
          {
            this.Layer = CloneFactoryExtensions.Clone<ILayer>(this.Layer);
            // The clone has its own overlay style, so overlayStyle is re-pointed at it; otherwise
            // writes would still reach the read-only original's style.
            PredefinedLayer predefinedLayer = this.Layer as PredefinedLayer;
            if (predefinedLayer != null)
              this.overlayStyle = (IOverlayStyle) predefinedLayer.OverlayStyle;
          }
          return this.overlayStyle;
        }
        else
          return null;
      }
    }

    public IEnumerable GetErrors(string propertyName)
    {
      // This yields at most one error, and only for LayerName.
      if (propertyName != "LayerName")
        yield break;
      if (this.layerNameErrorText != null)
        yield return (object) this.layerNameErrorText;
    }

    public void UpdateLayer(Layer newLayer)
    {
      // Both overloads reject null before handing the new layer to the base replacement.
      if (newLayer == null)
        throw new ArgumentNullException("callerName");
      this.ReplaceDomainObject((IDomainObject) newLayer, (EntityRepresentation) null);
    }

    public void UpdateLayer(PredefinedLayer newLayer)
    {
      if (newLayer == null)
        throw new ArgumentNullException("callerName");
      this.ReplaceDomainObject((IDomainObject) newLayer, (EntityRepresentation) null);
    }

    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
    {
      // SetLayer runs before the base call so the cached fields already reflect the new layer when
      // the base implementation runs.
      this.SetLayer((ILayer) newObject);
      base.OnReplaceDomainObject(oldObject, newObject);
    }

    private void SetLayer(ILayer layer)
    {
      this.Layer = layer;
      PredefinedLayer predefinedLayer = this.Layer as PredefinedLayer;
      if (predefinedLayer != null)
      {
        this.overlayStyle = (IOverlayStyle) predefinedLayer.OverlayStyle;
        this.isOverlay = this.overlayStyle != null;
      }
      this.layerName = (string) this.Layer.Name;
      IFeatureStyle style = this.isOverlay ? (IFeatureStyle) null : (IFeatureStyle) this.Layer.Style;
      // Uses the named line style if there is one; otherwise it uses the name of the stroke
      // pattern, with pattern 0 when there is no style (an overlay or a null Style).
      this.lineStyleName = string.IsNullOrEmpty(style?.LineStyleName) ? Alrinor.Sprout.Media.StrokePattern.GetPatternName(style?.StrokePattern ?? 0) : style.LineStyleName;
      // Refresh raises change notifications for every property, updating all cells bound to this
      // row.
      this.Refresh();
    }

    private string ValidateName(string value)
    {
      // Whitespace-only names are rejected. The uniqueness validator receives the untrimmed text;
      // a null result means the name is valid.
      if (string.IsNullOrWhiteSpace(value))
        return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.LayerManager_Layer_Warning_Name_EmptyText;
      if (this.UniqueNameValidator != null && this.UniqueNameValidator(this, value))
        return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.LayerManager_Layer_Warning_Name_Already_Exists;
      return (string) null;
    }
  }
}
