using System;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// The reply to a metadata query. Only its wire type code is registered (see Serialization); this transport builds no
    /// instance of it.
    /// </summary>
    [Serializable]
    public sealed class MetadataQueryResponse
    {
    }
}
