/*
 * Keeps one active compute-points method view model in step with an enum selector of method kinds.
 * A new method view model is built for the selected kind when the activity activates and again on
 * each SelectedItem change of the selector. Create saves the active method's result and can pass
 * it to the report display. Incoming command parameters only set the selector's Value.
 */
namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Traverse.ViewModels;
    using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using NLog;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels;

    /// <summary>
    /// Represents a class object that provides compute points method activity view model for the
    /// CommandBar.
    /// </summary>
    public sealed class ComputePointsActivityViewModel : CogoActivityViewModel
    {
        /// <summary>
        /// Used only by Create, which logs any exception here instead of letting it reach the
        /// caller.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Starts as true in the constructor, so reports are shown unless a caller turns this off.
        /// </summary>
        private bool shouldShowReport;

        private EnumViewModel methodsViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputePointsActivityViewModel"/> class.
        /// </summary>
        /// <param name="documentContextManager">
        /// The document context manager.
        /// </param>
        /// <param name="shapeManager">
        /// The shape manager.
        /// </param>
        public ComputePointsActivityViewModel(IDocumentContextManager documentContextManager, ShapeManager shapeManager) : base(documentContextManager, shapeManager)
        {
            this.shouldShowReport = true;
            // Registers with the shared view-mode manager before setting ViewMode, which matches
            // the single mode that ViewModes reports.
            ProjectGraphicalViewModeManager.Instance.RegisterHandler(this);
            this.ViewMode = GraphicalViewMode.ComputePoint;
            this.DisplayName = Properties.Resources.Compute_Points_Header;
			// The selector starts on bearing-and-bearing, and its predicate is false only for Arc.
			// Arc also has no case in CreateCOGOViewModel, where it would reach the default throw.
			MethodsViewModel = new EnumViewModel(typeof(ComputePointsMethodKind), ComputePointsMethodKind.IntersectionBearingAndBearing, s => (ComputePointsMethodKind)s != ComputePointsMethodKind.Arc);
            // Every property change on the selector reaches OnSelectedMethodChanged, which acts
            // only on SelectedItem changes.
            this.MethodsViewModel.PropertyChanged += this.OnSelectedMethodChanged;
        }

        /// <summary>
        /// Gets or sets the methods view model.
        /// </summary>
        public EnumViewModel MethodsViewModel
        {
            get => this.methodsViewModel;

            // The setter raises no change notification. The PropertyChanged handler attached in
            // the constructor stays on the instance it was attached to.
            set
            {
                this.methodsViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the report in OT_Reports
        /// </summary>
        public bool ShouldShowReport
        {
            get => this.shouldShowReport;
            set
            {
                // Notifies only on a real change, so setting the same value twice raises one
                // notification at most.
                if (this.shouldShowReport != value)
                {
                    this.shouldShowReport = value;
                    this.NotifyOfPropertyChange("ShouldShowReport");
                }
            }
        }

        /// <summary>
        /// Gets the value of <see cref="GraphicalViewMode.ComputePoint"/> in the ICollection.
        /// </summary>
        public override ICollection<GraphicalViewMode> ViewModes => new List<GraphicalViewMode>
        {
            GraphicalViewMode.ComputePoint
        };

        /// <summary>
        /// Determines whether ComputePointsActivityViewModel support the parameters.
        /// </summary>
        /// <param name="commandParameters">
        /// The command parameters.
        /// </param>
        /// <returns>
        /// True if command parameters is an instance of <see cref="CogoComputePointParameter"/>. Otherwise, False.
        /// </returns>
        public override bool CanHandleParameters(BaseCommandParameters commandParameters) => commandParameters is CogoComputePointParameter;

        /// <summary>
        /// Saves the active method's cogo application and shows its report when requested.
        /// </summary>
        public void Create()
        {
            try
            {
                // ActiveItem is null until OnActivate or a selection change sets it. A method that
                // reports it cannot create an application is skipped.
                if (this.ActiveItem != null && this.ActiveItem.CanCreateCogoApplication)
                {
                    // A Save result that is not an ICogoApplication throws InvalidCastException,
                    // which the catch below logs. A null result passes the cast, and the check
                    // that follows drops it.
                    ICogoApplication application = (ICogoApplication)this.ActiveItem.Save();
                    if (application != null)
                    {
                        if (this.ShouldShowReport)
                        {
                            // ShowReport takes a list, so the single saved application is wrapped
                            // in a one-item list.
                            List<ICogoApplication> apps = new List<ICogoApplication>() { application };
                            this.ShowReport(apps);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // All failures from saving or reporting end here. The caller of Create gets no
                // result or exception either way.
                Logger.Error(exception);
            }
        }

        /// <summary>
        /// Handle a compute point command parameter.
        /// </summary>
        /// <param name="commandParameters">
        /// The command parameters.
        /// </param>
        public override void HandleParameters(BaseCommandParameters commandParameters)
        {
            // A parameter of any other type becomes null here and is ignored, matching what
            // CanHandleParameters accepts.
            var parameters = commandParameters as CogoComputePointParameter;
            if (parameters == null)
            {
                return;
            }

            // Only the selector's Value is set here. Whether this replaces the active method
            // depends on the selector raising a SelectedItem change.
            this.MethodsViewModel.Value = parameters.Method;
        }

        protected override void OnActivate()
        {
            // The base activation runs first. Then a fresh method view model replaces any earlier
            // one, so each activation starts the chosen method anew.
            base.OnActivate();
            // This assumes SelectedItem is a non-null EnumValue wrapping a
            // ComputePointsMethodKind. A null selection would throw here.
            this.ActiveItem = this.CreateCOGOViewModel((ComputePointsMethodKind)((EnumValue)this.MethodsViewModel.SelectedItem).Value);
        }

        private ICogoMethodViewModel CreateCOGOViewModel(ComputePointsMethodKind method)
        {
            // Each created method view model gets its own CogoCalculation, so no calculation state
            // is shared between methods.
            var calc = new CogoCalculation();
            switch (method)
            {
                case ComputePointsMethodKind.IntersectionBearingAndBearing:
                    return new IntersectionBearingsMethodViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.IntersectionDistanceAndDistance:
                    return new IntersectionDistanceToDistanceMethodViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.IntersectionBearingAndDistance:
                    return new IntersectionDistanceAndBearingViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.IntersectionPoints:
                    return new IntersectionFourPointsMethodViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.IntersectionMeasurements:
                    return new IntersectionTpsObservationsViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.Traverse:
                    return new TraversePointDirectionViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.LineBasePoint:
                    return new LineBasePointViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.LineOffset:
                    return new LineOffsetPointViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.LineSegmentation:
                    return new LineSegmentationViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.ArcOffsetPoint:
                    return new ArcOffsetPointViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.ArcBasePoint:
                    return new ArcBasePointViewModel(this.DocumentContext, calc, this.ShapeManager);
                case ComputePointsMethodKind.ArcSegmentation:
                    return new ArcSegmentationViewModel(this.DocumentContext, calc, this.ShapeManager);
                // Any kind without a case, such as Arc, ends here with NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
        }

        private void OnSelectedMethodChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on the selector are ignored. A new SelectedItem rebuilds the
            // method view model, dropping whatever input the previous one held.
            if (e.PropertyName == "SelectedItem")
            {
                this.ActiveItem = this.CreateCOGOViewModel((ComputePointsMethodKind)((EnumValue)this.MethodsViewModel.SelectedItem).Value);
            }
        }
    }
}
