using Caliburn.Micro;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Common interface for all provider that will show its contents in a dockable
    /// </summary>
    public interface IDockableProvider : IScreen
    {
        /// <summary>
        /// Gets the initial position in the dockable area.
        /// </summary>
        DockPosition InitialPosition
        {
            // Read-only, so the provider decides its own initial placement.
            get;
        }
    }
}
