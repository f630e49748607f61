namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    /// <summary/>
    internal class NamespaceDoc
    {
    }
}
