using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Graphics.Xna;

/// <summary>
///    A class that is used by doxygen to generate api documentation for the namespace.
/// </summary>
/// <remarks>
///    The class is not meant to be used but it is required for doxygen to identify the existing of the
///    namespace.
/// </remarks>
[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Doxygen only class, not meant to be used.")]
class NamespaceDoc
{
}
