using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// This class is here only for the purpose to document the namespace Alrinor.Sprout.Dom.Level
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "This class is here only for documentation")]
    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "It is required to be public.")]
    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypes should be sealed", Justification = "Generated code")]
    internal class NamespaceDoc
    {
    }
}
