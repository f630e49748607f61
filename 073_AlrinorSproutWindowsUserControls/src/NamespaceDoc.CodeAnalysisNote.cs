using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    ///     The NamespaceDoc class is used by Code Analysis to support cross-namespace dependency analysis.
    ///     If Code Analysis reports a CA1506 warning, add a using statement to this namespace.
    /// </summary>
    /// <platforms>WindowsDesktop</platforms>
    internal partial class NamespaceDoc
    {
    }
}
