// The constructor CutFillMapsTreeBuilder calls.
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CutFillMaps
{
    internal sealed partial class CutFillMapGridViewModel
    {
        public CutFillMapGridViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Dom.Features.CutFillMap cutFillMap)
            : base(context, cutFillMap)
        {
            // Fills the grid from the cut-fill map after the base constructor has stored the
            // context and the map.
            SetCutFillMap(cutFillMap);
        }
    }
}
