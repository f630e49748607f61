namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Base ShiftKeyUp EventArgs
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ShiftKeyUpEventArgs : EventArgs
    {
    }
}
