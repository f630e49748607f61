// The constructor SurfacesTreeBuilder and ComparisonMapsTreeBuilder call.
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    internal sealed partial class SurfaceGridViewModel
    {
        public SurfaceGridViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Dom.Features.Surface surface)
            : base(context, surface)
        {
            // Fills the grid from the surface after the base constructor has stored the context
            // and the surface.
            SetSurface(surface);
        }
    }
}
