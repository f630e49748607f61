namespace Alrinor.Sprout.Data.ShapeFile
{
    /// <summary>
    /// The NamespaceDoc class documents the ShapeFile namespace.
    /// It would more strictly be called an assembly documentation class.
    /// </summary>
    /// <remarks>
    /// This class is not intended to be instantiated.
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}
