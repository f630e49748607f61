namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    ///     NOTE: This class is here only to create documentation for namespaces.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
