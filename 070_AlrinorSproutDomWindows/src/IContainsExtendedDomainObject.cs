using System;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Windows
{
    /// <summary>
    /// Represents an object which contains an extended domain object of type <see cref="ExtendedDomainObject"/>.
    /// </summary>
    public interface IContainsExtendedDomainObject
    {
        /// <summary>
        /// Return the extended domain object instance.
        /// </summary>
        ExtendedDomainObject Extended { get; }

        /// <summary>
        /// Define a factory function which returns a given extended domain object type.
        /// </summary>
        /// <value>
        /// The extension domain object factory.
        /// </value>
        Func<ExtendedDomainObject> ExtendedDomainObjectFactory { get; set; }

        /// <summary>
        /// Create extended domain object for given perspective.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="perspective">Perspective</param>
        T CreateExtended<T>(IPerspective perspective) where T : ExtendedDomainObject;

        /// <summary>
        /// Prepares the extended domain object for given perspective.
        /// </summary>
        /// <param name="perspective">Perspective</param>
        void PrepareExtended(IPerspective perspective);
    }
}
