#nullable disable

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
  using System;
  using System.ComponentModel;
  using System.Windows.Input;

  using Caliburn.Micro;

  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Windows.Features;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Windows;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
  using Alrinor.Sprout.Workspace.Project;

  /// <summary>
  /// Provides a view model for creating comparison maps.
  /// </summary>
  internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
  {
    #region Fields

    private readonly string defaultComparisonMapName;
    private readonly DelegateCommand acceptSelectComparisonMapReferenceFlyoutCommand;
    private readonly DelegateCommand cancelSelectComparisonMapReferenceFlyoutCommand;
    private SelectComparisonMapReferenceFlyoutViewModel activeSelectComparisonMapReferenceFlyout;
    private Cursor cursor;
    private IDocumentContext documentContext;
    private IPoint3 firstPoint;
    private bool invertDirection;
    private bool isSelectMeasuredComparisonMapReferenceFlyoutOpen;
    private bool isSelectReferenceComparisonMapReferenceFlyoutOpen;
    private ILayerFactory layerFactory;
    private ProjectPerspective projectPerspective;
    private IPoint3 secondPoint;
    private ComparisonMapViewModel selectedComparisonMapViewModel;
    private ComparisonMapDirectionKind selectedDirectionKind;
    private SelectedFrustum selectedFrustum;
    private double selectedHorizontalPlaneHeight;
    private string selectedMeasuredFeatureId;
    private ComparisonMapReferenceKind selectedMeasuredType;
    private ComparisonMapReferencePlaneKind selectedPlaneMethod;
    private string selectedReferenceFeatureId;
    private ComparisonMapReferenceKind selectedReferenceType;
    private SelectComparisonMapReferenceFlyoutViewModel selectMeasuredComparisonMapReferenceFlyoutViewModel;
    private SelectComparisonMapReferenceFlyoutViewModel selectReferenceComparisonMapReferenceFlyoutViewModel;
    private IPoint3 thirdPoint;
    private EnumViewModel calculationOptionsViewModel;
    private EnumViewModel colorModeViewModel;
    private EnumViewModel directionKindViewModel;
    private Func<ITechnicalPoint, bool> filter;
    private bool hasErrors;
    private EnumViewModel measuredTypeViewModel;
    private EnumViewModel planeMethodViewModel;
    private EnumViewModel referenceTypeViewModel;
    private SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyoutViewModel;

    #endregion Fields

    #region Constructors 

    /// <summary>
    /// Initializes a new instance of the CreateComparisonMapViewModel class.
    /// </summary>
    internal CreateComparisonMapViewModel(CreateObjectConductorViewModel conductor, string commandKey)
      : base(conductor, commandKey)
    {
      this.defaultComparisonMapName = "x";
      // NaN marks the horizontal plane height as not yet set, so no default height is assumed.
      this.selectedHorizontalPlaneHeight = double.NaN;
      this.DisplayName = "YZ6";
      // Both the measured and the reference side start as technical points, so the availability
      // checks that depend on these types have a defined value from construction on.
      this.selectedMeasuredType = ComparisonMapReferenceKind.TechnicalPoint;
      this.selectedReferenceType = ComparisonMapReferenceKind.TechnicalPoint;
      this.acceptSelectComparisonMapReferenceFlyoutCommand = new DelegateCommand(this.OnAcceptSelectComparisonMapReferenceFlyout);
      this.cancelSelectComparisonMapReferenceFlyoutCommand = new DelegateCommand(this.OnCancelSelectComparisonMapReferenceFlyout);
      // The cursor is loaded on the UI thread because WPF cursor objects belong to the dispatcher;
      // the constructor itself may run elsewhere.
      Execute.OnUIThread(this.LoadCursor);
    }

    #endregion Constructors 

    #region Properties

    /// <summary>
    /// Gets the command that accepts the comparison map reference flyout.
    /// </summary>
    public DelegateCommand AcceptSelectComparisonMapReferenceFlyoutCommand
    {
      get { return this.acceptSelectComparisonMapReferenceFlyoutCommand; }
    }

    /// <summary>
    /// Gets the calculation options view model.
    /// </summary>
    public EnumViewModel CalculationOptionsViewModel
    {
      get { return this.calculationOptionsViewModel; }
      private set { this.calculationOptionsViewModel = value; }
    }

    /// <summary>
    /// Gets or sets the calculation type of the selected comparison map.
    /// </summary>
    public ComparisonMapCalculationOptions CalculationType
    {
      get
      {
        var comparisonMap = this.SelectedComparisonMapViewModel;
        if (comparisonMap == null)
        {
          return ComparisonMapCalculationOptions.None;
        }

        return comparisonMap.CalculationOptions;
      }

      set
      {
        // Only ShortestDistance and None are acted on, and only the ShortestDistance bit is
        // toggled, so other flags already set in CalculationOptions are kept. Any other value
        // returns early without raising a change notification. This branch dereferences
        // SelectedComparisonMapViewModel with no null check, unlike the getter, which returns None
        // when no map is selected.
#if OTHER_DOMAIN_VERSION
        if (value == ComparisonMapCalculationOptions.ShortestDistance)
        {
          var comparisonMap = this.SelectedComparisonMapViewModel;
          comparisonMap.CalculationOptions = comparisonMap.CalculationOptions | ComparisonMapCalculationOptions.ShortestDistance;
        }
        else if (value == ComparisonMapCalculationOptions.None)
        {
          var comparisonMap = this.SelectedComparisonMapViewModel;
          comparisonMap.CalculationOptions = comparisonMap.CalculationOptions & ~ComparisonMapCalculationOptions.ShortestDistance;
        }
        else
        {
          return;
        }
#endif

        this.NotifyOfPropertyChange(nameof(this.CalculationType));
      }
    }

    /// <summary>
    /// Gets a value indicating whether the pick point handler can be activated.
    /// </summary>
    public bool CanActivatePickPointHandler
    {
      get
      {
        if (!this.CanShowPlaneMethods)
        {
          return false;
        }

        // Picking plane points needs the plane reference type, and it is refused in image view,
        // where there is no 3D scene to pick from.
#if OTHER_DOMAIN_VERSION
        return InteractionContext.Current.ViewMode != GraphicalViewMode.Image;
#else
        return default;
#endif
      }
    }

    /// <summary>
    /// Gets the command that cancels the comparison map reference flyout.
    /// </summary>
    public DelegateCommand CancelSelectComparisonMapReferenceFlyoutCommand
    {
      get { return this.cancelSelectComparisonMapReferenceFlyoutCommand; }
    }

    /// <summary>
    /// Gets a value indicating whether the selected items can be set as the measured feature.
    /// </summary>
    public bool CanSetSelectedItemsAsMeasuredFeature
    {
      get
      {
        var isMultiSelection = this.DocumentContext?.SelectionManager?.IsMultiSelection ?? false;
        // A multi-selection is accepted only when the measured type allows several references;
        // otherwise exactly one selected item is required.
        if (isMultiSelection && this.IsMultipleComaprisonMapReferenceSupported(this.SelectedMeasuredType, true))
        {
          return true;
        }

        return this.DocumentContext?.SelectionManager?.IsSingleSelection ?? false;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the selected items can be set as the reference feature.
    /// </summary>
    public bool CanSetSelectedItemsAsReferenceFeature
    {
      get
      {
        var selectionManager = this.DocumentContext?.SelectionManager;
        var isMultiSelection = selectionManager != null && selectionManager.IsMultiSelection;
        var isFrustumSelected = selectionManager != null && selectionManager.IsTypeSelected<SelectedFrustum>();

        // A frustum alone cannot serve as the reference feature, but a multi-selection that
        // includes a frustum still falls through to the multi-reference check.
        if (!isMultiSelection && isFrustumSelected)
        {
          return false;
        }

        if (isMultiSelection && this.IsMultipleComaprisonMapReferenceSupported(this.SelectedReferenceType, false))
        {
          return true;
        }

        // Reached with a null manager only when there is no multi-selection, since
        // isMultiSelection is false without a manager.
        if (selectionManager == null)
        {
          return false;
        }

        return selectionManager.IsSingleSelection;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the free plane can be shown.
    /// </summary>
    public bool CanShowFreePlane
    {
      get
      {
        if (!this.CanShowPlaneMethods)
        {
          return false;
        }

        // The free, horizontal and vertical plane editors are mutually exclusive, because each
        // compares SelectedPlaneMethod to a single value, and all are hidden unless the reference
        // is a plane.
        return this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.Free;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the horizontal plane can be shown.
    /// </summary>
    public bool CanShowHorizontalPlane
    {
      get
      {
        if (!this.CanShowPlaneMethods)
        {
          return false;
        }

        return this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.Horizontal;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the measured objects count can be shown.
    /// </summary>
    public bool CanShowMeasuredObjectsCount
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether the plane methods can be shown.
    /// </summary>
    public bool CanShowPlaneMethods
    {
      // CanShowPlaneMethods and CanShowReferenceFeature are exact complements: a plane reference
      // is defined by the plane method instead of a picked feature.
      get { return this.SelectedReferenceType == ComparisonMapReferenceKind.Plane; }
    }

    /// <summary>
    /// Gets a value indicating whether the reference feature can be shown.
    /// </summary>
    public bool CanShowReferenceFeature
    {
      get { return this.SelectedReferenceType != ComparisonMapReferenceKind.Plane; }
    }

    /// <summary>
    /// Gets a value indicating whether the reference objects count can be shown.
    /// </summary>
    public bool CanShowReferenceObjectsCount
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether the reference comparison map reference flyout can be shown.
    /// </summary>
    public bool CanShowSelectReferenceComparisonMapReferenceFlyout
    {
      get
      {
        // Image and frustum references are never chosen through the reference selection flyout.
#if OTHER_DOMAIN_VERSION
        if (this.SelectedReferenceType == ComparisonMapReferenceKind.Image)
        {
          return false;
        }
#endif

#if OTHER_DOMAIN_VERSION
        return this.SelectedReferenceType != ComparisonMapReferenceKind.Frustum;
#else
        return default;
#endif
      }
    }

    /// <summary>
    /// Gets a value indicating whether the minimum segment distance can be shown.
    /// </summary>
    public bool CanShowMinSegmentDistance
    {
      get
      {
        var comparisonMap = this.SelectedComparisonMapViewModel;
        // With no selected map this is false, so the minimum segment distance is hidden. It is
        // shown only for technical point measured data with UseMinSegmentDistance set.
#if OTHER_DOMAIN_VERSION
        var useMinSegmentDistance = comparisonMap != null && comparisonMap.UseMinSegmentDistance;
#endif
#if OTHER_DOMAIN_VERSION
        if (!useMinSegmentDistance)
        {
          return false;
        }
#endif

        return this.SelectedMeasuredType == ComparisonMapReferenceKind.TechnicalPoint;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the vertical plane can be shown.
    /// </summary>
    public bool CanShowVerticalPlane
    {
      get
      {
        if (!this.CanShowPlaneMethods)
        {
          return false;
        }

        return this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.Vertical;
      }
    }

    /// <summary>
    /// Gets the color mode view model.
    /// </summary>
    public EnumViewModel ColorModeViewModel
    {
      get { return this.colorModeViewModel; }
      private set { this.colorModeViewModel = value; }
    }

    /// <summary>
    /// Gets the cursor.
    /// </summary>
    public override Cursor Cursor
    {
      get { return this.cursor; }
    }

    /// <summary>
    /// Gets the default maximum distance of a comparison map.
    /// </summary>
    public double DefaultComparisonMapMaxDistance
    {
      get { return 9.0; }
    }

    /// <summary>
    /// Gets the direction kind view model.
    /// </summary>
    public EnumViewModel DirectionKindViewModel
    {
      get { return this.directionKindViewModel; }
      private set { this.directionKindViewModel = value; }
    }

    /// <summary>
    /// Gets the technical point filter.
    /// </summary>
    public Func<ITechnicalPoint, bool> Filter
    {
      get { return this.filter; }
      private set { this.filter = value; }
    }

    /// <summary>
    /// Gets or sets the first point.
    /// </summary>
    public IPoint3 FirstPoint
    {
      get
      {
        return this.firstPoint;
      }

      set
      {
        // Equals skips the reference, plane display and marker updates when the same point is
        // assigned again, which includes null over null.
        if (Equals(value, this.firstPoint))
        {
          return;
        }

        this.firstPoint = value;
        this.NotifyOfPropertyChange(nameof(this.FirstPoint));
        // The order matters here: the reference is rebuilt from the new point before the plane
        // display and markers are redrawn from it.
        this.UpdateFirstPointComparisonMapReference();
        this.UpdateReferencePlaneDisplay();
        this.UpdatePointMarkers();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether there are errors.
    /// </summary>
    public override bool HasErrors
    {
      get { return this.hasErrors; }
      protected set { this.hasErrors = value; }
    }

    /// <summary>
    /// Gets or sets the distance above which distances are ignored.
    /// </summary>
    public double IgnoreDistancesGreaterThan
    {
      get
      {
        var comparisonMap = this.SelectedComparisonMapViewModel;
        if (comparisonMap == null)
        {
          return double.NaN;
        }

#if OTHER_DOMAIN_VERSION
        return comparisonMap.IgnoreDistancesGreaterThan;
#else
        return default;
#endif
      }

      set
      {
        // Unlike the getter, which returns NaN when no comparison map is selected, the setter
        // assumes a selected map. Equals is used rather than == so that NaN set over NaN counts as
        // unchanged and raises no notification.
#if OTHER_DOMAIN_VERSION
        if (this.SelectedComparisonMapViewModel.IgnoreDistancesGreaterThan.Equals(value))
        {
          return;
        }
#endif

#if OTHER_DOMAIN_VERSION
        this.SelectedComparisonMapViewModel.IgnoreDistancesGreaterThan = value;
#endif
        this.NotifyOfPropertyChange(nameof(this.IgnoreDistancesGreaterThan));
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the direction is inverted.
    /// </summary>
    public bool InvertDirection
    {
      get
      {
        return this.invertDirection;
      }

      set
      {
        if (this.invertDirection == value)
        {
          return;
        }

        this.invertDirection = value;
        this.NotifyOfPropertyChange(nameof(this.InvertDirection));
        // Inverting flips the direction derived from all three points, so every point reference is
        // rebuilt before the plane display is refreshed.
        this.UpdateFirstPointComparisonMapReference();
        this.UpdateSecondPointComparisonMapReference();
        this.UpdateThirdPointComparisonMapReference();
        this.UpdateReferencePlaneDisplay();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the inspection direction can be selected.
    /// </summary>
    public bool IsSelectInspectionDirectionEnabled
    {
      get
      {
        // The inspection direction is fixed by horizontal and vertical planes; it is selectable
        // for a free plane and for every non-plane reference.
        if (this.SelectedReferenceType != ComparisonMapReferenceKind.Plane)
        {
          return true;
        }

        return this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.Free;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the measured comparison map reference flyout is open.
    /// </summary>
    public bool IsSelectMeasuredComparisonMapReferenceFlyoutOpen
    {
      get
      {
        return this.isSelectMeasuredComparisonMapReferenceFlyoutOpen;
      }

      set
      {
        // Returning on an unchanged value avoids a redundant notification when the flyout binding
        // writes the same state back.
        if (Equals(this.isSelectMeasuredComparisonMapReferenceFlyoutOpen, value))
        {
          return;
        }

        this.isSelectMeasuredComparisonMapReferenceFlyoutOpen = value;
        this.NotifyOfPropertyChange(nameof(this.IsSelectMeasuredComparisonMapReferenceFlyoutOpen));
      }
    }

    #endregion Properties
  }
}
