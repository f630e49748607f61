namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;

  using Caliburn.Micro;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geomatics.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Utility.Comparer;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;

  /// <summary>
  /// The view model of the compute rotation flyout.
  /// </summary>
  public sealed class ComputeRotationFlyoutViewModel : Screen, IFlyoutViewModel
  {
    /// <summary>
    /// The document context.
    /// </summary>
    private readonly IDocumentContext documentContext;

    /// <summary>
    /// The ordinate provider used to compute the azimuth. The one from the <see cref="IDocumentContext.Perspective"/> cannot be
    /// used as it, e.g., uses WGS84 instead of grid.
    /// </summary>
    private readonly OrdinateProvider ordinateProvider;

    /// <summary>
    /// The query cache.
    /// </summary>
    private readonly IQueryCache queryCache;

    /// <summary>
    /// The current azimuth.
    /// </summary>
    private double currentAzimuth;

    /// <summary>
    /// The from point current extended position.
    /// </summary>
    private ExtendedPosition fromPointCurrentExtendedPosition;

    /// <summary>
    /// The from point target extended position.
    /// </summary>
    private ExtendedPosition fromPointTargetExtendedPosition;

    /// <summary>
    /// The list of points.
    /// </summary>
    private List<FlyoutTreeItem> points;

    /// <summary>
    /// A <see cref="bool"/> value indicating whether the points are loaded.
    /// </summary>
    private bool pointsLoaded;

    /// <summary>
    /// The rotation.
    /// </summary>
    private double rotation;

    /// <summary>
    /// The selected from point current.
    /// </summary>
    private FlyoutTreeItem selectedFromPointCurrent;

    /// <summary>
    /// The selected from point target.
    /// </summary>
    private FlyoutTreeItem selectedFromPointTarget;

    /// <summary>
    /// The selected to point current.
    /// </summary>
    private FlyoutTreeItem selectedToPointCurrent;

    /// <summary>
    /// The selected to point target.
    /// </summary>
    private FlyoutTreeItem selectedToPointTarget;

    /// <summary>
    /// The target azimuth.
    /// </summary>
    private double targetAzimuth;

    /// <summary>
    /// The to point current extended position.
    /// </summary>
    private ExtendedPosition toPointCurrentExtendedPosition;

    /// <summary>
    /// The to point target extended position.
    /// </summary>
    private ExtendedPosition toPointTargetExtendedPosition;

    /// <summary>
    /// The unit settings used for formatting. Unit settings of perspective cannot be used; e.g. <see cref="LengthKind.GON"/>
    /// for angles as these are not available via the user interface.
    /// </summary>
    private readonly IUnitSettings unitSettings;

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeRotationFlyoutViewModel"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// Thrown when the document context is null.
    /// </exception>
    public ComputeRotationFlyoutViewModel(IDocumentContext documentContext)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(nameof(documentContext));
      }

      this.documentContext = documentContext;
      this.queryCache = documentContext.QueryCache;
      // When no current unit settings are set, defaults are used, so formatting never sees a null.
      this.unitSettings = this.documentContext.UnitSettings.Current ?? new UnitSettings();

      // The project's ordinate provider is reused when the perspective supplies one of the
      // concrete type. The cast throws if it supplies a different implementation.
      if (this.documentContext.Perspective is ProjectPerspective perspective)
      {
        this.ordinateProvider = (OrdinateProvider)perspective.OrdinateProvider;
      }

      // This covers non-project perspectives and a project provider that returned null. A provider
      // with default coordinate system settings is built instead.
      if (this.ordinateProvider == null)
      {
        this.ordinateProvider = new OrdinateProvider(this.documentContext.Perspective, new CoordinateSystemSettings());
      }
    }

    /// <summary>
    /// Gets the current azimuth.
    /// </summary>
    public double CurrentAzimuth
    {
      get => this.currentAzimuth;
      private set
      {
          // Equals on two boxed NaN doubles returns true. This means a transition from NaN to NaN
          // neither recomputes the rotation nor notifies.
          if (Equals(this.currentAzimuth, value))
          {
              return;
          }

          this.currentAzimuth = value;
          // The rotation is recomputed before this property's own change notification. Bindings on
          // Rotation therefore update before those on CurrentAzimuth.
          this.ComputeRotation();
          this.NotifyOfPropertyChange(nameof(this.CurrentAzimuth));
      }
    }

    /// <summary>
    /// Gets the current position of the from point.
    /// </summary>
    public ExtendedPosition FromPointCurrentExtendedPosition
    {
      get => this.fromPointCurrentExtendedPosition;
      private set
      {
        if (Equals(this.fromPointCurrentExtendedPosition, value))
        {
          return;
        }

        this.fromPointCurrentExtendedPosition = value;
        this.NotifyOfPropertyChange(nameof(this.FromPointCurrentExtendedPosition));
      }
    }

    /// <summary>
    /// Gets the target position of the from point.
    /// </summary>
    public ExtendedPosition FromPointTargetExtendedPosition
    {
      get => this.fromPointTargetExtendedPosition;
      private set
      {
        if (Equals(this.fromPointTargetExtendedPosition, value))
        {
          return;
        }

        this.fromPointTargetExtendedPosition = value;
        this.NotifyOfPropertyChange(nameof(this.FromPointTargetExtendedPosition));
      }
    }

    /// <summary>
    /// Gets the ordinate provider.
    /// </summary>
    public OrdinateProvider OrdinateProvider => this.ordinateProvider;

    /// <summary>
    /// Gets the list of points used in drop-downs.
    /// </summary>
    public List<FlyoutTreeItem> Points => this.points;

    /// <summary>
    /// Gets the rotation (in radians).
    /// </summary>
    public double Rotation
    {
      get => this.rotation;
      private set
      {
          if (Equals(this.rotation, value))
          {
              return;
          }

          this.rotation = value;
          this.NotifyOfPropertyChange(nameof(this.Rotation));
      }
    }

    /// <summary>
    /// Gets or sets the selected from point of the current measurements.
    /// </summary>
    public FlyoutTreeItem SelectedFromPointCurrent
    {
      get => this.selectedFromPointCurrent;
      set
      {
          if (Equals(this.selectedFromPointCurrent, value))
          {
              return;
          }

          this.selectedFromPointCurrent = value;
          // Clearing a selection to null does not reset the azimuth or the positions. They keep
          // the values from the last complete pair.
          if (value != null)
          {
              this.ComputeCurrentAzimuth();
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedFromPointCurrent));
      }
    }

    /// <summary>
    /// Gets or sets the selected from point of the target measurements.
    /// </summary>
    public FlyoutTreeItem SelectedFromPointTarget
    {
      get => this.selectedFromPointTarget;
      set
      {
          if (Equals(this.selectedFromPointTarget, value))
          {
              return;
          }

          this.selectedFromPointTarget = value;
          // As with the current pair, a null selection leaves the earlier target azimuth and
          // positions in place.
          if (value != null)
          {
              this.ComputeTargetAzimuth();
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedFromPointTarget));
      }
    }

    /// <summary>
    /// Gets or sets the selected to point of the current measurements.
    /// </summary>
    public FlyoutTreeItem SelectedToPointCurrent
    {
      get => this.selectedToPointCurrent;
      set
      {
          if (Equals(this.selectedToPointCurrent, value))
          {
              return;
          }

          this.selectedToPointCurrent = value;
          if (value != null)
          {
              this.ComputeCurrentAzimuth();
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedToPointCurrent));
      }
    }

    /// <summary>
    /// Gets or sets the selected to point of the target measurements.
    /// </summary>
    public FlyoutTreeItem SelectedToPointTarget
    {
      get => this.selectedToPointTarget;
      set
      {
          if (Equals(this.selectedToPointTarget, value))
          {
              return;
          }

          this.selectedToPointTarget = value;
          if (value != null)
          {
            this.ComputeTargetAzimuth();
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedToPointTarget));
      }
    }

    /// <summary>
    /// Gets the target azimuth.
    /// </summary>
    public double TargetAzimuth
    {
      get => this.targetAzimuth;
      private set
      {
          if (Equals(this.targetAzimuth, value))
          {
              return;
          }

          this.targetAzimuth = value;
          // As with the current azimuth, the rotation is refreshed first, so Rotation always
          // reflects the latest target azimuth.
          this.ComputeRotation();
          this.NotifyOfPropertyChange(nameof(this.TargetAzimuth));
      }
    }

    /// <summary>
    /// Gets the current position of the to point.
    /// </summary>
    public ExtendedPosition ToPointCurrentExtendedPosition
    {
      get => this.toPointCurrentExtendedPosition;
      private set
      {
        if (Equals(this.toPointCurrentExtendedPosition, value))
        {
          return;
        }

        this.toPointCurrentExtendedPosition = value;
        this.NotifyOfPropertyChange(nameof(this.ToPointCurrentExtendedPosition));
      }
    }

    /// <summary>
    /// Gets the target position of the to point.
    /// </summary>
    public ExtendedPosition ToPointTargetExtendedPosition
    {
      get => this.toPointTargetExtendedPosition;
      private set
      {
        if (Equals(this.toPointTargetExtendedPosition, value))
        {
          return;
        }

        this.toPointTargetExtendedPosition = value;
        this.NotifyOfPropertyChange(nameof(this.ToPointTargetExtendedPosition));
      }
    }

    /// <summary>
    /// Gets the unit settings used for formatting. Unit settings of perspective cannot be used; e.g., <see cref="LengthKind.GON"/>
    /// for angles as these are not available via the user interface.
    /// </summary>
    public IUnitSettings UnitSettings => this.unitSettings;

    /// <inheritdoc/>
    public void OnCancel()
    {
    }

    /// <inheritdoc/>
    public void OnOk()
    {
    }

    /// <inheritdoc/>
    /// <remarks>This one is called every time the fly-out is activated, and also when the user switches back to the fly-out after
    /// having left the session to select different point, e.g., in the project tree.</remarks>
    protected override void OnActivate()
    {
      base.OnActivate();

      if (this.pointsLoaded)
      {
        return;
      }

      // Loading runs on a background task and is not awaited. The flag is set right after the task
      // starts, so a reactivation while loading is still running does not start a second load.
      Task.Factory.StartNew(this.LoadPoints).ContinueWithErrorLogging();

      this.pointsLoaded = true;
    }

    /// <summary>
    /// Computes the azimuth between the from and to points given.
    /// </summary>
    /// <param name="fromTechnicalPoint">
    /// The technical point of the from point.
    /// </param>
    /// <param name="toTechnicalPoint">
    /// The technical point of the to point.
    /// </param>
    /// <param name="fromExtendedPosition">
    /// The <see cref="ExtendedPosition"/> of the <paramref name="fromTechnicalPoint"/>.
    /// </param>
    /// <param name="toExtendedPosition">
    /// The <see cref="ExtendedPosition"/> of the <paramref name="toTechnicalPoint"/>.
    /// </param>
    /// <returns>
    /// The azimuth in radians.
    /// </returns>
    /// <remarks>If horizontal position is not available, NaN is returned.</remarks>
    private double ComputeAzimuth(ITechnicalPoint fromTechnicalPoint, ITechnicalPoint toTechnicalPoint, ref ExtendedPosition fromExtendedPosition, ref ExtendedPosition toExtendedPosition)
    {
      // Each ref output is cleared only for a null input. A non-null input whose position is later
      // rejected keeps the value passed in by the caller, which is null in both callers.
      if (fromTechnicalPoint == null)
      {
        fromExtendedPosition = null;
      }

      if (toTechnicalPoint == null)
      {
        toExtendedPosition = null;
      }

      if (fromTechnicalPoint == null || toTechnicalPoint == null)
      {
        return double.NaN;
      }

      // This rejects points with no coordinate at all before the extended positions are built.
      // Only the XY check further down guarantees a horizontal grid position.
      if (!fromTechnicalPoint.Position.HasXYOrZ() || !toTechnicalPoint.Position.HasXYOrZ())
      {
        return double.NaN;
      }

      fromExtendedPosition = new ExtendedPosition(fromTechnicalPoint, this.documentContext.Perspective);
      toExtendedPosition = new ExtendedPosition(toTechnicalPoint, this.documentContext.Perspective);

      // The local grid position is used, not the perspective's ordinates, so the azimuth is
      // measured in the grid plane.
      IPosition fromPosition = fromExtendedPosition.LocalGridPosition;
      IPosition toPosition = toExtendedPosition.LocalGridPosition;

      if (fromPosition == null || !fromPosition.HasXY() || toPosition == null || !toPosition.HasXY())
      {
        return double.NaN;
      }

      double firstResult = 0.0;
      double azimuth = 0.0;
      double thirdResult = 0.0;
      // Only the azimuth output is used. The distance and zenith results are discarded.
      Numerics.ComputeAzimuthDistanceZenith(fromPosition, toPosition, out firstResult, out azimuth, out thirdResult);
      return azimuth;
    }

    /// <summary>
    /// Computes the current azimuth.
    /// </summary>
    private void ComputeCurrentAzimuth()
    {
      if (this.selectedFromPointCurrent != null && this.selectedToPointCurrent != null)
      {
        ExtendedPosition fromTechnicalPosition = null;
        ExtendedPosition toTechnicalPosition = null;
        // A selection whose entity is not an ITechnicalPoint is passed as null. ComputeAzimuth
        // then returns NaN and clears that position.
        this.CurrentAzimuth = this.ComputeAzimuth(this.selectedFromPointCurrent.Entity as ITechnicalPoint, this.selectedToPointCurrent.Entity as ITechnicalPoint, ref fromTechnicalPosition, ref toTechnicalPosition);
        this.FromPointCurrentExtendedPosition = fromTechnicalPosition;
        this.ToPointCurrentExtendedPosition = toTechnicalPosition;
      }
      else
      {
        // This branch is reached only when one of the pair is null. It marks the azimuth as
        // unknown and clears both positions.
        this.CurrentAzimuth = double.NaN;
        this.FromPointCurrentExtendedPosition = null;
        this.ToPointCurrentExtendedPosition = null;
      }
    }

    /// <summary>
    /// Computes the rotation.
    /// </summary>
    private void ComputeRotation()
    {
      // This is recomputed whenever either azimuth changes. If either azimuth is NaN, because a
      // pair is incomplete or has no horizontal grid position, the resulting rotation depends on
      // how RelativeDifferenceWithSign handles NaN.
      this.Rotation = Angle.RelativeDifferenceWithSign(this.currentAzimuth, this.targetAzimuth);
    }

    /// <summary>
    /// Computes the target azimuth.
    /// </summary>
    private void ComputeTargetAzimuth()
    {
      if (this.selectedFromPointTarget != null && this.selectedToPointTarget != null)
      {
        ExtendedPosition fromTechnicalPosition = null;
        ExtendedPosition toTechnicalPosition = null;
        this.TargetAzimuth = this.ComputeAzimuth(this.selectedFromPointTarget.Entity as ITechnicalPoint, this.selectedToPointTarget.Entity as ITechnicalPoint, ref fromTechnicalPosition, ref toTechnicalPosition);
        this.FromPointTargetExtendedPosition = fromTechnicalPosition;
        this.ToPointTargetExtendedPosition = toTechnicalPosition;
      }
      else
      {
        // The target pair is reset to an unknown azimuth with no positions when it is incomplete.
        this.TargetAzimuth = double.NaN;
        this.FromPointTargetExtendedPosition = null;
        this.ToPointTargetExtendedPosition = null;
      }
    }

    /// <summary>
    /// Loads the points.
    /// </summary>
    private void LoadPoints()
    {
      // Points without an abstract point or a local grid position are excluded here. These checks
      // do not ensure an XY position, which ComputeAzimuth checks again.
      IOrderedEnumerable<TechnicalPoint> orderedTechnicalPoints = this.queryCache.TechnicalPoints
        .Where(this.HasAbstractPointAndLocalGridPosition)
        .OrderBy(this.TechnicalPointLabelSelector, NaturalStringComparer.DefaultInstance);

      IEnumerable<IGrouping<string, TechnicalPoint>> groupedTechnicalPoints = orderedTechnicalPoints
        .GroupBy(t => t.PointId());

      this.points = new List<FlyoutTreeItem>();
      // The points arrive already ordered by label. Within each point id group, the technical
      // points are reordered by role, so alternatives of one point stay adjacent in the drop-down.
      foreach (TechnicalPoint tp in groupedTechnicalPoints.SelectMany(g => g.OrderBy(t => (ITechnicalPoint)t, TechnicalPointByRoleComparer.Instance)))
      {
        this.points.Add(new FlyoutTreeItem(tp));
      }

      // The fields are set directly, not through the property setters. This keeps each setter from
      // running its own azimuth computation. When both points of a pair are the same first item,
      // the azimuth is computed over identical positions.
      this.selectedFromPointCurrent = this.points.FirstOrDefault();
      this.selectedToPointCurrent = this.points.FirstOrDefault();

      // Both fields are null only when no point passed the filter. In that case the azimuths keep
      // their previous values and no rotation is computed.
      if (this.selectedFromPointCurrent != null && this.selectedToPointCurrent != null)
      {
        this.ComputeCurrentAzimuth();
      }

      this.selectedFromPointTarget = this.points.FirstOrDefault();
      this.selectedToPointTarget = this.points.FirstOrDefault();

      if (this.selectedFromPointTarget != null && this.selectedToPointTarget != null)
      {
        this.ComputeTargetAzimuth();
      }

      // An empty property name raises change notification for every property. This is needed
      // because the selections were assigned to their fields directly and the Points list was
      // replaced without per-property notifications.
      this.NotifyOfPropertyChange(string.Empty);
    }

    private bool HasAbstractPointAndLocalGridPosition(TechnicalPoint tp)
    {
      // A null technical point is filtered out, not thrown on.
      return tp?.AbstractPoint != null && ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.documentContext.Perspective);
    }

    private string TechnicalPointLabelSelector(TechnicalPoint tp)
    {
      return tp.Representation(this.documentContext.Perspective).Label;
    }
  }
}
