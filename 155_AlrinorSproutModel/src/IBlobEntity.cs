namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Marks an entity that is stored as a blob, written straight through without a change list entry.
    /// </summary>
    public interface IBlobEntity
    {
    }
}
