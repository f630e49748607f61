using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A counted handle on a referenced object.
    /// </summary>
    public interface IProxyHandle<T> : ICloneable, IDisposable
    {
        T Referenced { get; }
    }
}
