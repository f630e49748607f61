/*
 * Lets the user pair points from two pickers, A and B, into control point pairs, and refits a
 * shift-rotate-scale transformation from those pairs. A pair comes from one focused point on each
 * side (Add), or from matching the selected points, or every listed point, of one picker against
 * the other (AddAuto). Both paths clone the points, move them into local-grid positions and
 * replace any existing pair that shares a point with the new one. From OnActivate on, the pair
 * list is the same list instance held by the context's transformation view model, and the grid
 * collection holds one row per pair. Adding, removing, or changing a row's usage reruns the fit
 * and refreshes residuals, and the stored fit result feeds the page validation that gates
 * CanGoNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using ProjectReferenceViewModel = Alrinor.Sprout.Windows.Components.ViewModels.ProjectReferenceViewModel;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    
    /// <summary>
    /// OnActivate must run before Add or AddAuto, because it supplies transformationViewModel and
    /// controlPointPairs, which those methods read.
    /// </summary>
    public sealed class WizardPageMatchPointsViewModel : WizardPageViewModelBase
    {
        #region fields
        /// <summary>
        /// Grid rows, one per entry in controlPointPairs. A row is subscribed to
        /// OnControlPointUsageChanged while it is in this collection and unsubscribed before it is
        /// taken out.
        /// </summary>
        private readonly BindableCollection<ExtendedControlPointPairGridViewModel> controlPointPairGridViewModels;
        private readonly ShiftRotateScaleWizardContext shiftRotateScaleWizardContext;
        /// <summary>
        /// Null until OnActivate finds a transformation view model. After that it is the same
        /// instance as transformationViewModel.ControlPointPairs, so every edit here also edits the
        /// transformation's input.
        /// </summary>
        private IList<IControlPointPair> controlPointPairs;
        /// <summary>
        /// Outcome of the most recent TryDetermineTransformation. It starts false, and
        /// ValidateMatchPoints reports an invalid result while it is false.
        /// </summary>
        private bool isValidTransformationDetermination;
        /// <summary>
        /// Built on first read of RemoveCommand and reused afterwards.
        /// </summary>
        private ICommand removeCommand;
        private ExtendedControlPointPairGridViewModel selectedControlPointPair;
        /// <summary>
        /// Multi-selection bound from the grid. Remove uses it only when it holds more than one row
        /// or no command parameter is given.
        /// </summary>
        private BindableCollection<ExtendedControlPointPairGridViewModel> selectedControlPointPairs;
        private TransformationViewModel transformationViewModel;
        /// <summary>
        /// Left picker, supplying source points. Its project cannot be chosen on this page.
        /// </summary>
        private readonly LocalGridTechnicalPointSelectorViewModel wizardProjectPointPickerViewModelSourceA;
        /// <summary>
        /// Right picker, supplying destination points.
        /// </summary>
        private readonly LocalGridTechnicalPointSelectorViewModel wizardProjectPointPickerViewModelSourceB;
        /// <summary>
        /// Built once from the wizard context and passed to every grid row created in
        /// AddControlPointPair.
        /// </summary>
        private readonly DomainItemViewModelContext viewModelContext;
        #endregion

        #region constructors
        public WizardPageMatchPointsViewModel(ShiftRotateScaleWizardContext shiftRotateScaleWizardContext)
        {
            #region pre conditions
            if (shiftRotateScaleWizardContext == null)
            {
                // Fails fast, because the pickers, visibility and view model context all read from
                // the context below.
                throw new ArgumentNullException(@"shiftRotateScaleWizardContext");
            }
            #endregion
            this.DisplayName = Resources.Wizard_ShiftRotateScale_MatchPointsPage_DisplayName;
            controlPointPairGridViewModels = new BindableCollection<ExtendedControlPointPairGridViewModel>();
            selectedControlPointPairs = new BindableCollection<ExtendedControlPointPairGridViewModel>();
            this.shiftRotateScaleWizardContext = shiftRotateScaleWizardContext;

            #region left import area

                // Picker A turns project selection off, while picker B keeps its default. Each
                // side has its own search key, so the two searches are stored apart.
                this.wizardProjectPointPickerViewModelSourceA = new LocalGridTechnicalPointSelectorViewModel(this.shiftRotateScaleWizardContext)
                {
                    Header = Resources.Wizard_ShiftRotateScale_SystemA,
                    IsProjectSelectionAvailable = false,
                    SearchKey = @"Search_ShiftRotateScaleWizard_A"
                };

            #endregion

            #region right import area

                this.wizardProjectPointPickerViewModelSourceB = new LocalGridTechnicalPointSelectorViewModel(this.shiftRotateScaleWizardContext)
                {
                    Header = Resources.Wizard_ShiftRotateScale_SystemB,
                    SearchKey = @"Search_ShiftRotateScaleWizard_B"
                };
                // Keeps page visibility in step with the chosen kind after construction. The next
                // line sets its starting value.
                this.shiftRotateScaleWizardContext.ShiftRotateScaleKindChanged += OnShiftRotateScaleKindChanged;

                // The page is shown only for the PointPairs kind.
                this.IsPageVisible = this.shiftRotateScaleWizardContext.ShiftRotateScaleKind == ShiftRotateScaleKind.PointPairs;

            #endregion
            this.viewModelContext = this.shiftRotateScaleWizardContext.ToViewModelContext();
        }
        #endregion
        #region wizard properties

            /// <summary>
            /// True only when each picker has one focused point and neither has more than one
            /// selected. For example, two selected points in A give false even if B has one focused
            /// point.
            /// </summary>
            public bool CanAdd
            {
                get
                {
                    if (this.WizardProjectPointPickerViewModelSourceA == null ||
                        this.WizardProjectPointPickerViewModelSourceB == null)
                    {
                        return false;
                    }
                    // With more than one selection on either side, a manual single pair is
                    // ambiguous, so AddAuto is the path for that case.
                    if (this.WizardProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count <= 1 &&
                        this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count <= 1)
                    {
                        return this.WizardProjectPointPickerViewModelSourceA.SelectedPointViewModel != null &&
                               this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModel != null;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Mirrors the three branches of AddAuto. A selection in A is matched against B, a
            /// selection in B is matched against A, and with no selection on either side the answer
            /// is true whenever both point lists hold items, without computing any match.
            /// </summary>
            public bool CanAddAuto
            {
                get
                {
                    List<ITechnicalPoint> sourceTechnicalPoints;
                    IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> o;
                    List<ITechnicalPoint> destinationTechnicalPoints;
                    IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> o1;
                    if (this.WizardProjectPointPickerViewModelSourceA == null ||
                        this.WizardProjectPointPickerViewModelSourceB == null)
                    {
                        return false;
                    }
                    if (this.WizardProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count > 0)
                    {
                        // Selections on both sides at once disable auto-add, even though AddAuto
                        // would use A's selection.
                        if (this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count > 0)
                        {
                            return false;
                        }
                        sourceTechnicalPoints =
                            (
                                from selectedPointviewModel in this.WizardProjectPointPickerViewModelSourceA
                                .SelectedPointViewModels
                                select selectedPointviewModel.Value.TechnicalPoint).ToList<ITechnicalPoint>();
                        // Tries to find partners in B for A's selected points. It is enabled only
                        // when at least one pair comes back.
                        o = this.WizardProjectPointPickerViewModelSourceB.GetTechnicalPoints(sourceTechnicalPoints);
                        if (o != null)
                        {
                            return o.Count > 0;
                        }
                        return false;
                    }
                    if (this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count > 0)
                    {
                        destinationTechnicalPoints =
                            (
                                from selectedPointviewModel in this.WizardProjectPointPickerViewModelSourceB
                                .SelectedPointViewModels
                                select selectedPointviewModel.Value.TechnicalPoint).ToList<ITechnicalPoint>();
                        // Same lookup with the roles swapped: B's selection is looked up in A.
                        o1 = this.WizardProjectPointPickerViewModelSourceA.GetTechnicalPoints(destinationTechnicalPoints);
                        if (o1 != null)
                        {
                            return o1.Count > 0;
                        }
                        return false;
                    }
                    // No selection on either side: whole-list matching needs both points nodes to
                    // exist and contain items.
                    if (this.WizardProjectPointPickerViewModelSourceA.PointsNode == null ||
                        !this.WizardProjectPointPickerViewModelSourceA.PointsNode.HasItems)
                    {
                        return false;
                    }
                    return this.WizardProjectPointPickerViewModelSourceB.PointsNode != null &&
                           this.WizardProjectPointPickerViewModelSourceB.PointsNode.HasItems;
                }
            }

            public BindableCollection<ExtendedControlPointPairGridViewModel> ControlPointPairGridViewModels
            {
                get
                {
                    return this.controlPointPairGridViewModels;
                }
            }

            /// <summary>
            /// Residual column heading that follows the provider's coordinate order. Without a
            /// provider the order counts as Easting. Easting gives the easting residual first,
            /// Northing gives northing first, and any other order gives an empty heading.
            /// </summary>
            public string FirstHeaderResidual
            {
                get
                {
                    CoordinateOrder coordinateOrder = CoordinateOrder.Easting;
                    if (this.OrdinateProvider != null)
                    {
                        coordinateOrder = this.OrdinateProvider.CoordinateOrder;
                    }                    
                    if (coordinateOrder == CoordinateOrder.Easting)
                    {
                        return Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting;
                    }
                    if (coordinateOrder != CoordinateOrder.Northing)
                    {
                        return string.Empty;
                    }
                    return Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing;
                }
            }

            /// <summary>
            /// The provider's first ordinate heading followed directly by the A abbreviation,
            /// formatted with no separator and invariant culture. The B and second-heading variants
            /// below are built the same way.
            /// </summary>
            public string FirstHeaderSystemA
            {
                get { return string.Format(CultureInfo.InvariantCulture, @"{0}{1}", this.OrdinateProvider.FirstHeader, Resources.Wizard_ShiftRotateScale_SystemA_Abbreviation); }
            }

            public string FirstHeaderSystemB
            {
                get { return string.Format(CultureInfo.InvariantCulture, @"{0}{1}", this.OrdinateProvider.FirstHeader, Resources.Wizard_ShiftRotateScale_SystemB_Abbreviation); }
            }

            /// <summary>
            /// Read through the wizard context on every access, so a provider changed on the
            /// context shows up here at once.
            /// </summary>
            public OrdinateProvider OrdinateProvider
            {
                get { return ((ShiftRotateScaleWizardContext)this.shiftRotateScaleWizardContext).OrdinateProvider; }
            }

            public ICommand RemoveCommand
            {
                // The command parameter reaches Remove, where a row object takes precedence over
                // the grid selection.
                get { return this.removeCommand ?? (this.removeCommand = new DelegateCommand(Remove)); }
            }

            /// <summary>
            /// Mirror of FirstHeaderResidual. Easting order puts northing second, Northing order
            /// puts easting second, and any other order gives an empty heading.
            /// </summary>
            public string SecondHeaderResidual
            {
                get
                {
                    CoordinateOrder coordinateOrder = CoordinateOrder.Easting;
                    if (this.OrdinateProvider != null)
                    {
                        coordinateOrder = this.OrdinateProvider.CoordinateOrder;
                    }                    
                    if (coordinateOrder == CoordinateOrder.Easting)
                    {
                        return Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing;
                    }
                    if (coordinateOrder != CoordinateOrder.Northing)
                    {
                        return string.Empty;
                    }
                    return Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting;
                }
            }

            public string SecondHeaderSystemA
            {
                get { return string.Format(CultureInfo.InvariantCulture, @"{0}{1}", this.OrdinateProvider.SecondHeader, Resources.Wizard_ShiftRotateScale_SystemA_Abbreviation); }
            }

            public string SecondHeaderSystemB
            {
                get { return string.Format(CultureInfo.InvariantCulture, @"{0}{1}", this.OrdinateProvider.SecondHeader, Resources.Wizard_ShiftRotateScale_SystemB_Abbreviation); }
            }

            public ExtendedControlPointPairGridViewModel SelectedControlPointPair
            {
                get
                {
                    return this.selectedControlPointPair;
                }
                set
                {
                    // Equality check suppresses a change notification when the same row is set
                    // again.
                    if (object.Equals(value, this.selectedControlPointPair))
                    {
                        return;
                    }
                    this.selectedControlPointPair = value;
                    this.NotifyOfPropertyChange(() => this.SelectedControlPointPair);
                }
            }

            public BindableCollection<ExtendedControlPointPairGridViewModel> SelectedControlPointPairs
            {
                get
                {
                    return this.selectedControlPointPairs;
                }
                set
                {
                    // Replacing the collection instance notifies, but changes inside the current
                    // collection are not notified here.
                    if (object.Equals(value, this.selectedControlPointPairs))
                    {
                        return;
                    }
                    this.selectedControlPointPairs = value;
                    this.NotifyOfPropertyChange(() => this.SelectedControlPointPairs);
                }
            }

            /// <summary>
            /// Third column is orthometric height for both systems, whatever the coordinate order.
            /// </summary>
            public string ThirdHeaderSystemA
            {
                get { return string.Format(CultureInfo.InvariantCulture, @"{0}{1}", Resources.Header_OrthoHeight, Resources.Wizard_ShiftRotateScale_SystemA_Abbreviation); }
            }

            public string ThirdHeaderSystemB
            {
                get { return string.Format(CultureInfo.InvariantCulture, @"{0}{1}", Resources.Header_OrthoHeight, Resources.Wizard_ShiftRotateScale_SystemB_Abbreviation); }
            }

            public IUnitSettings UnitSettings
            {
                // Returns the Current settings from the context on each read, not a copy taken at
                // construction.
                get { return ((ShiftRotateScaleWizardContext)this.shiftRotateScaleWizardContext).UnitSettings.Current; }
            }

            public LocalGridTechnicalPointSelectorViewModel WizardProjectPointPickerViewModelSourceA
            {
                get
                {
                    return this.wizardProjectPointPickerViewModelSourceA;
                }
            }

            public LocalGridTechnicalPointSelectorViewModel WizardProjectPointPickerViewModelSourceB
            {
                get
                {
                    return this.wizardProjectPointPickerViewModelSourceB;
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
        #region wizard methods
        /// <summary>
        /// Does nothing when OnActivate found no transformation view model, or when either picker
        /// lacks a focused point. Otherwise it adds one pair and refits.
        /// </summary>
        public void Add()
        {
            if (this.transformationViewModel == null)
            {
                return;
            }
            if (this.WizardProjectPointPickerViewModelSourceA.SelectedPointViewModel == null ||
                this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModel == null)
            {
                return;
            }
            // Cloning keeps the stored pair independent of the picker's technical point instances.
            // A is always the source and B the destination.
            AddControlPointPair(this.WizardProjectPointPickerViewModelSourceA.SelectedPointViewModel.Value.TechnicalPoint.Clone<ITechnicalPoint>(), this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModel.Value.TechnicalPoint.Clone<ITechnicalPoint>());
            // Refits straight away, so residuals and the validation result reflect the new pair.
            this.isValidTransformationDetermination = TryDetermineTransformation();
        }

        /// <summary>
        /// Uses the first case that applies, in the same order as CanAddAuto: A's selection, then
        /// B's selection, then all of A's listed points. When a lookup returns null, it returns
        /// without refitting. When no case applies, nothing is added but the fit still reruns.
        /// </summary>
        public void AddAuto()
        {
            List<ITechnicalPoint> sourceTechnicalPoints;
            IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> technicalPoints;
            List<ITechnicalPoint> destinationTechnicalPoints;
            IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> keyValuePairs;
            if (this.WizardProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count > 0)
            {
                sourceTechnicalPoints =
                    (
                        from selectedPointviewModel in this.WizardProjectPointPickerViewModelSourceA
                        .SelectedPointViewModels
                        select selectedPointviewModel.Value.TechnicalPoint).ToList<ITechnicalPoint>();
                // Yields pairs keyed by A's point, with B's match as the value. Points that have
                // no match simply do not appear.
                technicalPoints = this.WizardProjectPointPickerViewModelSourceB.GetTechnicalPoints(sourceTechnicalPoints);
                if (technicalPoints == null)
                {
                    return;
                }
                // Pairs are added in order of A's point id. For example, ids 7, 2 and 5 end up as
                // grid rows 2, 5, 7 after any rows already present.
                foreach (KeyValuePair<ITechnicalPoint, ITechnicalPoint> technicalPoint in
                    from tp in technicalPoints
                    orderby Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(tp.Key)
                    select tp)
                {
                    AddControlPointPair(technicalPoint.Key.Clone<ITechnicalPoint>(), technicalPoint.Value.Clone<ITechnicalPoint>());
                }
            }
            else if (this.WizardProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count > 0)
            {
                destinationTechnicalPoints =
                    (
                        from selectedPointviewModel in this.WizardProjectPointPickerViewModelSourceB
                        .SelectedPointViewModels
                        select selectedPointviewModel.Value.TechnicalPoint).ToList<ITechnicalPoint>();
                // Here the pairs are keyed by B's point, with A's match as the value.
                keyValuePairs = this.WizardProjectPointPickerViewModelSourceA.GetTechnicalPoints(destinationTechnicalPoints);
                if (keyValuePairs == null)
                {
                    return;
                }
                foreach (KeyValuePair<ITechnicalPoint, ITechnicalPoint> keyValuePair in
                    from tp in keyValuePairs
                    orderby Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(tp.Value)
                    select tp)
                {
                    // Key and Value are swapped in this call, so A's point stays the source and
                    // B's the destination, as in the other branches.
                    AddControlPointPair(keyValuePair.Value.Clone<ITechnicalPoint>(), keyValuePair.Key.Clone<ITechnicalPoint>());
                }
            }
            else if (this.WizardProjectPointPickerViewModelSourceA.PointsNode != null &&
                     this.WizardProjectPointPickerViewModelSourceA.PointsNode.HasItems &&
                     this.WizardProjectPointPickerViewModelSourceB.PointsNode != null &&
                     this.WizardProjectPointPickerViewModelSourceB.PointsNode.HasItems)
            {
                // Collects the technical point behind every child row of A's points node, ignoring
                // any selection, then looks each one up in B.
                sourceTechnicalPoints =
                    (
                        from selectedPointviewModel in this.WizardProjectPointPickerViewModelSourceA
                        .PointsNode.Children.ChildrenView.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>()
                        select ((ExtendedTechnicalPointGridViewModel)((NodeViewModel)selectedPointviewModel).ValueViewModel).TechnicalPoint).ToList<ITechnicalPoint>();
                technicalPoints = this.WizardProjectPointPickerViewModelSourceB.GetTechnicalPoints(sourceTechnicalPoints);
                if (technicalPoints == null)
                {
                    return;
                }
                foreach (KeyValuePair<ITechnicalPoint, ITechnicalPoint> technicalPoint in
                    from tp in technicalPoints
                    orderby Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(tp.Key)
                    select tp)
                {
                    AddControlPointPair(technicalPoint.Key.Clone<ITechnicalPoint>(), technicalPoint.Value.Clone<ITechnicalPoint>());
                }
            }
            // Refits after auto-add, including when no pair was added.
            this.isValidTransformationDetermination = TryDetermineTransformation();
        }
        #endregion
        #region wizard base members

        /// <summary>
        /// Validation is switched back on here because AddControlPointPair turns it off. Errors
        /// therefore appear when the user tries to move on.
        /// </summary>
        public override bool CanGoNext()
        {
            this.ValidationContext.EnableValidation();
            return !this.ValidationContext.HasAnyErrors;
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // The only rule on this page, attached to the grid collection property and evaluated
            // by ValidateMatchPoints.
            yield return ValidationRuleContainer.Simple(this, () => this.ControlPointPairGridViewModels, this.ValidateMatchPoints);
        }

        /// <summary>
        /// Activates both pickers and subscribes to their changes. OnDeactivate undoes each
        /// subscription, which keeps repeated activations from stacking handlers.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            ProjectPerspective projectPerspective = this.shiftRotateScaleWizardContext.Perspective as ProjectPerspective;
            // The perspective is passed only to a picker that has no project yet, so a project
            // chosen on an earlier visit is kept.
            this.WizardProjectPointPickerViewModelSourceA.Activate(this.WizardProjectPointPickerViewModelSourceA.SelectedProject != null ? null : projectPerspective, false);
            this.WizardProjectPointPickerViewModelSourceB.Activate(this.WizardProjectPointPickerViewModelSourceB.SelectedProject != null ? null : projectPerspective, false);
            this.WizardProjectPointPickerViewModelSourceB.PropertyChanged += this.OnPropertyChanged;
            this.WizardProjectPointPickerViewModelSourceA.PropertyChanged += this.OnPropertyChanged;

            // On each activation the transformation view model is read again from the context.
            // Existing pairs are reused, so leaving the page and coming back keeps them.
            this.transformationViewModel = (TransformationViewModel)this.shiftRotateScaleWizardContext.TransformationViewModel;
            if (this.transformationViewModel != null)
            {
                if (this.transformationViewModel.ControlPointPairs != null)
                {
                    this.controlPointPairs = transformationViewModel.ControlPointPairs;
                }
                else
                {
                    // With no pair list yet, a new empty list is put on the transformation, the
                    // grid is cleared, and this page adopts the same list.
                    this.transformationViewModel.ControlPointPairs = new List<IControlPointPair>();
                    this.ControlPointPairGridViewModels.Clear();
                    this.controlPointPairs = transformationViewModel.ControlPointPairs;
                }
            }
            // Refits only when pairs exist. With zero pairs, the stored fit result keeps its
            // previous value.
            if (this.controlPointPairs.Count > 0)
            {
                this.isValidTransformationDetermination = TryDetermineTransformation();
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Handlers are detached before the pickers deactivate, so any change notices raised
            // during deactivation do not reach this page.
            this.WizardProjectPointPickerViewModelSourceA.PropertyChanged -= this.OnPropertyChanged;
            this.WizardProjectPointPickerViewModelSourceB.PropertyChanged -= this.OnPropertyChanged;
            this.WizardProjectPointPickerViewModelSourceB.Deactivate();
            this.WizardProjectPointPickerViewModelSourceA.Deactivate();
            base.OnDeactivate(close);
        }

        #endregion
        #region private methods
        /// <summary>
        /// Decides which usages a row's usage list shows, judged by the pair's destination point.
        /// Control point is always offered. Check point needs an XY position. Height control point
        /// needs a Z value in an orthometric height system, and height check point needs XYZ in an
        /// orthometric height system.
        /// </summary>
        private static bool ControlPointUsageFilter(ControlPointUsage controlPointUsage, object controlPointPair)
        {
            switch (controlPointUsage)
            {
                case ControlPointUsage.UseAsControlPoint:
                    return true;
                case ControlPointUsage.UseAsCheckPoint:
                    {
                        IControlPoint destinationPoint = ((IControlPointPair)controlPointPair).DestinationPoint;
                        if (destinationPoint != null && destinationPoint.Position != null)
                        {
                            return destinationPoint.Position.HasXY();
                        }
                        return false;
                    }
                case ControlPointUsage.UseAsHeightControlPoint:
                    {
                        IControlPoint destinationPoint = ((IControlPointPair)controlPointPair).DestinationPoint;
                        // A missing destination or position hides height control usage, rather
                        // than throwing.
                        IPosition position = destinationPoint == null ? null : destinationPoint.Position;
                        if (position == null)
                        {
                            return false;
                        }
                        if (!position.HasZ())
                        {
                            return false;
                        }
                        return position.CRS.HeightKind == HeightKind.Orthometric;
                    }
                case ControlPointUsage.UseAsHeightCheckPoint:
                    IControlPoint destinationPoint1 = ((IControlPointPair)controlPointPair).DestinationPoint;
                    if (destinationPoint1 == null)
                    {
                        return false;
                    }
                    IPosition position1 = destinationPoint1.Position;
                    if (position1 == null)
                    {
                        return false;
                    }
                    if (!position1.HasXYZ())
                    {
                        return false;
                    }
                    return position1.CRS.HeightKind == HeightKind.Orthometric;
            }
            // Reached only for a usage value not handled above.
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Builds one pair from a source and a destination point and adds it to the list and the
        /// grid. When a point is not already in a local grid, its position is converted through the
        /// owning picker's perspective. If that conversion yields null, the pair is dropped
        /// silently, with no error and no grid change.
        /// </summary>
        private void AddControlPointPair(ITechnicalPoint sourceTechnicalPoint, ITechnicalPoint destinationTechnicalPoint)
        {
            ControlPointPairViewModel controlPointPairViewModel;
            ControlPointPair controlPointPair;
            IControlPointPair existingControlPointPair;
            ExtendedControlPointPairGridViewModel extendedControlPointPairGridViewModel;
            ExtendedControlPointPairGridViewModel extendedControlPointPairGridViewModel1;
            ControlPoint sourcePoint;
            ControlPoint controlPoint;
            IPosition position;
            IPosition position1;

            sourcePoint = new ControlPoint(sourceTechnicalPoint);
            position = sourceTechnicalPoint.Position;
            if (!position.IsLocalGrid())
            {
                // The conversion uses picker A's perspective for the source, and picker B's below
                // for the destination.
                ExtendedPosition extendedPosition = new ExtendedPosition(sourceTechnicalPoint, this.WizardProjectPointPickerViewModelSourceA.ProjectPerspective);
                position = extendedPosition.LocalGridPosition;
                if (position == null)
                {
                    return;
                }
                // Only the ControlPoint's position is replaced. The cloned technical point keeps
                // its original position.
                sourcePoint.Position = position;
            }

            controlPoint = new ControlPoint(destinationTechnicalPoint);
            position1 = destinationTechnicalPoint.Position;
            if (!position1.IsLocalGrid())
            {
                position1 = new ExtendedPosition(destinationTechnicalPoint, this.WizardProjectPointPickerViewModelSourceB.ProjectPerspective).LocalGridPosition;
                if (position1 == null)
                {
                    return;
                }
                controlPoint.Position = position1;
            }
            ControlPointPair controlPointPair1 = new ControlPointPair();
            controlPointPair1.SourcePoint = sourcePoint;
            controlPointPair1.DestinationPoint = controlPoint;
            // Residual stays NaN until a fit writes real values through
            // UpdateResidualsControlPointPairGridViewModels.
            controlPointPair1.DestinationResidual = Vector3D.NaN;
            // Starting usage comes from the destination. A destination with Z in an orthometric
            // system starts as a height check point; any other destination, including one with
            // ellipsoidal or no height, starts as a check point.
            controlPointPair1.ControlPointUsage = controlPoint.Position.HasZ() && controlPoint.Position.CRS.HeightKind == HeightKind.Orthometric ? ControlPointUsage.UseAsHeightCheckPoint : ControlPointUsage.UseAsCheckPoint;
            controlPointPair = controlPointPair1;

            // The transformation view model wraps the pair, and that wrapper is what goes into the
            // list and the grid row.
            controlPointPairViewModel = this.transformationViewModel.TryBoxAdditional<ControlPointPairViewModel>(controlPointPair);

            // Finds the first stored pair that shares either the source or the destination point,
            // by control point metadata. Re-adding the same point then replaces its old pair
            // instead of adding a duplicate row.
            existingControlPointPair = this.controlPointPairs.FirstOrDefault(cpp => ControlPointMetadata.AreEqual(cpp.SourcePoint, controlPointPairViewModel.SourcePoint) || ControlPointMetadata.AreEqual(cpp.DestinationPoint, controlPointPairViewModel.DestinationPoint));
            if (existingControlPointPair != null)
            {
                this.controlPointPairs.Remove(existingControlPointPair);

                // The old row is found by identity of its pair and unsubscribed before removal, so
                // it can no longer trigger refits.
                extendedControlPointPairGridViewModel1 = this.ControlPointPairGridViewModels.FirstOrDefault((cpp) => Object.Equals(existingControlPointPair, cpp.ControlPointPair));
                if (extendedControlPointPairGridViewModel1 != null)
                {
                    extendedControlPointPairGridViewModel1.PropertyChanged -= this.OnControlPointUsageChanged;
                    this.ControlPointPairGridViewModels.Remove(extendedControlPointPairGridViewModel1);
                }
            }

            // New pairs go to the end, so list order follows the order of addition.
            this.controlPointPairs.Add((IControlPointPair)controlPointPairViewModel);

            // Each row gets the current coordinate order and both pickers' perspectives, which tie
            // its display to the settings at creation time.
            extendedControlPointPairGridViewModel = new ExtendedControlPointPairGridViewModel(
                this.ViewModelContext, controlPointPairViewModel, string.Empty,
                this.OrdinateProvider.CoordinateOrder, this.WizardProjectPointPickerViewModelSourceA.ProjectPerspective,
            this.WizardProjectPointPickerViewModelSourceB.ProjectPerspective);

            ((EnumViewModel)extendedControlPointPairGridViewModel.ControlPointUsages).DisplayPredicate = o => ControlPointUsageFilter((ControlPointUsage)o, controlPointPairViewModel);
            // Lets a usage change in this row trigger a refit through OnControlPointUsageChanged.
            extendedControlPointPairGridViewModel.PropertyChanged += this.OnControlPointUsageChanged;

            this.ControlPointPairGridViewModels.Add(extendedControlPointPairGridViewModel);
            // Raises the error-change notification for the collection, then turns validation off
            // until CanGoNext turns it back on.
            this.NotifyOfErrorChange("ControlPointPairGridViewModels");
            this.ValidationContext.DisableValidation();
        }

        /// <summary>
        /// Only a change to ControlPointUsage refits. Other row property changes, such as the ones
        /// raised by Refresh during residual updates, are ignored.
        /// </summary>
        private void OnControlPointUsageChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!String.Equals(e.PropertyName, "ControlPointUsage"))
            {
                return;
            }
            this.isValidTransformationDetermination = TryDetermineTransformation();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Either picker being replaced changes both add conditions, so both are raised again.
            if (String.Equals(e.PropertyName, "WizardProjectPointPickerViewModelSourceB") ||
                String.Equals(e.PropertyName, "WizardProjectPointPickerViewModelSourceA"))
            {
                this.NotifyOfPropertyChange("CanAdd");
                this.NotifyOfPropertyChange("CanAddAuto");
                return;
            }
            // A project picked on A is copied to B when B has none. Both project names are written
            // to the result. A picker without a project leaves its name empty.
            if (String.Equals(e.PropertyName, "SelectedProject"))
            {
                // The project names in the result are refreshed on every project change from
                // either picker.
                if (this.wizardProjectPointPickerViewModelSourceB.SelectedProject == null)
                {
                    this.wizardProjectPointPickerViewModelSourceB.SelectedProject = this.wizardProjectPointPickerViewModelSourceA.SelectedProject;
                }
                this.shiftRotateScaleWizardContext.ShiftRotateScaleResult.SourceProjectName = this.wizardProjectPointPickerViewModelSourceA.SelectedProject == null ? null : this.wizardProjectPointPickerViewModelSourceA.SelectedProject.ProjectName;
                this.shiftRotateScaleWizardContext.ShiftRotateScaleResult.DestinationProjectName = this.wizardProjectPointPickerViewModelSourceB.SelectedProject == null ? null : this.wizardProjectPointPickerViewModelSourceB.SelectedProject.ProjectName;
                return;
            }
            // Any other property name from the pickers is ignored.
            if (String.Equals(e.PropertyName, "WizardProjectPointPickerViewModelSource"))
            {
                this.NotifyOfPropertyChange("CanAddAuto");
            }
        }

        /// <summary>
        /// Runs whenever the context's kind changes, and applies the same rule the constructor
        /// uses.
        /// </summary>
        private void OnShiftRotateScaleKindChanged(object sender, EventArgs e)
        {
            this.IsPageVisible = this.shiftRotateScaleWizardContext.ShiftRotateScaleKind == ShiftRotateScaleKind.PointPairs;
        }

        /// <summary>
        /// A row passed as the command parameter wins. Otherwise the grid selection is used, and
        /// with no focused row nothing is removed and no refit runs. A single selection removes the
        /// focused row; a larger one removes every selected row.
        /// </summary>
        private void Remove(object obj)
        {
            ExtendedControlPointPairGridViewModel extendedControlPointPairGridViewModel = obj as ExtendedControlPointPairGridViewModel;
            if (extendedControlPointPairGridViewModel != null)
            {
                RemoveControlPointPair(extendedControlPointPairGridViewModel);
            }
            else if (this.SelectedControlPointPair == null)
            {
                return;
            }
            else if (this.SelectedControlPointPairs.Count == 1)
            {
                RemoveControlPointPair(this.selectedControlPointPair);
            }
            else
            {
                // A snapshot of the selection is looped over, so rows removed from the grid cannot
                // disturb the enumeration.
                foreach (ExtendedControlPointPairGridViewModel selectedControlPointPair in this.SelectedControlPointPairs.ToList<ExtendedControlPointPairGridViewModel>())
                {
                    RemoveControlPointPair(selectedControlPointPair);
                }
            }
            // One refit after all removals, rather than one per row.
            this.isValidTransformationDetermination = TryDetermineTransformation();
        }

        /// <summary>
        /// Unsubscribes the row and removes it from the shared pair list and the grid. It does not
        /// refit, so each caller refits once afterwards.
        /// </summary>
        private void RemoveControlPointPair(ExtendedControlPointPairGridViewModel selectedControlPointPairGridViewModel)
        {
            selectedControlPointPairGridViewModel.PropertyChanged -= this.OnControlPointUsageChanged;
            this.controlPointPairs.Remove(selectedControlPointPairGridViewModel.ControlPointPair);
            this.ControlPointPairGridViewModels.Remove(selectedControlPointPairGridViewModel);
        }
        
        /// <summary>
        /// Returns false for an empty list without computing or touching residuals. Otherwise it
        /// fits with HelmertXYH or local Helmert3D, as chosen on the context, and throws for any
        /// other kind. The parameter object is passed through an as-cast, so it arrives as null
        /// when its type does not match the chosen kind.
        /// </summary>
        private bool TryDetermineTransformation()
        {
            TransformationDetermination transformationDetermination;
            TransformationComputationKind transformationComputationKind;
            bool flag;
            if (controlPointPairs.Count == 0)
            {
                flag = false;
            }
            else
            {
                transformationDetermination = new TransformationDetermination();
                transformationComputationKind = this.shiftRotateScaleWizardContext.TransformationComputationKind;
                if (transformationComputationKind != TransformationComputationKind.HelmertXYH)
                {
                    if (transformationComputationKind != TransformationComputationKind.Helmert3D)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    flag = transformationDetermination.TryDetermineLocalHelmert3D(this.controlPointPairs, this.shiftRotateScaleWizardContext.TransformationCalculationOptions, this.transformationViewModel.TransformationParam as IHelmert3D);
                }
                else
                {
                    flag = transformationDetermination.TryDetermineHelmertXYH(this.controlPointPairs, this.shiftRotateScaleWizardContext.TransformationCalculationOptions, this.transformationViewModel.TransformationParam as IHelmertXYH);
                }
                // Residuals are refreshed after every fit attempt, whether it succeeded or not.
                this.UpdateResidualsControlPointPairGridViewModels();
            }
            return flag;
        }

        private void UpdateResidualsControlPointPairGridViewModels()
        {
            // Each row copies residuals from its pair, then Refresh raises change notices so every
            // bound cell updates.
            using (IEnumerator<ExtendedControlPointPairGridViewModel> enumerator = this.ControlPointPairGridViewModels.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ExtendedControlPointPairGridViewModel current = enumerator.Current;
                    current.UpdateResidualsControlPointPair();
                    current.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns an empty string when valid, otherwise the message to show. Helmert3D needs at
        /// least three rows, so two rows give the Helmert3D minimum message. HelmertXYH needs at
        /// least one. After the count check, a false result from the last fit gives the
        /// invalid-result message.
        /// </summary>
        private string ValidateMatchPoints()
        {
            TransformationComputationKind transformationComputationKind;
            if (this.controlPointPairGridViewModels == null)
            {
                return Resources.Wizard_ShiftRotateScale_ToolTip_Invalid_DefaultMinRequiredPoints;
            }
            transformationComputationKind = this.shiftRotateScaleWizardContext.TransformationComputationKind;
            if (transformationComputationKind != TransformationComputationKind.HelmertXYH)
            {
                if (transformationComputationKind != TransformationComputationKind.Helmert3D)
                {
                    // Any kind other than the two Helmert variants throws, the same as in
                    // TryDetermineTransformation.
                    throw new ArgumentOutOfRangeException();
                }
                if (this.controlPointPairGridViewModels.Count < 3)
                {
                    return Resources.Wizard_ShiftRotateScale_ToolTip_Invalid_Helmert3DMinRequiredPoints;
                }
            }
            else if (this.controlPointPairGridViewModels.Count == 0)
            {
                return Resources.Wizard_ShiftRotateScale_ToolTip_Invalid_DefaultMinRequiredPoints;
            }
            // Uses the stored result of the last fit; no new fit is computed here.
            if (!this.isValidTransformationDetermination)
            {
                return Resources.Wizard_ShiftRotateScale_ToolTip_Invalid_Result;
            }
            return string.Empty;
        }
        #endregion

    }
}
