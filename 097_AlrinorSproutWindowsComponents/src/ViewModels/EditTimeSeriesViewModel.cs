/*
 * Lets the user replace a time series point result by picking a technical point. On activation the
 * existing kernel result is loaded in the background. On Accept, a new result is calculated from
 * the selected point plus the kernel's technical points, and a create-and-delete pair is submitted
 * through the catalog history. The technical point flyout is the single child screen and supplies
 * the selection, and after the operation succeeds the newly created result is selected.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Alrinor.Sprout.Extensions;
    using Geomatics.Contracts.CoordinateSystems;
    using Dom;
    using Dom.Analysis;
    using Dom.Persistence;
    using Flyouts.ViewModels;
    using Geomatics.Math;
    using Model;
    using Operations;
    using Operations.Contracts;
    using Persistence.Contracts;
    using Properties;
    using Contracts;
    using Contracts.CommandParameters;
    using Windows.UserControls.TaskDialog;
    using Workspace;

    /// <summary>
    ///   View model for the TimeSeries editor.
    /// </summary>
    public sealed class EditTimeSeriesViewModel : Conductor<IScreen>.Collection.OneActive
    {
        /// <summary>
        ///   The document context in which the <see cref="ITimeSeriesPointResult"/> to edit resides.
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        ///   The <see cref="ITimeSeriesPointResult"/> to edit.
        /// </summary>
        private readonly ITimeSeriesPointResult timeSeriesPointResult;

        /// <summary>
        ///   The current kernel containing the technical points.
        /// </summary>
        private ITimeSeriesPointKernelResult timeSeriesPointKernelResult;

        /// <summary>
        ///   The instance of the technical point view model.
        /// </summary>
        private readonly TechnicalPointFlyoutViewModel technicalPointFlyoutViewModel;

        /// <summary>
        ///   Initializes a new instance of the <see cref="EditTimeSeriesViewModel" /> class.
        /// </summary>
        public EditTimeSeriesViewModel(EditTimeSeriesPointParameters editTimeSeriesPointParameters)
        {
            // Inputs are checked in order: the parameter object, then its document context, then
            // the resolved point result, each failure throwing before any state is set.
            if (editTimeSeriesPointParameters == null)
            {
                throw new ArgumentNullException("editTimeSeriesPointParameters");
            }

            this.DisplayImageKey = ImageKeys.RenameView;
            this.DisplayName = Resources.EditTimeSeries_DisplayName;

            var documentContext = editTimeSeriesPointParameters.DocumentContext;
            if (documentContext == null)
            {
                throw new ArgumentException("Invalid document context");
            }

            this.documentContext = documentContext;

            // A null reference and an object that resolves to another type both leave this null
            // and end in the ArgumentException below.
            var timeSeriesPointResult = editTimeSeriesPointParameters.TimeSeriesPointResult?.GetObject(this.documentContext.Resolver) as ITimeSeriesPointResult;
            if (timeSeriesPointResult == null)
            {
                throw new ArgumentException("Invalid time series point result");
            }

            this.timeSeriesPointResult = timeSeriesPointResult;

            // The flyout shares this document context and is added to Items so the conductor owns
            // its lifecycle; it is activated in OnActivate.
            this.technicalPointFlyoutViewModel = new TechnicalPointFlyoutViewModel(documentContext);
            this.Items.Add(this.TechnicalPointFlyoutViewModel);
        }

        /// <summary>
        ///   Gets the technical point flyout view model.
        /// </summary>
        /// <value>The technical point flyout view model.</value>
        public TechnicalPointFlyoutViewModel TechnicalPointFlyoutViewModel
        {
            get
            {
                return this.technicalPointFlyoutViewModel;
            }
        }

        /// <summary>
        ///   Accepts the changes of the <see cref="ITimeSeriesPointResult"/>.
        /// </summary>
        public void Accept()
        {
            var technicalPoint = this.TechnicalPointFlyoutViewModel.SelectedTechnicalPoint as ITechnicalPoint;
            // The kernel result is loaded asynchronously after activation, so it is still null if
            // Accept runs before that load finishes or if no result was found; in those cases, and
            // when the selected point has no X, Y or Z, the screen closes with true without
            // recalculating.
            if (technicalPoint == null || !technicalPoint.HasXYOrZ() || this.timeSeriesPointKernelResult == null)
            {
                this.CloseScreen(true);
            }
            else
            {
                var timeSeriesCalcualtion = new TimeSeriesCalculation();
                var operations = new List<Operation>();

                ITimeSeriesPointResult pointResult = null;
                ITimeSeriesPointKernelResult kernelResult = null;

                // The calculation uses the coordinate system of the original result's parameter;
                // when it fails, an error dialog is shown and the screen stays open so another
                // point can be chosen.
                if (timeSeriesCalcualtion.TryCalculate(
                    this.documentContext.Perspective.TransformationSetProvider,
                    technicalPoint,
                    this.timeSeriesPointKernelResult.TechnicalPoints,
                    this.timeSeriesPointResult.Parameter.CRS,
                    out pointResult,
                    out kernelResult))
                {
                    // The replacement takes over the original's name, since it is created as a new
                    // entity rather than updating the old one.
                    pointResult.Name = timeSeriesPointResult.Name;

                    // Create new
                    operations.Add(new CreateTimeSeriesPointResultOperation((TimeSeriesPointResult)pointResult, (TimeSeriesPointKernelResult)kernelResult));

                    // Delete old
                    var deleteOperation = Operation.Factory.NewDeleteOperation((Alrinor.Sprout.Model.IEntity)this.timeSeriesPointResult);
                    deleteOperation.SuppressFeedback = true;
                    operations.Add(deleteOperation);

                    // Creation and deletion are submitted together as one history entry. The
                    // success callback is requested on the UI thread because it changes the
                    // selection. The screen closes right after submitting and does not wait for
                    // that callback.
                    this.documentContext.Catalog.History.Do(
                        Operation.Factory.NewSingleOrCompositeOperation(operations),
                        this.OnCreateTimeSeriesOperationSucceeded,
                        OperationNotificationOptions.InvokeOnUIThread);

                    this.CloseScreen(true);
                }
                else
                {
                    TaskDialog.ShowError(Resources.EditTimeSeries_ErrorMessage);
                }
            }
        }

        /// <summary>
        ///   Cancels the editing of the <see cref="ITimeSeriesPointResult"/>.
        /// </summary>
        public void Cancel()
        {
            this.CloseScreen(false);
        }

        /// <summary>
        ///   Called when initializing.
        /// </summary>
        protected override async void OnActivate()
        {
            // The flyout is activated here, before the await, so it is usable while the kernel
            // result is still loading.
            base.OnActivate();
            base.ActivateItem(this.TechnicalPointFlyoutViewModel);

            // Because this method is async void, the field is assigned only when the background
            // load completes, and exceptions from it are not returned to the caller.
            this.timeSeriesPointKernelResult = await this.GetResult();
        }

        /// <summary>
        ///   Gets the result asynchronously.
        /// </summary>
        /// <returns>Task.</returns>
        private Task<TimeSeriesPointKernelResult> GetResult()
        {
            // The read runs on a thread pool thread; the read catalog is disposed as soon as
            // TryGetResult returns, and null is returned when no kernel result exists.
            return Task.Run(() =>
            {
                using (var readCatalog = this.documentContext.Catalog.BeginRead())
                {
                    TimeSeriesPointKernelResult result;
                    return this.timeSeriesPointResult.TryGetResult(readCatalog, out result) ? result : null;
                }
            });
        }

        /// <summary>
        ///   Called when the creation of the <see cref="TimeSeriesPointResult"/> succeeded.
        /// </summary>
        /// <param name="o">The <see cref="ITimeSeriesPointResult"/>.</param>
        private void OnCreateTimeSeriesOperationSucceeded(IOperation o)
        {
            // The history may report either the single create operation or the composite
            // containing it, so both shapes are handled.
            var createPointOperation = o as CreateTimeSeriesPointResultOperation;
            var compositeOperation = o as CompositeOperation;

            var pointResults = new List<ITimeSeriesPointResult>();

            if (createPointOperation != null)
            {
                pointResults.AddIfNotNull(createPointOperation.Context?.Entity as ITimeSeriesPointResult);
            }
            else if (compositeOperation != null)
            {
                // Only create operations inside the composite are inspected; the delete operation
                // and any entries without an entity are skipped.
                compositeOperation.Operations
                    .OfType<CreateTimeSeriesPointResultOperation>()
                    .ForEach(op => pointResults.AddIfNotNull(op?.Context?.Entity as ITimeSeriesPointResult));
            }

            // With no created entity there is nothing to select, so the current selection is left
            // unchanged.
            if (pointResults.Count == 0)
            {
                return;
            }

            // Only the first created result is selected, which covers the one create operation
            // that Accept builds.
            this.documentContext.SelectionManager.Select(
                this,
                new SelectedItem(ObjectReference.Create((Identifyable)pointResults[0])));
        }
    }
}
