using System;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// The typed reply to a method call message. Only its wire type code is registered (see Serialization); this transport builds no
    /// instance of it.
    /// </summary>
    [Serializable]
    public sealed class MethodExecutionResponse<T>
    {
    }
}
