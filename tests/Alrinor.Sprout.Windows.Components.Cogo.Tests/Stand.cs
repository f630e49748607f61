using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    /// <summary>
    /// An interface object whose members answer from the given table (by member name; a property getter is get_Name); every
    /// other member returns its type's default. The names of the called members are recorded.
    /// </summary>
    internal sealed class Stand<T> : RealProxy where T : class
    {
        private readonly IDictionary<string, Func<object[], object>> members;

        private Stand(IDictionary<string, Func<object[], object>> members)
            : base(typeof(T))
        {
            this.members = members;
        }

        public static T Of(IDictionary<string, Func<object[], object>> members, List<string> calls = null)
        {
            return (T)new Stand<T>(members) { Calls = calls }.GetTransparentProxy();
        }

        private List<string> Calls { get; set; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            this.Calls?.Add(method.Name);
            object result = this.members.TryGetValue(method.Name, out var member)
                ? member(call.Args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
        }
    }
}
