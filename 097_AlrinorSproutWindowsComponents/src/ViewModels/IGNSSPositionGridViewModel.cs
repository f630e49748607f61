using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Interface for <see cref="GNSSPositionGridViewModel"/>
    /// </summary>
    public interface IGNSSPositionGridViewModel : IDomainItemViewModel
    {
        /// <summary>
        /// Gets the gnss processing result.
        /// </summary>
        /// <value>The gnss processing result.</value>
        IGNSSProcessingResult GNSSProcessingResult { get; }
        /// <summary>
        /// Gets the gnss position.
        /// </summary>
        /// <value>The gnss position.</value>
        IGNSSPosition GNSSPosition { get; }
        /// <summary>
        /// Gets the gnss kernel result.
        /// </summary>
        /// <value>The gnss kernel result.</value>
        IGNSSKernelResult GNSSKernelResult { get; }
        /// <summary>
        /// Gets the parent gnss kernel result.
        /// </summary>
        /// <value>The parent gnss kernel result.</value>
        IGNSSKernelResult ParentGNSSKernelResult { get; }
        /// <summary>
        /// Gets a value indicating whether this instance is stored.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is stored; otherwise, <c>false</c>.
        /// </value>
        bool? IsStored { get; }
        /// <summary>
        /// Gets a value indicating whether this is a position group.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is a position group; otherwise, <c>false</c>.
        /// </value>
        bool IsPositionGroup { get; }
    }
}
