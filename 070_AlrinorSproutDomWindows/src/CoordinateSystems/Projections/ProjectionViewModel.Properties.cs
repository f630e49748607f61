#pragma warning disable 1634, 1691
namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Model view for Projection models.
  /// </summary>
  public partial class ProjectionViewModel : EntityViewModel, IProjection, IMetadataProvider, IEquatable<IProjection> {
    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectionViewModel" /> class.
    /// </summary>
    /// <param name="boxedObject">The boxed instance.</param>
    public ProjectionViewModel(Projection boxedObject) : this() {
      // The public constructor needs a model to wrap; the protected parameterless one is the only
      // way to build an instance without one.
      if (boxedObject == null) {
        throw new ArgumentNullException("boxedObject");
      }

      this.BoxedObject = boxedObject;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectionViewModel" /> class.
    /// </summary>
    protected ProjectionViewModel() {
    }

    #region Properties

    /// <summary>
    /// Gets the Name.
    /// </summary>
    public string Name {
      get {
        return this.name;
      }

      set {
        // The change event is raised only when the text differs, so re-assigning the same name
        // does not notify the view.
        if (!Equals(value, this.name)) {
          this.name = value;
          this.RaisePropertyChangedEvent(() => this.Name);
        }
      }
    }

    /// <summary>
    /// Gets or sets the ProjectionParam.
    /// </summary>
    public IProjectionParam ProjectionParam {
      get {
        return this.projectionParam;
      }

      set {
        // Reference comparison, not equality: assigning a different instance with equal values
        // still replaces the parameters and raises the change, which ProjectionKind's setter
        // relies on when it installs fresh defaults.
        if (value != this.projectionParam) {
          this.projectionParam = value;
          this.RaisePropertyChangedEvent(() => this.ProjectionParam);
        }
      }
    }
    #endregion

    /// <summary>
    /// Indicates whether this instance and a specified object are equal.
    /// </summary>
    /// <param name="other">Another object to compare to.</param>
    /// <returns>
    /// True if <paramref name="other" /> and this instance are the same type and represent the same value.
    /// </returns>
    public bool Equals(IProjection other) {
      // Equality is delegated to ProjectionMetadata so that a view model and a plain projection
      // can compare equal.
      return ProjectionMetadata.AreEqual(this, other);
    }
  }
}
