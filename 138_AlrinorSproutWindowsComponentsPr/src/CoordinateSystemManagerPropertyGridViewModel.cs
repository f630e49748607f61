/*
 * Supplies the property grid for coordinate system entities: CSCS models, ellipsoids, geoid
 * models, projections, transformations and transformation sets. The constructor registers one
 * presenter per entity family, with a generic presenter added last. RegisterCommands exposes a
 * create command for each entity variant, and UnregisterCommands must remove the same keys. Each
 * create handler builds an unsaved entity with a generated name and default parameters, then
 * passes it to UpdateCreateMode. UpdateCreateMode switches the grid into create mode and selects
 * the new item, and EnsurePropertyGridVisible makes the docked pane visible.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Converters;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Windows;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  public sealed class CoordinateSystemManagerPropertyGridViewModel : PropertyGridViewModel
  {
    /// <summary>
    /// Resource dictionary for the unit-aware editor controls, loaded from the URI in
    /// PropertyViewerUtilities. It is built once per view model and handed to the base class
    /// through UnitAwareControlsDictionary.
    /// </summary>
    private readonly ResourceDictionary unitAwareControlsDictionary = new SharedResourceDictionary()
    {
      Source = new Uri(PropertyViewerUtilities.UnitAwareControlsFileLocation)
    };

    /// <summary>
    /// Initializes the shared settings singleton with this document context before any presenter is
    /// created. Presenters are added in a fixed order, with GenericPresenter added last after every
    /// type-specific presenter.
    /// </summary>
    public CoordinateSystemManagerPropertyGridViewModel(IDocumentContext documentContext)
      : base(documentContext)
    {
      CoordinateSystemManagerSettingsViewModel.Instance.Initialize(documentContext);
      this.Presenters.AddRange((IEnumerable<IEntityPresenter>) new List<IEntityPresenter>()
      {
        (IEntityPresenter) new TransformationSetPresenter(this),
        (IEntityPresenter) new EllipsoidPresenter(this),
        (IEntityPresenter) new ProjectionPresenter(this),
        (IEntityPresenter) new CscsModelPresenter(this),
        (IEntityPresenter) new GeoidModelPresenter(this),
        (IEntityPresenter) new TransformationPresenter(this),
        (IEntityPresenter) new GenericPresenter(this)
      });
    }

    protected override ResourceDictionary UnitAwareControlsDictionary => this.unitAwareControlsDictionary;

    /// <summary>
    /// The base deactivation runs first. Only a real close removes this instance from the event
    /// aggregator, so a deactivation with close false keeps the subscription. Any subscription made
    /// elsewhere must be balanced by this unsubscribe.
    /// </summary>
    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);
      if (!close)
        return;
      ServiceProvider.Current.GetExport<IEventAggregator>().Value.Unsubscribe((object) this);
    }

    /// <summary>
    /// Always allowing creation lets the create commands registered below run against this grid.
    /// </summary>
    protected override bool CanCreateObjects() => true;

    /// <summary>
    /// The pane is looked up by the literal key "PropertyGridPane", so that name must match the one
    /// the dock manager registered. The two true arguments are passed as given.
    /// </summary>
    protected override void EnsurePropertyGridVisible()
    {
      DockPaneManagerProvider.Instance.SetPaneVisibility("PropertyGridPane", true, true);
    }

    /// <summary>
    /// Null when there is no document context, so callers of this property must handle a missing
    /// selection manager.
    /// </summary>
    protected override ISelectionManager SelectionManager => this.DocumentContext?.SelectionManager;

    /// <summary>
    /// Registers 19 create commands, each keyed by its localized resource string and bound to one
    /// Create handler. Adding a command here also requires an UnregisterCommand call with the same
    /// resource key in UnregisterCommands.
    /// </summary>
    protected override void RegisterCommands()
    {
      this.AddCreateCommand(Resources.PropertyGrid_New_Cscs, new Action<object>(this.CreateCscsModel));
      this.AddCreateCommand(Resources.PropertyGrid_New_Ellipsoid, new Action<object>(this.CreateEllipsoid));
      this.AddCreateCommand(Resources.PropertyGrid_New_Geoid, new Action<object>(this.CreateGeoidModel));
      this.AddCreateCommand(Resources.PropertyGrid_New_Transformation_Classical2D, new Action<object>(this.CreateTransformationClassical2D));
      this.AddCreateCommand(Resources.PropertyGrid_New_Transformation_Classical3D, new Action<object>(this.CreateTransformationClassical3D));
      this.AddCreateCommand(Resources.PropertyGrid_New_Transformation_OneStep, new Action<object>(this.CreateTransformationOneStep));
      this.AddCreateCommand(Resources.PropertyGrid_New_Transformation_Set, new Action<object>(this.CreateTransformationSet));
      this.AddCreateCommand(Resources.PropertyGrid_New_Transformation_TwoStep, new Action<object>(this.CreateTransformationTwoStep));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_Transverse_Mercator, new Action<object>(this.CreateProjectionTransverseMercator));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_Transverse_Mercator_SRS, new Action<object>(this.CreateProjectionTransverseMercatorSRS));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_UTM, new Action<object>(this.CreateProjectionUtm));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_Lambert, new Action<object>(this.CreateProjectionLambert));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_Lambert2, new Action<object>(this.CreateProjectionLambert2));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_Mercator, new Action<object>(this.CreateProjectionMercator));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_PolarStereographic, new Action<object>(this.CreateProjectionPolarStereographic));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_DoubleStereographic, new Action<object>(this.CreateProjectionDoubleStereographic));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_CassiniSoldner, new Action<object>(this.CreateProjectionCassiniSoldner));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_ObliqueMercator, new Action<object>(this.CreateProjectionObliqueMercator));
      this.AddCreateCommand(Resources.PropertyGrid_New_Projection_RectifiedSkewedOrthometric, new Action<object>(this.CreateProjectionRectifiedSkewedOrthometric));
    }

    /// <summary>
    /// The base unregistration runs first. Commands are then removed one by one using the same
    /// resource strings that RegisterCommands used as keys, so each key in that method must appear
    /// here too.
    /// </summary>
    protected override void UnregisterCommands()
    {
      base.UnregisterCommands();
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Cscs);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Ellipsoid);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Geoid);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Transformation_Classical2D);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Transformation_Classical3D);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Transformation_OneStep);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Transformation_Set);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Transformation_TwoStep);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_Transverse_Mercator);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_Transverse_Mercator_SRS);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_UTM);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_Lambert);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_Lambert2);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_Mercator);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_PolarStereographic);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_DoubleStereographic);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_CassiniSoldner);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_ObliqueMercator);
      CommandProvider.Instance.UnregisterCommand(Resources.PropertyGrid_New_Projection_RectifiedSkewedOrthometric);
    }

    /// <summary>
    /// Builds an empty CSCS model with a generated name. Unlike most handlers below, it shows the
    /// pane before entering create mode.
    /// </summary>
    private void CreateCscsModel(object o)
    {
      this.EnsurePropertyGridVisible();
      CscsModel cscsModel = new CscsModel()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewCSCSModelName()
      };
      this.UpdateCreateMode((IEntity) cscsModel);
    }

    /// <summary>
    /// Starts a new ellipsoid from the WGS84 shape by copying only the semi-major axis and
    /// flattening from Ellipsoid.WGS84Ellipsoid, so the user edits a copy rather than the shared
    /// instance.
    /// </summary>
    private void CreateEllipsoid(object o)
    {
      Ellipsoid entity = new Ellipsoid()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewEllipsoidName()
      };
      entity.SemiMajorAxis = Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
      entity.Flattening = Ellipsoid.WGS84Ellipsoid.Flattening;
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Creates a geoid model that carries only a generated name; all other properties are left at
    /// their defaults.
    /// </summary>
    private void CreateGeoidModel(object o)
    {
      GeoidModel geoidModel = new GeoidModel()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewGeoidModelName()
      };
      this.UpdateCreateMode((IEntity) geoidModel);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Cassini-Soldner parameters are left at their constructor defaults, with no scale set here,
    /// unlike most projection handlers.
    /// </summary>
    private void CreateProjectionCassiniSoldner(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName(),
        ProjectionParam = (IProjectionParam) new CassiniSoldner()
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Every projection handler uses the same projection name generator. Only the parameter object
    /// differs, and here it starts at scale 1.0.
    /// </summary>
    private void CreateProjectionDoubleStereographic(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName(),
        ProjectionParam = (IProjectionParam) new DoubleStereographic()
        {
          Scale = 1.0
        }
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Lambert starts at scale 1.0. This handler shows the pane before entering create mode.
    /// </summary>
    private void CreateProjectionLambert(object o)
    {
      this.EnsurePropertyGridVisible();
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName(),
        ProjectionParam = (IProjectionParam) new Lambert()
        {
          Scale = 1.0
        }
      };
      this.UpdateCreateMode((IEntity) entity);
    }

    /// <summary>
    /// Lambert2 parameters keep their constructor defaults, with no explicit scale.
    /// </summary>
    private void CreateProjectionLambert2(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName(),
        ProjectionParam = (IProjectionParam) new Lambert2()
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// The parameter object is assigned after construction rather than in the initializer. Mercator
    /// parameters keep their own defaults.
    /// </summary>
    private void CreateProjectionMercator(object o)
    {
      this.EnsurePropertyGridVisible();
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName()
      };
      entity.ProjectionParam = (IProjectionParam) new Mercator();
      this.UpdateCreateMode((IEntity) entity);
    }

    /// <summary>
    /// The oblique Mercator is preset to the AlphaC angle kind with a scale of 1.0.
    /// </summary>
    private void CreateProjectionObliqueMercator(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName(),
        ProjectionParam = (IProjectionParam) new ObliqueMercator()
        {
          AngleKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind.AlphaC,
          Scale = 1.0
        }
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Polar stereographic starts at scale 1.0, with all other parameters left at their defaults.
    /// </summary>
    private void CreateProjectionPolarStereographic(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName()
      };
      entity.ProjectionParam = (IProjectionParam) new PolarStereographic()
      {
        Scale = 1.0
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Rectified skewed orthometric uses the same AlphaC angle kind as the oblique Mercator, plus
    /// Rectify set to true and a scale of 1.0.
    /// </summary>
    private void CreateProjectionRectifiedSkewedOrthometric(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName()
      };
      entity.ProjectionParam = (IProjectionParam) new RectifiedSkewedOrthometric()
      {
        AngleKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind.AlphaC,
        Rectify = true,
        Scale = 1.0
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Transverse Mercator starts at scale 1.0.
    /// </summary>
    private void CreateProjectionTransverseMercator(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName()
      };
      entity.ProjectionParam = (IProjectionParam) new TransverseMercator()
      {
        Scale = 1.0
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Besides a scale of 1.0, this variant needs a ShiftRotateScale object. A fresh Helmert2D is
    /// attached so the grid has a non-null instance to edit.
    /// </summary>
    private void CreateProjectionTransverseMercatorSRS(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName()
      };
      entity.ProjectionParam = (IProjectionParam) new TransverseMercatorSRS()
      {
        Scale = 1.0,
        ShiftRotateScale = (IHelmert2D) new Helmert2D()
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Preset to zone 31 in the northern hemisphere. The user changes the zone number and
    /// hemisphere in the grid afterwards.
    /// </summary>
    private void CreateProjectionUtm(object o)
    {
      Projection entity = new Projection()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewProjectionName()
      };
      entity.ProjectionParam = (IProjectionParam) new Utm()
      {
        Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North,
        ZoneNumber = 31
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Passes the localized command caption to the name builder, unlike the 3D handler, which uses
    /// the parameterless overload. The parameters are a default Helmert2D.
    /// </summary>
    private void CreateTransformationClassical2D(object o)
    {
      this.EnsurePropertyGridVisible();
      Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation entity = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation();
      entity.Name = this.ActivePerspective.NameBuilder.CreateNewTransformationName(Resources.PropertyGrid_New_Transformation_Classical2D);
      entity.TransformationParam = (ITransformationParam) new Helmert2D();
      this.UpdateCreateMode((IEntity) entity);
    }

    /// <summary>
    /// Defaults to a Bursa-Wolf Helmert3D with ellipsoidal heights and a scale of 1.0.
    /// </summary>
    private void CreateTransformationClassical3D(object o)
    {
      Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation entity = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation()
      {
        Name = this.ActivePerspective.NameBuilder.CreateNewTransformationName()
      };
      entity.TransformationParam = (ITransformationParam) new Helmert3D()
      {
        HeightKind = HeightKind.Ellipsoidal,
        ModelKind = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind.BursaWolf,
        Scale = 1.0
      };
      this.UpdateCreateMode((IEntity) entity);
      this.EnsurePropertyGridVisible();
    }

    /// <summary>
    /// Registered as a command, but invoking it always throws NotSupportedException with a
    /// localized message, and no entity is created.
    /// </summary>
    private void CreateTransformationOneStep(object o)
    {
      throw new NotSupportedException(Resources.PropertyGrid_New_TrnsformationOneStep_Exception);
    }

    /// <summary>
    /// A new transformation set is marked as user-entered data and defaults to the Classical3D
    /// kind.
    /// </summary>
    private void CreateTransformationSet(object o)
    {
      this.EnsurePropertyGridVisible();
      TransformationSet entity = new TransformationSet();
      entity.Name = this.ActivePerspective.NameBuilder.CreateNewTransformationSetName();
      entity.DataSource = (IDataSource) Alrinor.Sprout.Dom.DataSource.UserEntered;
      entity.TransformationSetKind = Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.Classical3D;
      this.UpdateCreateMode((IEntity) entity);
    }

    /// <summary>
    /// Like the one-step handler, this always throws NotSupportedException with a localized
    /// message.
    /// </summary>
    private void CreateTransformationTwoStep(object o)
    {
      throw new NotSupportedException(Resources.PropertyGrid_New_TrnsformationTwoStep_Exception);
    }

    /// <summary>
    /// Shared final step for every create handler. It turns on create mode and wraps the entity in
    /// a grid item, using its representation for the active perspective. It then loads that item
    /// into the grid and selects it. The change notification uses the literal name
    /// "CreateObjectVisibility", so it must match the bound property's name exactly, or the view
    /// will not refresh.
    /// </summary>
    private void UpdateCreateMode(IEntity entity)
    {
      this.IsCreateObjectMode = true;
      PropertyGridItem propertyGridItem = new PropertyGridItem(entity, entity.Representation(this.ActivePerspective));
      this.UpdateEntities(propertyGridItem);
      this.SelectedItem = propertyGridItem;
      this.NotifyOfPropertyChange("CreateObjectVisibility");
    }
  }
}
