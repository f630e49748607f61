namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using Alrinor.Sprout.Dom.Infrastructure.Road;

    /// <summary>
    /// The constructor InfrastructureTreeBuilder calls: the header row of a road's cross-section assignments, in the given sorting group.
    /// </summary>
    internal sealed partial class CrossSectionAsignmentsGridViewModel
    {
        public CrossSectionAsignmentsGridViewModel(IRoad road, string name, string imageKey, int sortingGroup)
            : base(name, string.Empty, imageKey)
        {
            this.SortingGroup = sortingGroup;
        }
    }
}
