using System;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// A method call message of the service model. Only its wire type code is registered (see Serialization); this transport builds no
    /// instance of it.
    /// </summary>
    [Serializable]
    public sealed class MethodExecutionMessage
    {
    }
}
