namespace Alrinor.Sprout.Windows.Controls.Primitives
{
    /// <summary>
    /// A placeholder class to be shown by Sandcastle help file
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
