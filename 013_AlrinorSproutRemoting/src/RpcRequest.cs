/*
 * Carries one remote call, naming the target service, instance, method and arguments, serialized
 * under single-letter member names.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
  [Serializable]
  public sealed class RpcRequest
  {
    [DataMember(Name = "a")]
    public object[] Arguments;
    [DataMember(Name = "i")]
    public Guid InstanceId;
    [DataMember(Name = "m")]
    public string MethodName;
    [DataMember(Name = "s")]
    public Guid ServiceId;
  }
}
