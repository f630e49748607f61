namespace Alrinor.Sprout.Workspace
{
    /// <summary>The persistence catalog of an inventory (the local user's or the global store).</summary>
    public interface IInventoryCatalog : IPersistenceCatalog
    {
    }
}
