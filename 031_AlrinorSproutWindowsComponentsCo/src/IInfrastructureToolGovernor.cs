/*
 * Reports whether an infrastructure tool is active, and exposes an old and a new entity.
 */
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IInfrastructureToolGovernor
    {
        bool IsInfrastructureToolActive { get; }

        IEntity OldEntity { get; }

        IEntity NewEntity { get; }
    }
}
