/*
 * Holds the single GNSS obstruction that is currently active, exported through SproutExport under
 * its coordinator interface, and tells subscribers when that selection changes.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Windows.Components.Contracts;

    [SproutExport(typeof(IGNSSObstructionCoordinator))]
    internal sealed class GNSSObstructionCoordinator
        : IGNSSObstructionCoordinator
    {
        private IGNSSObstruction activeGNSSObstruction;

        public event System.EventHandler ActiveGNSSObstructionChanged = delegate { };

        public IGNSSObstruction ActiveGNSSObstruction
        {
            get
            {
                return this.activeGNSSObstruction;
            }

            set
            {
                // Interface references are compared by identity, so setting the same instance
                // again raises no event; handlers read the new value back from the property.
                if (this.activeGNSSObstruction == value)
                {
                    return;
                }

                this.activeGNSSObstruction = value;
                this.ActiveGNSSObstructionChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }
}
