namespace Alrinor.Sprout.Windows.Controls.Xna;

/// <summary>
/// Namespace documentation.
/// </summary>
internal class NamespaceDoc;
