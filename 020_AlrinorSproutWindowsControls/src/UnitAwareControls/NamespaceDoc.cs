namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// UnitAware control namespace definition
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    class NamespaceDoc
    {
    }
}
