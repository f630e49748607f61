using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// The namespace documentation comes from a separate file.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
