namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a WindowChangeAppearance EventArgs.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class WindowChangeAppearanceEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the TargetAppearance.
        /// </summary>
        public WindowAppearance Appearance { get; set; }
    }
}
