/*
 * Serializable result of a remote call, with the exception, return value and success flag under
 * one-letter member names.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
    [Serializable]
    public sealed class RpcResponse
    {
        [DataMember(Name = "e")]
        public Exception Exception;

        [DataMember(Name = "r")]
        public object ReturnValue;

        [DataMember(Name = "s")]
        public bool Succeeded;
    }
}
