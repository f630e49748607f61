namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
    using Alrinor.Sprout.Dom.Cogo.Applications;

    /// <summary>
    /// Flyout that shows a saved COGO application's method input (read only: InitializeState opens other sources read only).
    /// </summary>
    public sealed class CogoMethodInputInfoFlyoutViewModel : CogoMethodInputFlyoutViewModelBase
    {
        public CogoMethodInputInfoFlyoutViewModel(ComputePointsMethodBaseViewModel innerViewModel, ICogoApplication application)
            : base(innerViewModel, application)
        {
        }
    }
}
