namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Dom.Features;

  /// <summary>
  /// Grid view model to handle customized projections.
  /// </summary>
  public sealed class ProjectionCustomizedGridViewModel : ProjectionBaseGridViewModel
  {
    /// <summary>
    /// The kind of the customized projection.
    /// </summary>
    private CustomizedProjectionKind kind;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectionCustomizedGridViewModel"/> class.
    /// </summary>
    /// <param name="context">
    /// The context.
    /// </param>
    /// <param name="projection">
    /// The projection.
    /// </param>
    public ProjectionCustomizedGridViewModel(DomainItemViewModelContext context, IProjection projection)
      : base(context, projection)
    {
      // Called from the constructor so that Kind is set from the start; a non-customized
      // projection makes construction fail.
      this.SetProjection(projection);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectionCustomizedGridViewModel"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="projection">The projection.</param>
    /// <param name="entityRepresentation">The entity representation.</param>
    public ProjectionCustomizedGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation)
      : base(context, projection, entityRepresentation)
    {
      this.SetProjection(projection);
    }

    /// <summary>
    /// Gets the kind.
    /// </summary>
    public CustomizedProjectionKind Kind
    {
      get
      {
        return this.kind;
      }
    }

    /// <summary>
    /// Sets the projection.
    /// </summary>
    /// <param name="newProjection">The new projection.</param>
    /// <exception cref="System.ArgumentException">
    /// Given projection is not a customized projection - newProjection
    /// </exception>
    protected override void SetProjection(IProjection newProjection)
    {
      // The base stores the projection first; the kind is then read from this.Projection, so the
      // check follows what the base kept, not the argument passed in.
      base.SetProjection(newProjection);
      if (this.Projection == null)
      {
        // A null projection is allowed and gives Unknown, not an exception.
        this.kind = CustomizedProjectionKind.Undefined;
        return;
      }

      // Any projection whose ProjectionParam does not implement ICustomized is rejected; kind
      // keeps its previous value when this throws, though the base has already taken the
      // projection.
      var customized = this.Projection.ProjectionParam as ICustomized;
      if (customized == null)
      {
        throw new ArgumentException("Given projection is not a customized projection", "newProjection");
      }

      this.kind = customized.ProjectionKind;
    }
  }
}
