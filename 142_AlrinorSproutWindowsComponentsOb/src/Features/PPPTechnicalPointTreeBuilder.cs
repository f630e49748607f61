/*
 * Gives the shared point tree builder the GNSS PPP variant of its points and nodes. Its points
 * come from the query cache's map from abstract points to GNSS PPP technical points. Each node
 * wraps a PPPTechnicalPointGridViewModel taken from the context's point cache. Group nodes get
 * theirs from CreatePPPTechnicalPointViewModel. Abstract-point and plain nodes go through
 * CreateViewModel, which calls GetOrCreatePPPTechnicalPointViewModel.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Abstract-point and group nodes use the abstract point's id and sort their children with the
    /// custom point-role comparer. Plain nodes use the technical point's id and pass no sort
    /// settings. Two node factories cast the result of CreateViewModel back to the PPP grid type,
    /// so that method must keep returning the PPP view model from the point cache.
    /// </summary>
    internal sealed class PPPTechnicalPointTreeBuilder : PointTreeBuilder
    {
        /// <inheritdoc />
        public PPPTechnicalPointTreeBuilder(CategoryContainerNodeViewModel pointNode)
            : base(pointNode)
        {
        }

        /// <inheritdoc />
        protected override NodeViewModel CreateAbstractPointGroupNodeViewModel(
            DomainItemViewModelContext context,
            IAbstractPoint abstractPoint,
            ITechnicalPoint technicalPoint)
            => new NodeViewModel<PPPTechnicalPointGridViewModel>(
                abstractPoint.Id(),
                context.PointCache().CreatePPPTechnicalPointViewModel(technicalPoint),
                Windows.SortKind.Custom,
                PointRoleVmComparerField.Value);

        /// <inheritdoc />
        protected override NodeViewModel CreateAbstractPointNodeViewModel(
            DomainItemViewModelContext context,
            IAbstractPoint abstractPoint,
            ITechnicalPoint technicalPoint)
            => new NodeViewModel<PPPTechnicalPointGridViewModel>(
                abstractPoint.Id(),
                (PPPTechnicalPointGridViewModel)this.CreateViewModel(context, technicalPoint),
                Windows.SortKind.Custom,
                PointRoleVmComparerField.Value);

        /// <inheritdoc />
        protected override NodeViewModel CreateNodeViewModel(
            DomainItemViewModelContext context,
            ITechnicalPoint technicalPoint)
            => new NodeViewModel<PPPTechnicalPointGridViewModel>(
                technicalPoint.Id(),
                (PPPTechnicalPointGridViewModel)this.CreateViewModel(context, technicalPoint));

        /// <inheritdoc />
        protected override PointGridViewModel CreateViewModel(
            DomainItemViewModelContext context,
            ITechnicalPoint technicalPoint)
            => context.PointCache().GetOrCreatePPPTechnicalPointViewModel(technicalPoint);

        /// <inheritdoc/>
        protected override IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> GetPointSource(
            DomainItemViewModelContext context)
            => context.QueryCache.AbstractPointToGNSSPppTechnicalPoints;
    }
}
