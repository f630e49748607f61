namespace Alrinor.Sprout.Pcl.Operations {
    /// <summary>
    ///     Holds the documentation of the containing namespace.
    /// </summary>
    internal class NamespaceDoc {
    }
}
