namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// The <see cref="N:Alrinor.Sprout.ComponentModel"/> contains component model classes.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
