namespace Alrinor.Sprout.Windows.Shell;

/// <summary>
/// Sprout Shell Library
/// </summary>
internal class NamespaceDoc
{
}
