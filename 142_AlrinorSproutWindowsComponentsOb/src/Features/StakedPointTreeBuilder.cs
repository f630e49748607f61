/*
 * Specializes the point tree builder so that every node it creates wraps a
 * StakedTechnicalPointGridViewModel from the point cache. It also points the builder at the query
 * cache's mapping from abstract points to generic staked technical points. Abstract-point nodes
 * and group nodes sort their children with SortKind.Custom and the point-role comparer. Plain
 * technical-point nodes use the node's default constructor.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    internal sealed class StakedPointTreeBuilder : PointTreeBuilder
    {
        public StakedPointTreeBuilder(CategoryContainerNodeViewModel pointNode)
            : base(pointNode)
        {
        }

        /// <summary>
        /// The group node's view model comes from CreateStackedTechnicalPointViewModel, not from
        /// the GetOrCreate lookup that CreateViewModel uses for the other two node kinds.
        /// </summary>
        protected override NodeViewModel CreateAbstractPointGroupNodeViewModel(DomainItemViewModelContext context, IAbstractPoint abstractPoint, ITechnicalPoint technicalPoint)
        {
            return new NodeViewModel<StakedTechnicalPointGridViewModel>(
                abstractPoint.Id(),
                context.PointCache().CreateStackedTechnicalPointViewModel(technicalPoint),
                SortKind.Custom,
                PointRoleVmComparerField.Value);
        }

        protected override NodeViewModel CreateAbstractPointNodeViewModel(DomainItemViewModelContext context, IAbstractPoint abstractPoint, ITechnicalPoint technicalPoint)
        {
            return new NodeViewModel<StakedTechnicalPointGridViewModel>(
                abstractPoint.Id(),
                (StakedTechnicalPointGridViewModel)CreateViewModel(context, technicalPoint),
                SortKind.Custom,
                PointRoleVmComparerField.Value
                );
        }

        protected override NodeViewModel CreateNodeViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
        {
            return new NodeViewModel<StakedTechnicalPointGridViewModel>(technicalPoint.Id(), (StakedTechnicalPointGridViewModel)CreateViewModel(context, technicalPoint));
        }

        /// <summary>
        /// Both the abstract-point node and the plain technical-point node cast this result to
        /// StakedTechnicalPointGridViewModel, so the returned object must be of that type.
        /// </summary>
        protected override PointGridViewModel CreateViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
        {
            return context.PointCache().GetOrCreateStackedTechnicalPointViewModel(technicalPoint);
        }

        protected override Model.Cache.IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> GetPointSource(DomainItemViewModelContext context)
        {
            return context.QueryCache.AbstractPointToGenericStakedTechnicalPoints;
        }
    }
}
