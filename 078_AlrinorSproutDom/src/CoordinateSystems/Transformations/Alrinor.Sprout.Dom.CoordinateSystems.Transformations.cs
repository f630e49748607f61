namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    
    
    /// <summary>
    /// The namespace documentation is just for documentation.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
