namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Base EscPressed EventArgs
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class EscPressedEventArgs : EventArgs
    {
    }
}
