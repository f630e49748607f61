using Caliburn.Micro;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.ViewModels
{
    public sealed partial class PointToPointActivityViewModel
    {
        /// <summary>
        /// The point-to-point activity of the COGO pane: its measured results and its report
        /// command, handling the measure-point-to-point view mode as the compute-points activity
        /// handles its own.
        /// </summary>
        public PointToPointActivityViewModel(IDocumentContextManager documentContextManager, ShapeManager shapeManager) : base(documentContextManager, shapeManager)
        {
            results = new BindableCollection<ICogoResultViewModel>();
            showReportCommand = new DelegateCommand(ExecuteShowReport, CanShowReport);
            ProjectGraphicalViewModeManager.Instance.RegisterHandler(this);
            ViewMode = GraphicalViewMode.MeasurePointToPoint;
            DisplayName = Resources.MeasurePointToPointViewModel_Header_Measure_point_to_point;
        }
    }
}
