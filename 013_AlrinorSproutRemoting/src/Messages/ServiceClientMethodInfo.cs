using System;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Describes a client-side method of a service contract. Only its wire type code is registered (see Serialization); this transport builds no
    /// instance of it.
    /// </summary>
    [Serializable]
    public sealed class ServiceClientMethodInfo
    {
    }
}
