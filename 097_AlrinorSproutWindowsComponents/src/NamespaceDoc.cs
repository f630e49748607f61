namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// The <see cref="Alrinor.Sprout.Windows.Components"/> namespace
    /// provides classes that let you create complex user interfaces
    /// on the WPF presentation platform.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
