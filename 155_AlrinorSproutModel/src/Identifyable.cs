using System.Xml.Serialization;

namespace Alrinor.Sprout.Model
{
    /// =================================== CLASS DOCUMENT ===================================
    /// <summary>
    /// Identifyable object interface
    /// </summary>
    public interface Identifyable
    {
        /// <summary>
        /// Gets the id. The Id identifies the entity and uniquely identifies it from <b>all</b> other entities,
        /// regardless of their Type. This means that no two derived entities can have the same id
        /// if they pertain to two or more levels of inheritance.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        string Id { get; }
    }
}
