using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Marker interface for the viewmodels being created by the VisibilityMakerNode class.
    /// This enables the tiltFileVisibilityMarker to create this tree including subnodes.
    /// </summary>
    public interface IVisibilityMarkerNode
    {
        /// <summary>
        /// Gets a value indicating whether this instance can update the visibility
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance can update; otherwise, <c>false</c>.
        /// </value>
        bool CanUpdate { get; }
        /// <summary>
        /// Gets a value indicating whether this instance can update children.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance can update children; otherwise, <c>false</c>.
        /// </value>
        bool CanUpdateChildren { get; }
        /// <summary>
        /// Gets a value indicating whether this instance [can update parent].
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance [can update parent]; otherwise, <c>false</c>.
        /// </value>
        bool CanUpdateParent { get; }
        /// <summary>
        /// Gets the object reference the item is currently representing.
        /// </summary>
        /// <value>
        /// The object reference.
        /// </value>
        IObjectReference ObjectReference { get; }
        /// <summary>
        /// Gets or sets a value indicating whether visible only if all children visible
        /// </summary>
        /// <value>
        ///     <c>true</c> if visible only if all children visible; otherwise, <c>false</c>.
        /// </value>
        bool ExclusivelyByChildren { get; set; }
    }
}
