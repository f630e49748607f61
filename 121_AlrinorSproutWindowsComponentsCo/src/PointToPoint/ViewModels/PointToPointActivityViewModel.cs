/*
 * Drives the point-to-point measurement activity by turning incoming measure parameters into a
 * fresh PointToPointMethodViewModel as the active item. Each new method view model shares this
 * activity's results collection and carries over the previous one's distance kind and mode. The
 * report command checks the active item's report readiness and turns its results into cogo
 * applications for ShowReport.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.ViewModels
{
    public sealed partial class PointToPointActivityViewModel : CogoActivityViewModel
    {
        /// <summary>
        /// Shared with every method view model created in HandleParameters, so the view binds to
        /// one collection across successive measurements.
        /// </summary>
        private readonly BindableCollection<ICogoResultViewModel> results;
        private readonly ICommand showReportCommand;

        #region ViewModelInterface

        /// <inheritdoc/>
        public BindableCollection<ICogoResultViewModel> Results => results;

        /// <summary>
        /// Command that shows the report.
        /// </summary>
        public ICommand ShowReportCommand => showReportCommand;

        #endregion // ViewModelInterface

        #region IViewModelPartApplications

        /// <inheritdoc/>
        public override ICollection<GraphicalViewMode> ViewModes =>
            new List<GraphicalViewMode> { GraphicalViewMode.MeasurePointToPoint };

        #endregion // IViewModelPartApplications

        #region ICogoActivity

        /// <inheritdoc/>
        public override bool CanHandleParameters(BaseCommandParameters commandParameters)
        {
            // Only measure parameters are accepted, which matches HandleParameters ignoring every
            // other parameter type.
            return commandParameters is CogoMeasureParameters;
        }

        /// <inheritdoc/>
        public override void HandleParameters(BaseCommandParameters commandParameters)
        {
            switch (commandParameters)
            {
                case CogoMeasureParameters radialMeasureParameters:

                    // While a measurement is in progress, new parameters continue it rather than
                    // replacing the active item.
                    if (IsMeasuring)
                    {
                        ContinueMeasuring();
                        break;
                    }

                    // If the current item is already point-to-point, its distance kind and mode
                    // are reused, so a user's earlier choice of mode survives the next
                    // measurement; otherwise the defaults are Normal3D and Radial.
                    ActiveItem = ActiveItem is PointToPointMethodViewModel pointToPoint
                        ? new PointToPointMethodViewModel(
                            DocumentContext,
                            new CogoCalculation(),
                            ShapeManager,
                            Results,
                            pointToPoint.CogoDistanceKind,
                            pointToPoint.ModeKind,
                            radialMeasureParameters.StartPoint,
                            radialMeasureParameters.EndPoint)
                        : new PointToPointMethodViewModel(
                            DocumentContext,
                            new CogoCalculation(),
                            ShapeManager,
                            Results,
                            CogoDistanceKind.Normal3D,
                            PointToPointMethodViewModel.PointToPointModeKind.Radial,
                            radialMeasureParameters.StartPoint,
                            radialMeasureParameters.EndPoint);
                    break;
            }
        }

        #endregion // ICogoActivity

        #region CommandImplementation

        /// <summary>
        /// Can-Command that determines whether or not it is possible
        /// to show a report.
        /// </summary>
        private bool CanShowReport(object arg)
        {
            // The `?.` yields null when the active item is not an ICogoMethodViewModel, and null
            // == true is false, so such items disable the command.
            return arg is ReportDescription && ActiveItem != null && (
                ActiveItem as ICogoMethodViewModel
            )?.CanShowReport == true;
        }

        /// <summary>
        /// Command that shows a report.
        /// </summary>
        private void ExecuteShowReport(object obj)
        {
            if (!(obj is ReportDescription id))
            {
                return;
            }

            // The selection is stored before the type check, so it is recorded even when no report
            // follows.
            SelectedReport = id;

            if (!(ActiveItem is PointToPointMethodViewModel r2p))
            {
                return;
            }

            // The Select is lazy and runs only when ShowReport enumerates it, asking each result
            // for all its results.
            var resultsToReport =
                r2p.Results.Select(x => x.GetCogoApplication(includeAllResults: true));
            ShowReport(resultsToReport);
        }
        #endregion // CommandImplementation
    }
}
