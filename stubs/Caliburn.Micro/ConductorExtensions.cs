// Stands in for Caliburn.Micro: helpers that tie one screen's lifecycle to another's and close conducted items.
namespace Caliburn.Micro
{
    public static class ConductorExtensions
    {
        public static void CloseItem(this IConductor conductor, object item)
        {
            conductor.DeactivateItem(item, true);
        }

        public static void ActivateWith(this IActivate child, IActivate parent)
        {
            parent.Activated += (s, e) => child.Activate();
        }

        public static void DeactivateWith(this IDeactivate child, IDeactivate parent)
        {
            parent.Deactivated += (s, e) => child.Deactivate(e.WasClosed);
        }
    }
}
