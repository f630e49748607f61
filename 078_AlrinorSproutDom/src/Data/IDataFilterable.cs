namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Defines an object whose data can be filtered.
    /// </summary>
    public interface IDataFilterable
    {
        /// <summary>
        /// Gets the kind of the data filter.
        /// </summary>
        DataFilterKind DataFilterKind { get; }
    }
}
