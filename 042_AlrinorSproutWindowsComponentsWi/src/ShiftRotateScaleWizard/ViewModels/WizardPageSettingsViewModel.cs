/*
 * Drives the settings page of the shift/rotate/scale wizard, where the user picks a transformation
 * type and a method, and then chooses how shift, rotation and scale are each obtained, with the
 * offered choices filtered by the method. Most selections are stored in the shared
 * ShiftRotateScaleWizardContext and pushed to a TransformationParametersViewModel wrapper built
 * around the context's Helmert parameter model, and most of them then refresh the context's
 * summary through GetDetails. Four flyouts compute rotation, scale or shift, or pick a rotation
 * origin. Their view models are created on first activation and are opened and closed through
 * Caliburn's IActivate and IDeactivate by paired accept and cancel commands. On activation a tree
 * of eligible local-grid points is built once, and CanGoNext turns validation on and passes only
 * when that tree has children or the context holds IFC models or features.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Windows.Input;

  using Caliburn.Micro;

  using Alrinor.Sprout.ComponentModel.Validation;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Bim;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
  using Alrinor.Sprout.Windows.Components.Wizards.Properties;
  using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
  using Alrinor.Sprout.Windows.UserControls.Wizard;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace.Project;

  using Helmert3DViewModel = Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.Helmert3DViewModel;
  using HelmertXYHViewModel = Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.HelmertXYHViewModel;
  using TransformationParamViewModel = Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.TransformationParamViewModel;

  using NodeViewModel = Alrinor.Sprout.Windows.ViewModels.NodeViewModel;

  /// <summary>
  /// The welcome wizard page of the shift rotate scale wizard.
  /// </summary>
  public sealed class WizardPageSettingsViewModel : WizardPageViewModelBase
  {
    #region Fields

    /// <summary>
    /// Root node labelled with the Points resource; its children are filled with one node per
    /// abstract point the first time the page is activated, and the validation rule reads them
    /// through PointsNodeChildrenView.
    /// </summary>
    private readonly NodeViewModel<BaseViewModel> pointsNode;

    /// <summary>
    /// Supply the raw ParameterComputationKind values; the public *ComputationKindValues lists
    /// filter them by the current method each time they are read.
    /// </summary>
    private readonly EnumViewModel rotationComputationKindEnumViewModel;
    private readonly EnumViewModel scaleComputationKindEnumViewModel;
    private readonly EnumViewModel shiftComputationKindEnumViewModel;

    /// <summary>
    /// Bound open state of the four flyouts; set from ActivateFlyout when opening and from
    /// DeactivateFlyout when closing.
    /// </summary>
    private bool isComputeRotationFlyoutOpen;
    private bool isComputeScaleFlyoutOpen;
    private bool isComputeShiftFlyoutOpen;
    private bool isSelectRotationOriginFlyoutOpen;

    /// <summary>
    /// The rotation, scale and shift kinds live only in this page; the method and transformation
    /// type are kept in the wizard context instead.
    /// </summary>
    private ParameterComputationKind selectedRotationComputationKind;
    /// <summary>
    /// Reset to null whenever ResetTransformationParameters runs while the method is PointPairs,
    /// and otherwise set only by accepting the origin flyout.
    /// </summary>
    private ITechnicalPoint selectedRotationOrigin;
    private ParameterComputationKind selectedScaleComputationKind;
    private ParameterComputationKind selectedShiftComputationKind;

    private readonly ICommand acceptComputeRotationFlyoutCommand;
    private readonly ICommand acceptComputeScaleFlyoutCommand;
    private readonly ICommand acceptComputeShiftFlyoutCommand;
    private readonly ICommand acceptSelectRotationOriginFlyoutCommand;
    private readonly ICommand cancelComputeRotationFlyoutCommand;
    private readonly ICommand cancelComputeScaleFlyoutCommand;
    private readonly ICommand cancelComputeShiftFlyoutCommand;
    private readonly ICommand cancelSelectRotationOriginFlyoutCommand;

    /// <summary>
    /// Null until OnActivate creates them, so opening a flyout before the first activation leaves
    /// its open flag false.
    /// </summary>
    private ComputeRotationFlyoutViewModel computeRotationFlyoutViewModel;
    private ComputeScaleFlyoutViewModel computeScaleFlyoutViewModel;
    private ComputeShiftFlyoutViewModel computeShiftFlyoutViewModel;
    private SelectTechnicalPointFlyoutViewModel selectRotationOriginFlyoutViewModel;

    private readonly EnumViewModel shiftRotateScaleKindEnumViewModel;
    private readonly ShiftRotateScaleWizardContext shiftRotateScaleWizardContext;
    private readonly EnumViewModel transformationComputationKindEnumViewModel;

    /// <summary>
    /// Either a HelmertXYHParametersViewModel or a Helmert3DParametersViewModel, chosen by
    /// InitializeTransformationParametersSettings; it receives every kind, origin and flyout result
    /// chosen on this page.
    /// </summary>
    private TransformationParametersViewModel transformationParametersViewModel;

    private readonly DomainItemViewModelContext viewModelContext;

    #endregion

    #region Constructors and Destructor

    /// <summary>
    /// The points node is built before the null check, so a null context still throws
    /// ArgumentNullException, but only after that allocation.
    /// </summary>
    public WizardPageSettingsViewModel(ShiftRotateScaleWizardContext shiftRotateScaleWizardContext)
    {
      this.pointsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Wizard_ShiftRotateScale_Points), Array.Empty<string>());

      if (shiftRotateScaleWizardContext == null)
      {
        throw new ArgumentNullException(nameof(shiftRotateScaleWizardContext));
      }

      this.shiftRotateScaleWizardContext = shiftRotateScaleWizardContext;

      // Context handed to TechnicalPointSelectorViewModel when the point tree is built in
      // OnActivate.
      this.viewModelContext = shiftRotateScaleWizardContext.ToViewModelContext();

      this.DisplayName = Resources.Wizard_ShiftRotateScale_MethodPage_DisplayName;

      // All three parameter-kind lists use the same enum and the same UserDefined argument; what
      // each one offers comes from the DisplayFilter methods, not from these instances.
      this.rotationComputationKindEnumViewModel = new EnumViewModel(typeof(ParameterComputationKind), ParameterComputationKind.UserDefined);
      this.scaleComputationKindEnumViewModel = new EnumViewModel(typeof(ParameterComputationKind), ParameterComputationKind.UserDefined);
      this.shiftComputationKindEnumViewModel = new EnumViewModel(typeof(ParameterComputationKind), ParameterComputationKind.UserDefined);

      this.shiftRotateScaleKindEnumViewModel = new EnumViewModel(typeof(ShiftRotateScaleKind), ShiftRotateScaleKind.UserDefined);
      // Starts from the context's current transformation type, so the bound selection matches what
      // the context already holds.
      this.transformationComputationKindEnumViewModel = new EnumViewModel(typeof(TransformationComputationKind), this.ShiftRotateScaleWizardContext.TransformationComputationKind);

      this.acceptComputeRotationFlyoutCommand = new DelegateCommand(this.OnAcceptComputeRotationFlyout);
      this.cancelComputeRotationFlyoutCommand = new DelegateCommand(this.OnCancelComputeRotationFlyout);

      this.acceptComputeScaleFlyoutCommand = new DelegateCommand(this.OnAcceptComputeScaleFlyout);
      this.cancelComputeScaleFlyoutCommand = new DelegateCommand(this.OnCancelComputeScaleFlyout);

      this.acceptComputeShiftFlyoutCommand = new DelegateCommand(this.OnAcceptComputeShiftFlyout);
      this.cancelComputeShiftFlyoutCommand = new DelegateCommand(this.OnCancelComputeShiftFlyout);

      this.acceptSelectRotationOriginFlyoutCommand = new DelegateCommand(this.OnAcceptSelectRotationOriginFlyout);
      this.cancelSelectRotationOriginFlyoutCommand = new DelegateCommand(this.OnCancelSelectRotationOriginFlyout);

      // Must run last, after the context field is set and the enum view models exist, because it
      // reads the context and then pushes the current selections into the new parameters wrapper;
      // an unsupported parameter model makes the constructor throw NotSupportedException.
      this.InitializeTransformationParametersSettings();
    }

    #endregion

    #region Public Properties

    public ICommand AcceptComputeRotationFlyoutCommand
    {
      get
      {
        return this.acceptComputeRotationFlyoutCommand;
      }
    }

    public ICommand AcceptComputeScaleFlyoutCommand
    {
      get
      {
        return this.acceptComputeScaleFlyoutCommand;
      }
    }

    public ICommand AcceptComputeShiftFlyoutCommand
    {
      get
      {
        return this.acceptComputeShiftFlyoutCommand;
      }
    }

    public ICommand AcceptSelectRotationOriginFlyoutCommand
    {
      get
      {
        return this.acceptSelectRotationOriginFlyoutCommand;
      }
    }

    public ICommand CancelComputeRotationFlyoutCommand
    {
      get
      {
        return this.cancelComputeRotationFlyoutCommand;
      }
    }

    public ICommand CancelComputeScaleFlyoutCommand
    {
      get
      {
        return this.cancelComputeScaleFlyoutCommand;
      }
    }

    public ICommand CancelComputeShiftFlyoutCommand
    {
      get
      {
        return this.cancelComputeShiftFlyoutCommand;
      }
    }

    public ICommand CancelSelectRotationOriginFlyoutCommand
    {
      get
      {
        return this.cancelSelectRotationOriginFlyoutCommand;
      }
    }

    public ComputeRotationFlyoutViewModel ComputeRotationFlyoutViewModel
    {
      get
      {
        return this.computeRotationFlyoutViewModel;
      }

      private set
      {
        this.computeRotationFlyoutViewModel = value;
      }
    }

    public ComputeScaleFlyoutViewModel ComputeScaleFlyoutViewModel
    {
      get
      {
        return this.computeScaleFlyoutViewModel;
      }

      private set
      {
        this.computeScaleFlyoutViewModel = value;
      }
    }

    public ComputeShiftFlyoutViewModel ComputeShiftFlyoutViewModel
    {
      get
      {
        return this.computeShiftFlyoutViewModel;
      }

      private set
      {
        this.computeShiftFlyoutViewModel = value;
      }
    }

    /// <summary>
    /// Each flag setter raises a notification only on an actual change, so setting the same value
    /// twice does not disturb the bound flyout.
    /// </summary>
    public bool IsComputeRotationFlyoutOpen
    {
      get
      {
        return this.isComputeRotationFlyoutOpen;
      }

      set
      {
        if (this.isComputeRotationFlyoutOpen != value)
        {
          this.isComputeRotationFlyoutOpen = value;
          this.NotifyOfPropertyChange(nameof(this.IsComputeRotationFlyoutOpen));
        }
      }
    }

    public bool IsComputeScaleFlyoutOpen
    {
      get
      {
        return this.isComputeScaleFlyoutOpen;
      }

      set
      {
        if (this.isComputeScaleFlyoutOpen != value)
        {
          this.isComputeScaleFlyoutOpen = value;
          this.NotifyOfPropertyChange(nameof(this.IsComputeScaleFlyoutOpen));
        }
      }
    }

    public bool IsComputeShiftFlyoutOpen
    {
      get
      {
        return this.isComputeShiftFlyoutOpen;
      }

      set
      {
        if (this.isComputeShiftFlyoutOpen != value)
        {
          this.isComputeShiftFlyoutOpen = value;
          this.NotifyOfPropertyChange(nameof(this.IsComputeShiftFlyoutOpen));
        }
      }
    }

    /// <summary>
    /// These derived flags carry no backing field; the kind setters raise their notifications by
    /// hand right after changing the underlying kind.
    /// </summary>
    public bool IsRotationUserDefined
    {
      get
      {
        return this.selectedRotationComputationKind == ParameterComputationKind.UserDefined;
      }
    }

    public bool IsScaleUserDefined
    {
      get
      {
        return this.selectedScaleComputationKind == ParameterComputationKind.UserDefined;
      }
    }

    public bool IsSelectRotationOriginFlyoutOpen
    {
      get
      {
        return this.isSelectRotationOriginFlyoutOpen;
      }

      set
      {
        if (this.isSelectRotationOriginFlyoutOpen != value)
        {
          this.isSelectRotationOriginFlyoutOpen = value;
          this.NotifyOfPropertyChange(nameof(this.IsSelectRotationOriginFlyoutOpen));
        }
      }
    }

    public bool IsShiftUserDefined
    {
      get
      {
        return this.selectedShiftComputationKind == ParameterComputationKind.UserDefined;
      }
    }

    /// <summary>
    /// True only while the wizard method is UserDefined; every DisplayFilter method keys on this
    /// flag.
    /// </summary>
    public bool IsUserEntered
    {
      get
      {
        return this.ShiftRotateScaleWizardContext.ShiftRotateScaleKind == ShiftRotateScaleKind.UserDefined;
      }
    }

    /// <summary>
    /// Always true for this page, whatever the method or selections.
    /// </summary>
    public override bool IsWelcomePage
    {
      get
      {
        return true;
      }
    }

    public OrdinateProvider OrdinateProvider
    {
      get
      {
        return this.ShiftRotateScaleWizardContext.OrdinateProvider;
      }
    }

    public NodeViewModel PointsNode
    {
      get
      {
        return this.pointsNode;
      }
    }

    /// <summary>
    /// Validated by the single rule in GetValidationRules, so an empty children view is what marks
    /// this page as invalid.
    /// </summary>
    public Alrinor.Sprout.Windows.ViewModels.INodeViewModelCollectionView PointsNodeChildrenView
    {
      get
      {
        return this.PointsNode.Children.ChildrenView;
      }
    }

    /// <summary>
    /// Builds a fresh filtered list on each read; a Refresh after a method change therefore gives
    /// the bound combo box the options for the new method. Here the enum value is cast before it is
    /// passed, while the scale and shift lists pass the object as is.
    /// </summary>
    public IList<EnumValue> RotationComputationKindValues
    {
      get
      {
        var values = this.rotationComputationKindEnumViewModel.Values;
        var filteredValues = values.Where(ev => this.DisplayFilterRotationComputationKind((ParameterComputationKind)ev.Value)).ToList();
        return filteredValues;
      }
    }

    public IList<EnumValue> ScaleComputationKindValues
    {
      get
      {
        var values = this.scaleComputationKindEnumViewModel.Values;
        var filteredValues = values.Where(ev => this.DisplayFilterScaleComputationKind(ev.Value)).ToList();
        return filteredValues;
      }
    }

    public ParameterComputationKind SelectedRotationComputationKind
    {
      get
      {
        return this.selectedRotationComputationKind;
      }

      set
      {
        // The order matters: the wrapper is updated first, with the current method and origin, so
        // that the change notifications and the summary that follow already reflect the new kind.
        if (!object.Equals(this.selectedRotationComputationKind, value))
        {
          this.selectedRotationComputationKind = value;

          if (this.TransformationParametersViewModel != null)
          {
            // Also runs when EnsureValidRotationComputationKind corrects the kind after a method
            // change, so the wrapper picks up the corrected value as well.
            this.TransformationParametersViewModel.UpdateByRotationComputationKind(
              this.selectedRotationComputationKind,
              this.SelectedShiftRotateScaleKind,
              this.SelectedRotationOrigin);
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedRotationComputationKind));
          this.NotifyOfPropertyChange(nameof(this.IsRotationUserDefined));

          this.ShiftRotateScaleWizardContext.UpdateInfo(this.GetDetails());
        }
      }
    }

    public ITechnicalPoint SelectedRotationOrigin
    {
      get
      {
        return this.selectedRotationOrigin;
      }

      private set
      {
        // The setter is private; the origin changes only through the origin flyout or through a
        // reset for the PointPairs method.
        if (!Equals(this.selectedRotationOrigin, value))
        {
          this.selectedRotationOrigin = value;

          this.NotifyOfPropertyChange(nameof(this.SelectedRotationOrigin));
        }
      }
    }

    public ParameterComputationKind SelectedScaleComputationKind
    {
      get
      {
        return this.selectedScaleComputationKind;
      }

      set
      {
        if (!Equals(this.selectedScaleComputationKind, value))
        {
          this.selectedScaleComputationKind = value;

          if (this.TransformationParametersViewModel != null)
          {
            // Unlike rotation, the scale update takes no origin, only the kind and the current
            // method.
            this.TransformationParametersViewModel.UpdateByScaleComputationKind(
              this.selectedScaleComputationKind,
              this.SelectedShiftRotateScaleKind);
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedScaleComputationKind));
          this.NotifyOfPropertyChange(nameof(this.IsScaleUserDefined));

          this.ShiftRotateScaleWizardContext.UpdateInfo(this.GetDetails());
        }
      }
    }

    public ParameterComputationKind SelectedShiftComputationKind
    {
      get
      {
        return this.selectedShiftComputationKind;
      }

      set
      {
        if (!object.Equals(this.selectedShiftComputationKind, value))
        {
          this.selectedShiftComputationKind = value;

          if (this.TransformationParametersViewModel != null)
          {
            // The shift update needs only the kind; this setter does not refresh the context
            // summary, because shift does not appear in GetDetails.
            this.TransformationParametersViewModel.UpdateByShiftComputationKind(this.selectedShiftComputationKind);
          }

          this.NotifyOfPropertyChange(nameof(this.SelectedShiftComputationKind));
          this.NotifyOfPropertyChange(nameof(this.IsShiftUserDefined));
        }
      }
    }

    public ShiftRotateScaleKind SelectedShiftRotateScaleKind
    {
      get
      {
        return this.ShiftRotateScaleWizardContext.ShiftRotateScaleKind;
      }

      set
      {
        // The method is stored in the context, not in this page, so other pages that read
        // ShiftRotateScaleKind see the change at once.
        if (!Equals(this.ShiftRotateScaleWizardContext.ShiftRotateScaleKind, value))
        {
          this.ShiftRotateScaleWizardContext.ShiftRotateScaleKind = value;

          // Runs before the kinds are checked: for PointPairs it clears the rotation origin and
          // resets the wrapper for the new method, and any kind corrected by the Ensure calls then
          // reaches the wrapper through its own setter.
          this.ResetTransformationParameters();

          this.EnsureValidRotationComputationKind();
          this.EnsureValidScaleComputationKind();
          this.EnsureValidShiftComputationKind();

          // Switched off so the fresh method does not show errors straight away; CanGoNext
          // switches validation back on when the user tries to advance.
          this.ValidationContext.DisableValidation();

          this.ShiftRotateScaleWizardContext.UpdateInfo(this.GetDetails());

          // Caliburn's Refresh raises a change notification for every property, so the filtered
          // value lists and the IsUserEntered and Is*UserDefined flags are read again by the view.
          this.Refresh();
        }
      }
    }

    public TransformationComputationKind SelectedTransformationComputationKind
    {
      get
      {
        return this.ShiftRotateScaleWizardContext.TransformationComputationKind;
      }

      set
      {
        if (!Equals(this.ShiftRotateScaleWizardContext.TransformationComputationKind, value))
        {
          this.ShiftRotateScaleWizardContext.TransformationComputationKind = value;

          // The context re-initialises its parameter model first, so the rebuild below wraps the
          // model as that call leaves it, and the previous wrapper is replaced rather than
          // updated.
          this.ShiftRotateScaleWizardContext.InitializeTransformationParameters();

          this.InitializeTransformationParametersSettings();

          // Here Refresh comes before UpdateInfo, the reverse of the method setter; both orders
          // give the same summary, because GetDetails reads only the context and the selected
          // kinds.
          this.Refresh();

          this.ShiftRotateScaleWizardContext.UpdateInfo(this.GetDetails());
        }
      }
    }

    public SelectTechnicalPointFlyoutViewModel SelectRotationOriginFlyoutViewModel
    {
      get
      {
        return this.selectRotationOriginFlyoutViewModel;
      }

      private set
      {
        this.selectRotationOriginFlyoutViewModel = value;
      }
    }

    public IList<EnumValue> ShiftComputationKindValues
    {
      get
      {
        var values = this.shiftComputationKindEnumViewModel.Values;
        var filteredValues = values.Where(ev => this.DisplayFilterShiftComputationKind(ev.Value)).ToList();
        return filteredValues;
      }
    }

    public EnumViewModel ShiftRotateScaleKindEnumViewModel
    {
      get
      {
        return this.shiftRotateScaleKindEnumViewModel;
      }
    }

    public ShiftRotateScaleWizardContext ShiftRotateScaleWizardContext
    {
      get
      {
        return this.shiftRotateScaleWizardContext;
      }
    }

    public EnumViewModel TransformationComputationKindEnumViewModel
    {
      get
      {
        return this.transformationComputationKindEnumViewModel;
      }
    }

    public TransformationParametersViewModel TransformationParametersViewModel
    {
      get
      {
        return this.transformationParametersViewModel;
      }

      private set
      {
        this.transformationParametersViewModel = value;
      }
    }

    /// <summary>
    /// Returns the Current member of the context's unit settings at the time of each read, not a
    /// value cached when the page was built.
    /// </summary>
    public IUnitSettings UnitSettings
    {
      get
      {
        return this.ShiftRotateScaleWizardContext.UnitSettings.Current;
      }
    }

    private DomainItemViewModelContext ViewModelContext
    {
      get
      {
        return this.viewModelContext;
      }
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Validation is enabled before errors are read, so a page whose validation was turned off by a
    /// method change or an origin pick still blocks Next when its single rule fails.
    /// </summary>
    public override bool CanGoNext()
    {
      this.ValidationContext.EnableValidation();

      return this.ValidationContext.HasAnyErrors == false;
    }

    public override IEnumerable<ValidationRuleContainer> GetValidationRules()
    {
      // A single rule: errors from ValidatePointsNode are reported against PointsNodeChildrenView.
      yield return ValidationRuleContainer.Simple(this, () => this.PointsNodeChildrenView, this.ValidatePointsNode);
    }

    /// <summary>
    /// The open flag becomes true only if the flyout view model exists and implements IActivate;
    /// before OnActivate has created it, the flag stays false.
    /// </summary>
    public void OnOpenComputeRotationFlyout()
    {
      this.IsComputeRotationFlyoutOpen = ActivateFlyout(this.ComputeRotationFlyoutViewModel);
    }

    public void OnOpenComputeScaleFlyout()
    {
      this.IsComputeScaleFlyoutOpen = ActivateFlyout(this.ComputeScaleFlyoutViewModel);
    }

    public void OnOpenComputeShiftFlyout()
    {
      this.IsComputeShiftFlyoutOpen = ActivateFlyout(this.ComputeShiftFlyoutViewModel);
    }

    public void OnOpenSelectRotationOriginFlyout()
    {
      this.IsSelectRotationOriginFlyoutOpen = ActivateFlyout(this.SelectRotationOriginFlyoutViewModel);
    }

    #endregion

    #region Methods

    protected override void OnActivate()
    {
      base.OnActivate();

      // The tree is built only while it has no children, so activating the page again keeps the
      // existing nodes and their state.
      if (this.pointsNode.Children.Count == 0)
      {
        // Keeps the technical points that pass PointFilter and groups them by abstract point,
        // comparing abstract points by entity id. Each key maps to the set of technical points
        // that share it, so for example two local-grid observations of one abstract point become a
        // single key whose set holds both.
        var technicalPoints = Alrinor.Sprout.Dom.DomExtensions.ToEntityDictionary(this.ShiftRotateScaleWizardContext.Entities.OfType<TechnicalPoint>()
          .Where(PointFilter).GroupBy(item => item.AbstractPoint, EntityIdComparer<IAbstractPoint>.Instance),
          g => g.Key, g => (ISet<TechnicalPoint>)new EntitySet<TechnicalPoint>(g));

        // Abstract points are sorted by PointId, and any point for which CreateNodeViewModel
        // returns null is dropped, so the child count can be lower than the number of keys.
        this.pointsNode.Children.AddRange(technicalPoints.Keys.OrderBy(p => p.PointId).Select(ap => TechnicalPointSelectorViewModel.CreateNodeViewModel(this.ViewModelContext, ap, technicalPoints, this.ShiftRotateScaleWizardContext.CoordinateOrder, this.ShiftRotateScaleWizardContext.Perspective)).WhereNotNull());
      }

      if (this.ComputeRotationFlyoutViewModel == null)
      {
        this.ComputeRotationFlyoutViewModel = new ComputeRotationFlyoutViewModel(this.ShiftRotateScaleWizardContext.DocumentContext);
      }

      if (this.ComputeScaleFlyoutViewModel == null)
      {
        this.ComputeScaleFlyoutViewModel = new ComputeScaleFlyoutViewModel(this.ShiftRotateScaleWizardContext.DocumentContext);
      }

      if (this.ComputeShiftFlyoutViewModel == null)
      {
        this.ComputeShiftFlyoutViewModel = new ComputeShiftFlyoutViewModel(this.ShiftRotateScaleWizardContext.DocumentContext);
      }

      if (this.SelectRotationOriginFlyoutViewModel == null)
      {
        // The origin picker accepts only points that have XY and a local-grid position in the
        // context's current perspective; the perspective is read each time the filter runs, not
        // when the flyout is created.
        this.SelectRotationOriginFlyoutViewModel = new SelectTechnicalPointFlyoutViewModel(tp => tp.HasXY() && ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.ShiftRotateScaleWizardContext.Perspective));
      }

      // Summary and Refresh run on every activation, not only the first, so returning to the page
      // shows the context's current state.
      this.ShiftRotateScaleWizardContext.UpdateInfo(this.GetDetails());

      this.Refresh();
    }

    /// <summary>
    /// Returns true only when the object implements Caliburn's IActivate and has been activated; a
    /// null object or a view model without that interface gives false, which keeps the matching
    /// flyout closed.
    /// </summary>
    private static bool ActivateFlyout(object obj)
    {
      var flyout = obj as IActivate;
      if (flyout != null)
      {
        flyout.Activate();
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns false in both branches, so callers can assign the result straight to the open flag;
    /// Deactivate(true) asks Caliburn to close the flyout, not merely to deactivate it.
    /// </summary>
    private static bool DeactivateFlyout(object obj)
    {
      var flyout = obj as IDeactivate;
      if (flyout != null)
      {
        flyout.Deactivate(true);
        return false;
      }

      return false;
    }

    /// <summary>
    /// A technical point is kept only if it has a non-empty point id, a position with a CRS, a
    /// local-grid position and XY values; the checks run in that order and the first one that fails
    /// returns false.
    /// </summary>
    private static bool PointFilter(object technicalPoint)
    {
      // The direct cast throws InvalidCastException for anything that is not an ITechnicalPoint;
      // the only caller passes TechnicalPoint entities.
      var point = (ITechnicalPoint)technicalPoint;
      if (string.IsNullOrEmpty(point.PointId()))
      {
        return false;
      }

      var p = point.Position;
      var crs = p != null ? p.CRS : null;
      if (crs == null)
      {
        return false;
      }

      if (!p.IsLocalGrid())
      {
        return false;
      }

      return p.HasXY();
    }

    /// <summary>
    /// Example: with the UserDefined method, rotation offers UserDefined and ByPoints; with any
    /// other method it offers ByPoints and None. ByDistance and any value not named here are never
    /// offered.
    /// </summary>
    private bool DisplayFilterRotationComputationKind(object o)
    {
      var computationKind = (ParameterComputationKind)o;
      switch (computationKind)
      {
        case ParameterComputationKind.UserDefined:
          return this.IsUserEntered;
        case ParameterComputationKind.ByPoints:
          return true;
        case ParameterComputationKind.None:
          return !this.IsUserEntered;
        case ParameterComputationKind.ByDistance:
          return false;
      }

      return false;
    }

    /// <summary>
    /// Scale differs from rotation only in ByDistance, which appears together with UserDefined
    /// under the UserDefined method; with any other method the list is ByPoints and None.
    /// </summary>
    private bool DisplayFilterScaleComputationKind(object o)
    {
      var computationKind = (ParameterComputationKind)o;
      switch (computationKind)
      {
        case ParameterComputationKind.UserDefined:
          return this.IsUserEntered;
        case ParameterComputationKind.ByPoints:
          return true;
        case ParameterComputationKind.None:
          return !this.IsUserEntered;
        case ParameterComputationKind.ByDistance:
          return this.IsUserEntered;
      }

      return false;
    }

    /// <summary>
    /// Shift never offers None or ByDistance, so under a method other than UserDefined the only
    /// choice left is ByPoints.
    /// </summary>
    private bool DisplayFilterShiftComputationKind(object o)
    {
      var computationKind = (ParameterComputationKind)o;
      switch (computationKind)
      {
        case ParameterComputationKind.UserDefined:
          return this.IsUserEntered;
        case ParameterComputationKind.ByPoints:
          return true;
        case ParameterComputationKind.None:
          return false;
        case ParameterComputationKind.ByDistance:
          return false;
      }

      return false;
    }

    /// <summary>
    /// If the current kind is not allowed under the new method, it is replaced by the first allowed
    /// value in enum order and the change goes through the public setter; if no value is allowed,
    /// the kind is left as it is.
    /// </summary>
    private void EnsureValidRotationComputationKind()
    {
      var filteredValues = this.RotationComputationKindValues;
      var defaultEnumValue = filteredValues != null ? filteredValues.FirstOrDefault() : null;

      // For example, switching from the UserDefined method to another one hides UserDefined, so a
      // rotation kind of UserDefined becomes whichever of ByPoints and None comes first in the
      // enum.
      if (defaultEnumValue != null && !this.DisplayFilterRotationComputationKind((ParameterComputationKind)this.SelectedRotationComputationKind))
      {
        this.SelectedRotationComputationKind = (ParameterComputationKind)defaultEnumValue.Value;
      }
    }

    private void EnsureValidScaleComputationKind()
    {
      var filteredValues = this.ScaleComputationKindValues;
      var defaultEnumValue = filteredValues != null ? filteredValues.FirstOrDefault() : null;

      if (defaultEnumValue != null && !this.DisplayFilterScaleComputationKind(this.SelectedScaleComputationKind))
      {
        this.SelectedScaleComputationKind = (ParameterComputationKind)defaultEnumValue.Value;
      }
    }

    private void EnsureValidShiftComputationKind()
    {
      var filteredValues = this.ShiftComputationKindValues;
      EnumValue defaultEnumValue = filteredValues != null ? filteredValues.FirstOrDefault() : null;

      if (defaultEnumValue != null && !this.DisplayFilterShiftComputationKind(this.SelectedShiftComputationKind))
      {
        this.SelectedShiftComputationKind = (ParameterComputationKind)defaultEnumValue.Value;
      }
    }

    /// <summary>
    /// Keys are localized labels and values are either translated enum names or counts. For
    /// example, with the PointPairs method, three technical points, one IFC model and two features,
    /// the summary holds Type, Method, Rotation, Scale, Points = 3 and Features = 3.
    /// </summary>
    private Dictionary<string, object> GetDetails()
    {
      var result = new Dictionary<string, object>
                       {
                         {
                           Resources.Wizard_ShiftRotateScale_Type,
                           EnumTranslationProvider.GetTranslation(this.SelectedTransformationComputationKind)
                         },
                         {
                           Resources.Wizard_ShiftRotateScale_Method,
                           EnumTranslationProvider.GetTranslation(this.SelectedShiftRotateScaleKind)
                         }
                       };

      // Rotation and scale kinds are listed only for the PointPairs method; shift is never listed.
      if (this.SelectedShiftRotateScaleKind == ShiftRotateScaleKind.PointPairs)
      {
        result.Add(Resources.Wizard_ShiftRotateScale_Rotation, EnumTranslationProvider.GetTranslation(this.SelectedRotationComputationKind));
        result.Add(Resources.Wizard_ShiftRotateScale_Scale, EnumTranslationProvider.GetTranslation(this.SelectedScaleComputationKind));
      }

      // Counts every technical point in the context, including points that PointFilter keeps out
      // of the tree.
      result.Add(Resources.Wizard_ShiftRotateScale_Points, this.ShiftRotateScaleWizardContext.Entities.OfType<ITechnicalPoint>().Count());
      result.Add(Resources.Wizard_ShiftRotateScale_Features, this.ShiftRotateScaleWizardContext.Entities.OfType<IIfcModel>().Count() + this.ShiftRotateScaleWizardContext.Entities.OfType<IFeature>().Count());

      return result;
    }

    private void InitializeTransformationParametersSettings()
    {
      // The wrapper type follows the runtime type of the context's parameter model: the XYH model
      // gives the XYH wrapper and the 3D model gives the 3D wrapper.
      var transformationParamViewModel = this.ShiftRotateScaleWizardContext.TransformationParamViewModel;

      // XYH Shift and Rotate
      if (transformationParamViewModel is HelmertXYHViewModel)
      {
        this.TransformationParametersViewModel = new HelmertXYHParametersViewModel(this.ShiftRotateScaleWizardContext, (HelmertXYHViewModel)transformationParamViewModel);
      }

        // XYZ Shift, rotation and scale
      else if (transformationParamViewModel is Helmert3DViewModel)
      {
        this.TransformationParametersViewModel = new Helmert3DParametersViewModel(this.ShiftRotateScaleWizardContext, (Helmert3DViewModel)transformationParamViewModel);
      }
      else
      {
        throw new NotSupportedException(string.Format("The transformation parameters '{0}' are not supported.", transformationParamViewModel));
      }

      // The current page selections are pushed into the new wrapper at once, so a wrapper rebuilt
      // after a type change starts from the kinds already chosen.
      this.ResetTransformationParameters();
    }

    /// <summary>
    /// The computed rotation is taken from the flyout view model as it stands when Accept is
    /// pressed, and the flyout is closed only after the wrapper has read it.
    /// </summary>
    private void OnAcceptComputeRotationFlyout(object obj)
    {
      var parameter = this.TransformationParametersViewModel;
      if (parameter != null)
      {
        parameter.UpdateRotation(this.ComputeRotationFlyoutViewModel);
      }

      this.IsComputeRotationFlyoutOpen = DeactivateFlyout(this.ComputeRotationFlyoutViewModel);
    }

    private void OnAcceptComputeScaleFlyout(object obj)
    {
      var parameter = this.TransformationParametersViewModel;
      if (parameter != null)
      {
        parameter.UpdateScale(this.ComputeScaleFlyoutViewModel);
      }

      this.IsComputeScaleFlyoutOpen = DeactivateFlyout(this.ComputeScaleFlyoutViewModel);
    }

    private void OnAcceptComputeShiftFlyout(object obj)
    {
      var parameter = this.TransformationParametersViewModel;
      if (parameter != null)
      {
        parameter.UpdateShift(this.ComputeShiftFlyoutViewModel);
      }

      this.IsComputeShiftFlyoutOpen = DeactivateFlyout(this.ComputeShiftFlyoutViewModel);
    }

    /// <summary>
    /// The selected point may be null, in which case the origin is cleared. The wrapper is updated
    /// before the flyout closes, and the error state of SelectedRotationOrigin is then re-raised
    /// while validation is disabled, so the new origin does not show an error until CanGoNext runs.
    /// </summary>
    private void OnAcceptSelectRotationOriginFlyout(object obj)
    {
      this.SelectedRotationOrigin = this.SelectRotationOriginFlyoutViewModel.SelectedTechnicalPoint;

      var parameter = this.TransformationParametersViewModel;
      if (parameter != null)
      {
        parameter.UpdateRotationOrigin(this.SelectedRotationOrigin);
      }

      this.IsSelectRotationOriginFlyoutOpen = DeactivateFlyout(this.SelectRotationOriginFlyoutViewModel);

      this.NotifyOfErrorChange(nameof(this.SelectedRotationOrigin));

      this.ValidationContext.DisableValidation();
    }

    /// <summary>
    /// Cancel closes the flyout and pushes nothing, so any values entered there are not applied to
    /// the parameters.
    /// </summary>
    private void OnCancelComputeRotationFlyout(object obj)
    {
      this.IsComputeRotationFlyoutOpen = DeactivateFlyout(this.ComputeRotationFlyoutViewModel);
    }

    private void OnCancelComputeScaleFlyout(object obj)
    {
      this.IsComputeScaleFlyoutOpen = DeactivateFlyout(this.ComputeScaleFlyoutViewModel);
    }

    private void OnCancelComputeShiftFlyout(object obj)
    {
      this.IsComputeShiftFlyoutOpen = DeactivateFlyout(this.ComputeShiftFlyoutViewModel);
    }

    private void OnCancelSelectRotationOriginFlyout(object obj)
    {
      this.IsSelectRotationOriginFlyoutOpen = DeactivateFlyout(this.SelectRotationOriginFlyoutViewModel);
    }

    /// <summary>
    /// Used after the method or the parameter model changes. Clearing the origin first means
    /// PointPairs never keeps a user-picked origin. The wrapper is then reset for the method and
    /// all three kinds are applied again, in shift, rotation, scale order, so that the reset does
    /// not discard what the page shows.
    /// </summary>
    private void ResetTransformationParameters()
    {
      if (this.SelectedShiftRotateScaleKind == ShiftRotateScaleKind.PointPairs)
      {
        this.SelectedRotationOrigin = null;
      }

      if (this.TransformationParametersViewModel != null)
      {
        this.TransformationParametersViewModel.ResetTransformationParameters(this.SelectedShiftRotateScaleKind);
        this.TransformationParametersViewModel.UpdateByShiftComputationKind(this.SelectedShiftComputationKind);
        this.TransformationParametersViewModel.UpdateByRotationComputationKind(this.SelectedRotationComputationKind, this.SelectedShiftRotateScaleKind, this.SelectedRotationOrigin);
        this.TransformationParametersViewModel.UpdateByScaleComputationKind(this.SelectedScaleComputationKind, this.SelectedShiftRotateScaleKind);

        // An origin is passed on only when one survived the PointPairs clearing above.
        if (this.SelectedRotationOrigin != null)
        {
          this.TransformationParametersViewModel.UpdateRotationOrigin(this.SelectedRotationOrigin);
        }
      }
    }

    /// <summary>
    /// Returns an empty string when there is no error. An empty or null point tree is still
    /// accepted when the context contains any IFC model or feature, so a page holding only features
    /// can go on, and a page with neither points nor features gets the minimum-points message.
    /// </summary>
    private string ValidatePointsNode()
    {
      var hasError = this.pointsNode.Children == null || this.pointsNode.Children.Count == 0;
      if (hasError == false)
      {
        return string.Empty;
      }

      return this.ShiftRotateScaleWizardContext.Entities.OfType<IIfcModel>().Any() || this.ShiftRotateScaleWizardContext.Entities.OfType<IFeature>().Any()
        ? string.Empty
        : Resources.Wizard_ShiftRotateScale_ToolTip_Invalid_DefaultMinRequiredPoints;
    }

    #endregion
  }
}
