namespace Alrinor.Sprout.Utility.DynamicProxy
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Is handed every call made through a proxy from <see cref="DynamicProxy.CreateProxy{T}"/>.
    /// </summary>
    public interface IInterceptor
    {
        void Handle(InterceptorArgs args);
    }

    /// <summary>
    /// One call through a proxy: Proceed runs it on the target and keeps its return value in Result.
    /// </summary>
    public sealed class InterceptorArgs
    {
        private readonly object target;

        internal InterceptorArgs(object target, MethodInfo method, object[] arguments)
        {
            this.target = target;
            this.Method = method;
            this.Arguments = arguments;
        }

        public MethodInfo Method { get; }

        public object[] Arguments { get; }

        public object Result { get; set; }

        public void Proceed()
        {
            try
            {
                this.Result = this.Method.Invoke(this.target, this.Arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>
    /// Builds an object of interface T that hands each call to an interceptor, which may run it on the target.
    /// </summary>
    public static class DynamicProxy
    {
        public static T CreateProxy<T>(IInterceptor interceptor, T target) where T : class
        {
            if (interceptor == null)
            {
                throw new ArgumentNullException(nameof(interceptor));
            }

            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
#if NETFRAMEWORK
            return (T)new InterceptingProxy(typeof(T), interceptor, target).GetTransparentProxy();
#else
            object proxy = DispatchProxy.Create<T, InterceptingProxy>();
            ((InterceptingProxy)proxy).Set(interceptor, target);
            return (T)proxy;
#endif
        }

#if NETFRAMEWORK
        private sealed class InterceptingProxy : System.Runtime.Remoting.Proxies.RealProxy
        {
            private readonly IInterceptor interceptor;
            private readonly object target;

            public InterceptingProxy(Type type, IInterceptor interceptor, object target) : base(type)
            {
                this.interceptor = interceptor;
                this.target = target;
            }

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                var args = new InterceptorArgs(this.target, (MethodInfo)call.MethodBase, call.Args);
                try
                {
                    this.interceptor.Handle(args);
                    return new System.Runtime.Remoting.Messaging.ReturnMessage(args.Result, args.Arguments, args.Arguments.Length, call.LogicalCallContext, call);
                }
                catch (Exception e)
                {
                    return new System.Runtime.Remoting.Messaging.ReturnMessage(e, call);
                }
            }
        }
#else
        public class InterceptingProxy : DispatchProxy
        {
            private IInterceptor interceptor;
            private object target;

            internal void Set(IInterceptor interceptor, object target)
            {
                this.interceptor = interceptor;
                this.target = target;
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                var call = new InterceptorArgs(this.target, targetMethod, args);
                this.interceptor.Handle(call);
                return call.Result;
            }
        }
#endif
    }
}
