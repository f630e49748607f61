namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    /// Träger der Namespace-Dokumentation.
    /// </summary>
    internal partial class NamespaceDoc {}
}
