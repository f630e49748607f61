using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// Describes a side of an alignment.
    /// </summary>
    public enum SideOfAlignment
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Left side of an alignment.
        /// </summary>
        Left = 1 << 0,

        /// <summary>
        /// Right side of an alignment.
        /// </summary>
        Right = 1 << 1,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Center = 1 << 2,

        // Name that 006 (Alrinor.Sprout.Windows.Components.Infrastructure) uses.
        OnConstructionSurface = 1 << 3,
        NoSide
    }
}
