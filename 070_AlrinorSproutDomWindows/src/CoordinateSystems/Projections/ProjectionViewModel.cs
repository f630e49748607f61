#pragma warning disable SA1005, SA1012
namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections {
  using System;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Dom.Windows.Properties;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;

  /// <summary>
  /// Model view for Projection models.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(ProjectionMetadata))]
  public partial class ProjectionViewModel {
    /// <summary>
    /// The Projection kind.
    /// </summary>
    private ProjectionKind projectionKind;

    /// <summary>
    /// The view model for the ProjectionKind.
    /// </summary>
    private EnumViewModel projectionKindViewModel;

    /// <summary>
    /// The Name.
    /// </summary>
    private string name;

    /// <summary>
    /// The ProjectionParam.
    /// </summary>
    private IProjectionParam projectionParam;

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public string DisplayName {
      get {
        return string.IsNullOrEmpty(this.name) ? Resources.Unknown : ProjectionManager.Instance.GetDisplayName(this.name);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is predefined.
    /// If the instance is a domainmodel it should be used in ProjectionMetadata
    /// otherwise in the viewmodel also
    /// </summary>
    /// <value><c>true</c> if this instance is predefined; otherwise, <c>false</c>.</value>
    public bool IsPredefined {
      get {
        return ProjectionManager.Instance.IsPredefined(this);
      }
    }

    /// <summary>
    /// Gets the <see cref="Projection"/> kind as a string. The property can be used in a tree view.
    /// </summary>
    public string Kind {
      get {
        return ProjectionExtensions.Kind(this);
      }
    }

    /// <summary>
    /// Gets or sets the kind of the projection .
    /// </summary>
    /// <value>
    /// The kind of the projection.
    /// </value>
    public ProjectionKind ProjectionKind {
      get {
        if (this.projectionKind == ProjectionKind.Unknown && this.projectionParam != null) {
          this.projectionKind = this.GetProjectionKind(this.projectionParam);
          this.UpdateEnumDisplayPredicate();
        }

        return this.projectionKind;
      }

      set {
        this.projectionKind = value;

        if (this.GetProjectionKind(this.projectionParam) == value) {
          this.RaisePropertyChangedEvent(() => this.ProjectionKindViewModel);
          this.ProjectionKindViewModel.Value = this.projectionKind;
          return;
        }

        switch (value) {
          case ProjectionKind.Mercator:
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(new Mercator());
            break;

          case ProjectionKind.TransverseMercator:
            var transverseMercator = new TransverseMercator();
            transverseMercator.Scale = 1;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(transverseMercator);
            break;

          case ProjectionKind.ObliqueMercator:
            var oblique = new ObliqueMercator();
            oblique.AngleKind = AngleKind.Auto;
            oblique.Scale = 1;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(oblique);
            break;

          case ProjectionKind.CassiniSoldner:
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(new CassiniSoldner());
            break;

          case ProjectionKind.Lambert:
            var lambert = new Lambert();
            lambert.Scale = 1;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(lambert);
            break;

          case ProjectionKind.Lambert2:
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(new Lambert2());
            break;

          case ProjectionKind.Utm:
            var utm = new Utm();
            utm.Hemisphere = Hemisphere.North;
            utm.ZoneNumber = 31;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(utm);
            break;

          case ProjectionKind.PolarStereographic:
            var polarStereographic = new PolarStereographic();
            polarStereographic.Scale = 1;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(polarStereographic);
            break;

          case ProjectionKind.DoubleStereographic:
            var doubleStereographic = new DoubleStereographic();
            doubleStereographic.Scale = 1;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(doubleStereographic);
            break;

          case ProjectionKind.RectifiedSkewedOrthometric:
            var rso = new RectifiedSkewedOrthometric {
              AngleKind = AngleKind.Auto
            };

            rso.Rectify = true;
            rso.Scale = 1;
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(rso);
            break;

          case ProjectionKind.TransverseMercatorSRS:
            var tmSrs = new TransverseMercatorSRS();
            tmSrs.Scale = 1;
            tmSrs.ShiftRotateScale = new Helmert2D();
            this.ProjectionParam = this.TryBoxAdditional<IProjectionParam>(tmSrs);
            break;

          case ProjectionKind.Customized:
            break;

          default:
            break;
        }

        this.RaisePropertyChangedEvent(() => this.ProjectionParam);
        this.RaisePropertyChangedEvent(() => this.ProjectionKindViewModel);
        this.ProjectionKindViewModel.Value = this.projectionKind;
      }
    }

    /// <summary>
    /// Gets the ProjectionKind view model.
    /// </summary>
    public EnumViewModel ProjectionKindViewModel {
      get {
        if (this.projectionKindViewModel == null) {
          /* Custom code begin */

          this.projectionKindViewModel = new EnumViewModel(typeof(ProjectionKind), this.ProjectionKind, ProjectionKindPredicate);
          this.projectionKindViewModel.PropertyChanged += this.UpdateProjectionKind;

          /* Custom code end */
        }

        return this.projectionKindViewModel;
      }
    }

    /// <summary>
    /// Projection helper for Angle Kind view model.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    /// A bool that indicates if property should be shown.
    /// </returns>
    private static bool AngleKindPredicate(object arg) {
      return (AngleKind)arg != AngleKind.Undefined;
    }

    /// <summary>
    /// Projection helper for Hemisphere view model.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    /// A bool that indicates if property should be shown.
    /// </returns>
    private static bool HemispherePredicate(object arg) {
      return (Hemisphere)arg != Hemisphere.Undefined;
    }

    /// <summary>
    /// Projection helper for ProjectionKind view model.
    /// </summary>
    /// <param name="arg">The kind.</param>
    /// <returns>
    /// A bool that indicates if property should be shown.
    /// </returns>
    private static bool ProjectionKindPredicate(object arg) {
      var kind = (ProjectionKind)arg;

      if (kind == ProjectionKind.Customized) {
        return false;
      }

      return kind != ProjectionKind.Unknown;
    }

    /// <summary>
    /// A method to determine the kind of a <see cref="Projection"/>.
    /// </summary>
    /// <param name="param">The <see cref="Projection"/> to check.</param>
    /// <returns>
    /// <see cref="ProjectionKind"/> of the given <see cref="Projection"/>.
    /// </returns>
    private ProjectionKind GetProjectionKind(IProjectionParam param) {
      if (param is ICassiniSoldner) {
        return ProjectionKind.CassiniSoldner;
      }

      if (param is ICustomized) {
        return ProjectionKind.Customized;
      }

      if (param is IDoubleStereographic) {
        return ProjectionKind.DoubleStereographic;
      }

      if (param is ILambert) {
        return ProjectionKind.Lambert;
      }

      if (param is ILambert2) {
        return ProjectionKind.Lambert2;
      }

      if (param is IMercator) {
        return ProjectionKind.Mercator;
      }

      if (param is IObliqueMercator) {
        return ProjectionKind.ObliqueMercator;
      }

      if (param is IPolarStereographic) {
        return ProjectionKind.PolarStereographic;
      }

      if (param is IRectifiedSkewedOrthometric) {
        return ProjectionKind.RectifiedSkewedOrthometric;
      }

      if (param is ITransverseMercator) {
        return ProjectionKind.TransverseMercator;
      }

      if (param is ITransverseMercatorSRS) {
        return ProjectionKind.TransverseMercatorSRS;
      }

      if (param is IUtm) {
        return ProjectionKind.Utm;
      }

      throw new ArgumentException(Resources.ExceptionProjectionNull, "param");
    }

    /// <summary>
    /// Set enum viewmodel display predicates.
    /// </summary>
    private void UpdateEnumDisplayPredicate() {
      var obliqueMercator = this.ProjectionParam as ObliqueMercatorViewModel;
      if (obliqueMercator != null) {
        obliqueMercator.AngleKindViewModel.DisplayPredicate = AngleKindPredicate;
      }

      var rectifiedSkewedOrthometric = this.ProjectionParam as RectifiedSkewedOrthometricViewModel;
      if (rectifiedSkewedOrthometric != null) {
        rectifiedSkewedOrthometric.AngleKindViewModel.DisplayPredicate = AngleKindPredicate;
      }

      var utm = this.ProjectionParam as UtmViewModel;
      if (utm != null) {
        utm.HemisphereViewModel.DisplayPredicate = HemispherePredicate;
      }
    }

    /// <summary>
    /// Update the ProjectionKind after changes
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e.</param>
    private void UpdateProjectionKind(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
      this.ProjectionKind = (ProjectionKind)this.projectionKindViewModel.Value;
      this.UpdateEnumDisplayPredicate();
    }
  }
}
