namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
    using Alrinor.Sprout.Dom.Cogo.Applications;

    /// <summary>
    /// Flyout that edits a hidden-point COGO application's method input (the input stays editable: InitializeState leaves hidden points editable).
    /// </summary>
    public sealed class CogoHiddenPointInputFlyoutViewModel : CogoMethodInputFlyoutViewModelBase
    {
        public CogoHiddenPointInputFlyoutViewModel(ComputePointsMethodBaseViewModel innerViewModel, ICogoApplication application)
            : base(innerViewModel, application)
        {
        }
    }
}
