namespace Alrinor.Sprout.Data.SkiAscii
{
    /// <summary>
    /// This class is used to add namespace docs.
    /// </summary>
    /// <remarks>
    /// To add namespace level documentation to any namespace, add a file to the documentation project
    /// and document the namespace like this.
    /// 
    /// <code>
    /// /// <summary>
    /// /// Namespace LibA
    /// /// </summary>
    /// namespace LibA
    /// {
    /// }
    /// </code>
    /// </remarks>
    internal class NamespaceDoc
    { }
}
