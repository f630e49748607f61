namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Base EnterPressed EventArgs
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class EnterPressedEventArgs : EventArgs
    {
    }
}
