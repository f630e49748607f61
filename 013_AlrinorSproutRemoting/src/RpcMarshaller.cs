/*
 * Turns remote procedure calls into bytes and back, and carries out a decoded call against a live
 * object. A caller encodes a request with MarshallRequest. The other side decodes it with
 * UnmarshallRequest, runs it through Invoke, and sends the result back through MarshallResponse
 * and UnmarshallResponse, with all encoding done by the formatter taken at construction. Invoke
 * picks the method by name and argument types, asks the host's authorization callback, and records
 * either the result or the thrown exception in the response. When a method declared to return an
 * interface hands back an object with a service id, that object is registered on the host and
 * replaced in the response by a ServiceIdentity.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace Alrinor.Sprout.Remoting
{
    public sealed class RpcMarshaller
    {
        /// <summary>
        /// Maps a returned object's runtime type to its service id, shared by all instances and
        /// threads; Guid.Empty is cached too, so a type without an id is resolved only once.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Guid> SIDCache;

        static RpcMarshaller()
        {
            SIDCache = new ConcurrentDictionary<Type, Guid>();

            // The static constructor runs once before first use, so encoders are registered before
            // any marshaller serializes.
            Serialization.RegisterEncoders();
        }

        public RpcMarshaller()
        {
            messageFormatter = RemotingServiceProvider.GetMessageFormatter();
        }

        public RpcResponse Invoke(RpcHost host, object target, RpcRequest request)
        {
            // The probe records whether any argument was null while the argument types are
            // collected.
            var probe = new ArgumentTypeProbe();

            #region Argument check

            if (host == null)
            {
                throw new ArgumentNullException( @"host" );
            }

            if (target == null)
            {
                throw new ArgumentNullException( @"target" );
            }

            if (request == null)
            {
                throw new ArgumentNullException( @"request" );
            }

            #endregion

            #region Find the method

            probe.unknownSignature = false;

            // A null argument has no runtime type, so its slot becomes null and the probe flags
            // the signature as unknown. Example: arguments ("a", null) give [String, null] with
            // unknownSignature true.
            Type[]     types = request.Arguments.Select( probe.GetArgumentType ).ToArray();
            MethodInfo methodInfo;

            if (probe.unknownSignature)
            {
                // Lookup by name alone; GetMethod(string) throws AmbiguousMatchException when the
                // name is overloaded.
                methodInfo = target.GetType().GetMethod( request.MethodName );
            }
            else
            {
                methodInfo = target.GetType().GetMethod( request.MethodName, types );
            }

            if (methodInfo == null)
            {
                #region Handle the host info method specially

                // GetInfo is answered here only when the target has no method of that name
                // matching the arguments.
                if (request.MethodName == @"GetInfo")
                {
                    return new RpcResponse { ReturnValue = RpcHostInfo.Create(), Succeeded = true };
                }

                #endregion

                throw new ArgumentException( string.Format( @"No method \'{0}\' can be found on instance of type '{1}'.", request.MethodName, target.GetType() ), @"request" );
            }

            #endregion

            #region Process and authorize method call

            // A host without a callback allows every call; a callback returning false leads to the
            // RemotingException at the end.
            if (host.AuthorizationCallback == null || host.AuthorizationCallback( request, methodInfo ))
            {
                var response = new RpcResponse();

                try
                {
                    // Reflection wraps exceptions thrown inside the called method in
                    // TargetInvocationException, so the first catch unwraps it to report the
                    // method's own exception; the second catches failures of the invocation
                    // itself, such as mismatched argument types.
                    var value = methodInfo.Invoke( target, request.Arguments );

                    response.ReturnValue = value;
                    response.Succeeded   = true;

                    // Runs after Succeeded is set, so the stored return value may be swapped in
                    // place for a ServiceIdentity through the ref argument.
                    TryGetServiceIdentity( host, methodInfo.ReturnType, ref response.ReturnValue );
                }
                catch (TargetInvocationException e)
                {
                    response.Succeeded = false;
                    response.Exception = e.InnerException;
                }
                catch (Exception e)
                {
                    response.Succeeded = false;
                    response.Exception = e;
                }

                return response;
            }

            #endregion

            throw new RemotingException( @"Access is denied. The server has not authorized a method call to the specified object." );
        }

        public byte[] MarshallRequest(ServiceIdentity serviceIdentity, string methodName, params object[] arguments)
        {
            if (serviceIdentity == null)
            {
                throw new ArgumentNullException( @"serviceIdentity" );
            }

            if (string.IsNullOrEmpty( methodName ))
            {
                throw new ArgumentNullException( @"methodName" );
            }

            if (serviceIdentity.Address == null)
            {
                throw new ArgumentException( @"ServiceIdentity.Address.Metadata can not be null.", @"serviceIdentity" );
            }

            var request = new RpcRequest
            {
                ServiceId = serviceIdentity.Address.Metadata.Id,
                InstanceId = serviceIdentity.InstanceId,
                MethodName = methodName,
                Arguments = arguments,
            };

            return Serialize( request );
        }

        public byte[] MarshallResponse(RpcResponse response)
        {
            if (response != null)
            {
                return Serialize( response );
            }

            // Null in gives null out; UnmarshallResponse likewise maps null or empty bytes to
            // null.
            return null;
        }

        public RpcRequest UnmarshallRequest(byte[] request)
        {
            if (request == null)
            {
                throw new ArgumentNullException( @"request" );
            }

            if (request.Length == 0)
            {
                throw new ArgumentNullException( @"request" );
            }

            // The cast throws InvalidCastException if the bytes decode to anything other than an
            // RpcRequest.
            return (RpcRequest)Deserialize( request );
        }

        public RpcResponse UnmarshallResponse(byte[] response)
        {
            if (response != null && response.Length > 0)
            {
                return (RpcResponse)Deserialize( response );
            }

            return null;
        }

        #region non-public methods

        private sealed class ArgumentTypeProbe
        {
            #region fields

            public bool unknownSignature;

            #endregion

            #region methods

            /// <summary>
            /// Used as a Select projector, and the flag persists across calls, so one null anywhere
            /// in the list marks the whole signature unknown.
            /// </summary>
            internal Type GetArgumentType(object argument)
            {
                if (argument == null)
                {
                    unknownSignature = true;

                    return null;
                }

                return argument.GetType();
            }

            #endregion
        }

        private sealed class ServiceIdResolver
        {
            #region fields

            public Type declaredType;

            #endregion

            #region methods

            /// <summary>
            /// Uses the IID from a ServiceContractAttribute on the declared return type first;
            /// otherwise reads a public static Guid field named SID on t, the runtime type passed
            /// by GetOrAdd; returns Guid.Empty when neither exists.
            /// </summary>
            internal Guid ResolveServiceId(Type t)
            {
                var att = declaredType.GetCustomAttributes( typeof( ServiceContractAttribute ), false ).FirstOrDefault() as ServiceContractAttribute;

                if (att != null)
                {
                    return att.IID;
                }

                var field = t.GetField( @"SID", BindingFlags.Public | BindingFlags.Static );

                if (field != null && field.FieldType == typeof( Guid ))
                {
                    return (Guid)field.GetValue( null );
                }

                return Guid.Empty;
            }

            #endregion
        }

        /// <summary>
        /// Returns true only when value was registered on the host and replaced by its
        /// ServiceIdentity; host must be an RpcHost or the cast throws.
        /// </summary>
        static bool TryGetServiceIdentity(object host, Type declaredType, ref object value)
        {
            var resolver = new ServiceIdResolver();
            resolver.declaredType = declaredType;

            if (value == null)
            {
                return false;
            }

            if (!resolver.declaredType.IsInterface)
            {
                return false;
            }

            // Under concurrent first calls for one type GetOrAdd may run the resolver more than
            // once, but only one result is stored.
            var sid = SIDCache.GetOrAdd( value.GetType(), resolver.ResolveServiceId );

            if (sid != Guid.Empty)
            {
                // Each successful call builds a new ServiceIdentity with a freshly generated
                // instance id.
                var serviceInfo = new ServiceIdentity( new ServiceMetadata( sid, resolver.declaredType ), Guid.NewGuid() );

                if (( (RpcHost)host ).TryRegisterServiceInstance( serviceInfo.Address.Metadata, serviceInfo.InstanceId, value ))
                {
                    value = serviceInfo;
                    return true;
                }
            }

            return false;
        }

        object Deserialize(byte[] bytes)
        {
            return messageFormatter.Deserialize( bytes );
        }

        byte[] Serialize(object o)
        {
            return (byte[])messageFormatter.Serialize( o );
        }

        #endregion

        #region fields

        /// <summary>
        /// Set once in the constructor and used by both Serialize and Deserialize.
        /// </summary>
        private readonly IRpcMessageFormatter messageFormatter;

        #endregion
    }
}
