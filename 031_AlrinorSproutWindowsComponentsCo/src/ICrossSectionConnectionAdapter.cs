/*
 * Keeps a map from each object reference to a list of connected references. Adding and removing a
 * connection each have a matching Can check that takes the same pair of references.
 */
using Alrinor.Sprout.Model;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface ICrossSectionConnectionAdapter
    {
        /// <summary>
        /// Each dictionary key holds a list of references, so one from-reference can connect to
        /// several others.
        /// </summary>
        IDictionary<IObjectReference, IList<IObjectReference>> Connections { get; }

        void AddConnection(IObjectReference from, IObjectReference to);
        bool CanAddConnection(IObjectReference from, IObjectReference to);

        void RemoveConnection(IObjectReference from, IObjectReference to);
        bool CanRemoveConnection(IObjectReference from, IObjectReference to);
    }
}
