namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// A piece of an entity kept apart from the entity's row; the stores' table of them is named after this type.
    /// </summary>
    internal sealed class EntityFragment
    {
    }
}
