using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Flags of a level line.
    /// </summary>
    [Flags]
    public enum LevelLineFlags
    {
        None = 0,
        /// <summary>
        /// Flag values; keep members as powers of two so they combine.
        /// </summary>
        DisabledAdjustment = 1
    }
}
