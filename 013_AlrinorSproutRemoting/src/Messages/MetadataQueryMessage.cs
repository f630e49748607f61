using System;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// A query for a service's metadata. Only its wire type code is registered (see Serialization); this transport builds no
    /// instance of it.
    /// </summary>
    [Serializable]
    public sealed class MetadataQueryMessage
    {
    }
}
