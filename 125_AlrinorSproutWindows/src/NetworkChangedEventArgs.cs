using System;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Defines the <see cref="NetworkChangedEventArgs" />
    /// </summary>
    public sealed class NetworkChangedEventArgs : EventArgs
    {
    }
}
