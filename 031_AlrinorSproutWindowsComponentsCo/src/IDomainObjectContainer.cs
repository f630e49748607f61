/*
 * Gives access to a held domain object, its object reference, its entity and the root entity.
 */
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IDomainObjectContainer
    {
        IDomainObject DomainObject { get; }

        IObjectReference ERef { get; }

        IEntity Entity { get; }

        IEntity Root { get; }
    }
}
