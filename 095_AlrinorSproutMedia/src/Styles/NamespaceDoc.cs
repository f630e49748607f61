namespace Alrinor.Sprout.Media.Styles
{
    /// <summary>
    /// The namespace description class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
