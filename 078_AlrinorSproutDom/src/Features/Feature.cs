using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Features
{
  [Serializable]
  [MetadataType(typeof(FeatureMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class Feature : VirtualGroupable, IContainsShape, IContainsLayer, IFeature, IEquatable<Feature>
  {
    private static EqualsBuilder<Feature> EqualsBuilder;
    private static HashCodeBuilder<Feature> HashCodeBuilder;

    [DataMember(Name = "dt")]
    private DateTime dateTime;

    [DataMember(Name = "fid")]
    private string featureId;

    [DataMember(Name = "S")]
    private IShape shape;

    [DataMember(Name = "c")]
    private ICoordinateReferenceSystem cRS = new CoordinateReferenceSystem();

    [DataMember(Name = "SP")]
    private IFeatureStylePicker stylePicker;

    [DataMember(Name = "Y")]
    private IFeatureStyle style;

    [DataMember(Name = "CI")]
    private List<ICodeInstance> codeInstances;

    [DataMember(Name = "L")]
    private ILayer layer;

    [DataMember(Name = "ls")]
    private LayerSource layerSource;

    /// <summary>
    /// Initializes a new instance of <see cref="Feature"/>.
    /// </summary>
    /// <param name="feature">The feature instance to copy from.</param>
    protected Feature(IFeature feature)
    {
      if (feature == null)
      {
        throw new ArgumentNullException("feature");
      }

      this.DataSource = ((IGroupable)feature).DataSource;
      this.DateTime = feature.DateTime;
      this.FeatureId = feature.FeatureId;
      if (feature.Shape != null)
      {
        if (FeatureExtensions.IsValidShape(this, feature.Shape))
          this.Shape = feature.Shape;
      }

      if (feature.CRS != null)
        this.CRS = feature.CRS;
      if (feature.Style != null)
        this.Style = feature.Style;
      if (feature.StylePicker != null)
        this.StylePicker = feature.StylePicker;
      this.CodeInstances = feature.CodeInstances;
      this.Layer = feature.Layer;
      this.LayerSource = feature.LayerSource;
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Feature"/>.
    /// </summary>
    public Feature() : base()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The <see cref="Feature"/> instance to copy from.</param>
    public Feature(Feature other)
    {
      this.CloneFrom(other);
    }

    /// <summary>
    /// Gets or sets the date and time.
    /// </summary>
    public DateTime DateTime
    {
      get
      {
        return dateTime;
      }
      set
      {
        OnPropertyChanging("DateTime");
        dateTime = value;
      }
    }

    /// <summary>
    /// Gets or sets the feature's unique identifier.
    /// </summary>
    public string FeatureId
    {
      get
      {
        return featureId;
      }
      set
      {
        ThrowIfReadOnly();
        featureId = value;
      }
    }

    /// <summary>
    /// Gets or sets the shape.
    /// </summary>
    public virtual IShape Shape
    {
      get
      {
        return shape;
      }
      set
      {
        OnPropertyChanging("Shape");
        shape = value;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="ICoordinateReferenceSystem"/>.
    /// </summary>
    public ICoordinateReferenceSystem CRS
    {
      get
      {
        return cRS;
      }
      set
      {
        ThrowIfReadOnly();
        NotNullConstraint.ThrowIfNotSatisfied(value);
        cRS = value;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="IFeatureStylePicker"/>.
    /// </summary>
    public IFeatureStylePicker StylePicker
    {
      get
      {
        return stylePicker;
      }
      set
      {
        ThrowIfReadOnly();
        stylePicker = value;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="IFeatureStyle"/>.
    /// </summary>
    public IFeatureStyle Style
    {
      get
      {
        return style;
      }
      set
      {
        OnPropertyChanging("Style");
        style = value;
      }
    }

    /// <summary>
    /// Gets or sets the collection of <see cref="ICodeInstance"/>s.
    /// </summary>
    public List<ICodeInstance> CodeInstances
    {
      get
      {
        return codeInstances;
      }
      set
      {
        ThrowIfReadOnly();
        codeInstances = value;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="ILayer"/>.
    /// </summary>
    public ILayer Layer
    {
      get
      {
        return layer;
      }
      set
      {
        OnPropertyChanging("Layer");
        IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(RootLayer));
        layer = value;
      }
    }

    /// <summary>
    /// Gets or sets the cached <see cref="LayerSource"/> of the underlying <see cref="Layer"/>.
    /// </summary>
    public LayerSource LayerSource
    {
      get
      {
        return layerSource;
      }
      set
      {
        OnPropertyChanging("LayerSource");
        layerSource = value;
      }
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    public override bool Equals(object obj)
    {
      return this.Equals(obj as Feature);
    }

    /// <summary>
    /// Determines whether the specified <see cref="Feature"/> is equal to the current object.
    /// </summary>
    public bool Equals(Feature other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Determines whether the specified <see cref="IFeature"/> is equal to the current object.
    /// </summary>
    public bool Equals(IFeature other)
    {
      return FeatureMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Static constructor.
    /// </summary>
    static Feature()
    {
      // Initialize EqualsBuilder.
      EqualsBuilder = new EqualsBuilder<Feature>();
      EqualsBuilder.Include(d => d.DateTime);
      EqualsBuilder.Include(d => d.FeatureId);
      EqualsBuilder.Include(d => d.CRS);
      EqualsBuilder.Include(d => d.LayerSource);
      EqualsBuilder.Compile();

      // Initialize HashCodeBuilder.
      HashCodeBuilder = new HashCodeBuilder<Feature>();
      HashCodeBuilder.Include(d => d.DateTime);
      HashCodeBuilder.Include(d => d.FeatureId);
      HashCodeBuilder.Include(d => d.CRS);
      HashCodeBuilder.Include(d => d.LayerSource);
      HashCodeBuilder.Compile();
    }
  }
}
