/*
 * Acts as the final page of a shift, rotate and scale wizard, reading and writing nearly all of
 * its state through the shared wizard context passed to the constructor. Each activation picks a
 * parameters view model to match the concrete transformation parameter type, commits pending
 * parameter edits, copies the control point pairs into the result, rebuilds the technical point
 * grid and then refreshes every binding. The report flag and the report choice are written
 * straight into the context and raise change notifications, and HasMultipleReports is recomputed
 * from ShowReport.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Keeps only the grid rows and the chosen parameters view model itself; every other property
    /// forwards to the shared context.
    /// </summary>
    public sealed class WizardPageResultsViewModel : WizardPageViewModelBase
    {
        #region private fields

        /// <summary>
        /// State shared with the other wizard pages; assigned once in the constructor and never
        /// null afterwards.
        /// </summary>
        private readonly ShiftRotateScaleWizardContext _shiftRotateScaleWizardContext;
        /// <summary>
        /// Stays the same instance for the life of the page; only its contents are replaced on each
        /// activation, so bound views keep working.
        /// </summary>
        private readonly BindableCollection<WizardTechnicalPointResultGridViewModel> _technicalPointResultGridViewModels;
        /// <summary>
        /// Null until the first OnActivate, which replaces it on every activation.
        /// </summary>
        private TransformationParametersViewModel _transformationParametersViewModel;
        private readonly DomainItemViewModelContext _viewModelContext;
       
        #endregion private fields

        #region constructors

        public WizardPageResultsViewModel(ShiftRotateScaleWizardContext shiftRotateScaleWizardContext)
        {
            _technicalPointResultGridViewModels = new BindableCollection<WizardTechnicalPointResultGridViewModel>();

            DisplayName = Resources.Wizard_ShiftRotateScale_ResultsPage_DisplayName;

            if (shiftRotateScaleWizardContext == null)
            {
                throw new ArgumentNullException("shiftRotateScaleWizardContext");
            }

            _shiftRotateScaleWizardContext = shiftRotateScaleWizardContext;
            // Built once here and reused for every grid row that UpdateResults creates.
            _viewModelContext = shiftRotateScaleWizardContext.ToViewModelContext();
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// False whenever the report is hidden; otherwise true only with at least two descriptions,
        /// so a count of 1 gives false.
        /// </summary>
        public bool HasMultipleReports
        {
            get
            {
                if (ShowReport)
                {
                    return ShiftRotateScaleWizardContext.ReportDescriptions.Count > 1;
                }

                return false;
            }
        }

        public bool IsComputed
        {
            get
            {
                // True only for the point-pairs kind; a user-defined kind gives false.
                return ShiftRotateScaleWizardContext.ShiftRotateScaleKind == ShiftRotateScaleKind.PointPairs;
            }
        }

        public override bool IsLastPage
        {
            get 
            { 
                return true;
            }
        }

        public int NumberOfCommonPoints
        {
            get
            {
                // Gives 0 when there is no transformation view model or it has no pair list; the
                // cast throws if the object is of another type.
                if (ShiftRotateScaleWizardContext.TransformationViewModel != null)
                {
                    List<IControlPointPair> controlPointPairs = ((TransformationViewModel)ShiftRotateScaleWizardContext.TransformationViewModel).ControlPointPairs;
                    if (controlPointPairs != null)
                    {
                        return controlPointPairs.Count;
                    }
                }

                return 0;
            }
        }

        public OrdinateProvider OrdinateProvider
        {
            get
            {
                return ShiftRotateScaleWizardContext.OrdinateProvider;
            }
        }

        public List<ReportDescription> ReportDescriptions
        {
            get
            {
                return ShiftRotateScaleWizardContext.ReportDescriptions;
            }
        }

        public ReportDescription SelectedReportDescription
        {
            get
            {
                return ShiftRotateScaleWizardContext.ReportDescription;
            }
            set
            {
                // Assigning the current value again does nothing and raises no notification.
                if (!Equals(ShiftRotateScaleWizardContext.ReportDescription, value))
                {
                    ShiftRotateScaleWizardContext.ReportDescription = value;
                    NotifyOfPropertyChange("SelectedReportDescription");
                }
            }
        }

        public ShiftRotateScaleResult ShiftRotateScaleResult
        {
            get
            {
                return ShiftRotateScaleWizardContext.ShiftRotateScaleResult;
            }
        }

        public ShiftRotateScaleWizardContext ShiftRotateScaleWizardContext
        {
            get
            {
                return _shiftRotateScaleWizardContext;
            }
        }

        public bool ShowReport
        {
            get
            {
                return ShiftRotateScaleWizardContext.ShowReport;
            }
            set
            {
                if (!Equals(ShiftRotateScaleWizardContext.ShowReport, value))
                {
                    ShiftRotateScaleWizardContext.ShowReport = value;
                    NotifyOfPropertyChange("ShowReport");
                    // HasMultipleReports is derived from ShowReport, so both notifications are
                    // raised together.
                    NotifyOfPropertyChange("HasMultipleReports");
                }
            }
        }

        public BindableCollection<WizardTechnicalPointResultGridViewModel> TechnicalPointResultViewModels
        {
            get { return _technicalPointResultGridViewModels; }
        }

        public TransformationParametersViewModel TransformationParametersViewModel
        {
            get
            {
                return _transformationParametersViewModel;
            }
            // Only OnActivate assigns this, and it raises no notification itself; the Refresh at
            // the end of OnActivate updates the bindings.
            private set
            {
                _transformationParametersViewModel = value;
            }
        }

        public TransformationParamViewModel TransformationParamViewModel
        {
            get
            {
                return ShiftRotateScaleWizardContext.TransformationParamViewModel;
            }
        }

        public IUnitSettings UnitSettings
        {
            get
            {
                // Reads the current settings on each get instead of caching them.
                return ShiftRotateScaleWizardContext.UnitSettings.Current;
            }
        }

        private DomainItemViewModelContext ViewModelContext
        {
            get
            {
                return _viewModelContext;
            }
        }

        #endregion public properties

        #region implement abstract methods

        /// <summary>
        /// The steps run in order: choose the parameters view model, commit edits, set the
        /// user-entered flag, copy the pairs, compute results, then refresh bindings.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The direct cast throws if the context holds an object of another type; the two as
            // casts below then pick the matching Helmert variant.
            var transformationParamViewModel = (TransformationParamViewModel)ShiftRotateScaleWizardContext.TransformationParamViewModel;
            var helmert3DViewModel = transformationParamViewModel as Helmert3DViewModel;
            var helmertXYHViewModel = transformationParamViewModel as HelmertXYHViewModel;
            // The XYH variant is tested first; anything that matches neither variant stops
            // activation with NotSupportedException before the result is touched.
            if (helmertXYHViewModel != null)
            {
                TransformationParametersViewModel = new HelmertXYHParametersViewModel(ShiftRotateScaleWizardContext, helmertXYHViewModel);
            }
            else if (helmert3DViewModel != null)
            {
                TransformationParametersViewModel = new Helmert3DParametersViewModel(ShiftRotateScaleWizardContext, helmert3DViewModel);
            }
            else
            {
                throw new NotSupportedException(string.Format("{0} is not supported", ShiftRotateScaleWizardContext.TransformationParamViewModel));
            }

            // Pending edits are committed before UpdateResults runs, so the computed results use
            // the values that were entered.
            if (transformationParamViewModel.IsDirty)
            {
                transformationParamViewModel.Commit();
            }

            // True only for the user-defined kind; every other kind marks the result as not user
            // entered.
            ShiftRotateScaleResult.IsUserEntered = ShiftRotateScaleWizardContext.ShiftRotateScaleKind == ShiftRotateScaleKind.UserDefined;

            TransformationViewModel transformationViewModel = (TransformationViewModel)ShiftRotateScaleWizardContext.TransformationViewModel;
            List<IControlPointPair> controlPointPairs = transformationViewModel != null ? transformationViewModel.ControlPointPairs : null;
            if (controlPointPairs != null)
            {
                // Clearing first keeps repeated activations from adding duplicate pairs; when
                // there is no pair list, the pairs already in the result are left unchanged.
                ShiftRotateScaleResult.ControlPointPairs.Clear();

                foreach (var controlPointPair in controlPointPairs)
                {
                    ShiftRotateScaleResult.ControlPointPairs.Add(controlPointPair);
                }
            }

            // Runs only after the pairs are copied, so the recomputation sees the current set.
            UpdateResults();

            // Caliburn's Refresh raises a change for all properties, which covers the parameters
            // view model and the counts derived from the context.
            Refresh();
        }

        #endregion implement abstract methods

        #region private methods

        /// <summary>
        /// Asks the parameters view model, if one has been set, to update its results, then
        /// rebuilds the grid from scratch with one row for each technical point in the result.
        /// </summary>
        private void UpdateResults()
        {
            var helmertView = TransformationParametersViewModel;
            if (helmertView != null)
            {
                helmertView.UpdateResults();
            }

            // Every old row is cleared before the new rows are added, so the grid never mixes rows
            // from an earlier activation.
            using (var bag = new BindableCollectionAppender<WizardTechnicalPointResultGridViewModel>(TechnicalPointResultViewModels))
            {
                // Clear the entries.
                bag.Clear();

                foreach (var entry in ShiftRotateScaleResult.TechnicalPoints)
                {
                    var form = entry.Key;

                    // The representation is looked up for each point even when the point id is
                    // used as the label, because its image key is still needed.
                    var entityRepresentation = ShiftRotateScaleWizardContext.Perspective.RepresentationProvider.GetRepresentation(form);

                    string pointId = form.PointId();
                    string label = null;
                    // The point id is used as the label when it has text; a null or empty id, for
                    // example "", falls back to the representation label.
                    if (!string.IsNullOrEmpty(pointId))
                    {
                        label = pointId;
                    }
                    else
                    {
                        label = entityRepresentation.Label;
                    }

                    // Each row takes its position from the entry value, its label and image key
                    // from the steps above, an empty string for the fourth text argument, the
                    // point's date and time, and the coordinate order from the context.
                    var viewModel = new WizardTechnicalPointResultGridViewModel(ViewModelContext, form, entry.Value.Position,
                                                                                label, entityRepresentation.ImageKey, string.Empty, form.DateTime, ShiftRotateScaleWizardContext.CoordinateOrder);
                    bag.Add(viewModel);
                }
            }
        }

        #endregion private methods

    }
}
