namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    ///     Provides a set of classes for wizard building
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
