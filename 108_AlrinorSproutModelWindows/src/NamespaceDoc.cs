namespace Alrinor.Sprout.Model.Windows
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Namespace documentation
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
