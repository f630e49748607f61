using System.Runtime.CompilerServices;

/*!
@namespace Alrinor.Sprout.Windows.Components.Tools
@brief Namespace documentation for Alrinor.Sprout.Windows.Components
*/
namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// Provides namespace documentation.
    /// </summary>
    class NamespaceDoc
    {
    }
}
