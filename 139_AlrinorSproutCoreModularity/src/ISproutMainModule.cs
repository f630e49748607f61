/*
 * Extends ISproutModule with a parameterless Execute method; the CA1040 suppression's
 * justification treats the main module export as one architectural unit.
 */
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Core.Modularity
{
    [SuppressMessage(
        "Microsoft.Design",
        "CA1040:AvoidEmptyInterfaces",
        Justification = "Defining a marker interface is fine in this case because the main module export forms an architectural (conceptual) unit.")]
    public interface ISproutMainModule : ISproutModule
    {
        void Execute();
    }
}
