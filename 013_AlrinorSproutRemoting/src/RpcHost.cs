/*
 * Runs service instances for remote callers. Instances are registered under a service identity
 * (metadata plus instance id), and the provider is called on the first request that finds the
 * registered entry has no instance yet. HandleRequest unpacks a request, looks up or creates its
 * target, invokes it through the shared marshaller and packs the result or the exception into the
 * reply. Entries leave the map when an explicit release or dispose call arrives, when a call that
 * created its instance fails, or when everything is released at once.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Represents a host of RPC enpoints (methods and service instances).
    /// </summary>
    public sealed class RpcHost
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One marshaller is shared by every host in the process, so it serves requests from all of
        /// them.
        /// </summary>
        private static readonly RpcMarshaller Marshaller = new RpcMarshaller();
        private readonly Func<ServiceMetadata, object> serviceInstanceProvider;
        /// <summary>
        /// Keyed by metadata and instance id, so one service can have many separate instances; the
        /// concurrent map lets requests on different threads look up and register entries without a
        /// shared lock.
        /// </summary>
        private readonly ConcurrentDictionary<ServiceIdentity, ServiceInstance> serviceMap = new ConcurrentDictionary<ServiceIdentity, ServiceInstance>();

        public RpcHost(Func<ServiceMetadata, object> serviceInstanceProvider)
        {
            // The provider is needed whenever a request reaches a registered entry that has no
            // instance yet, so a host without one is rejected up front.
            if (serviceInstanceProvider == null)
            {
                throw new ArgumentNullException("serviceInstanceProvider");
            }
            this.serviceInstanceProvider = serviceInstanceProvider;
        }

        /// <summary>
        /// Gets or sets the authorization callback.
        /// </summary>
        /// <value>The authorization callback.</value>
        public Func<RpcRequest, MethodInfo, bool> AuthorizationCallback { get; set; }

        /// <summary>
        /// Tries to get the service instance for the given service meta-data and instance identifier.
        /// If an instance doesn't exist yet, a new instance is created by the service instance provider.
        /// </summary>
        /// <param name="serviceMetadata">The service meta-data.</param>
        /// <param name="instanceId">The instance identifier.</param>
        /// <param name="created">true, if the instance was created.</param>
        /// <returns>
        /// The service instance.
        /// </returns>
        public object GetOrCreateServiceInstance(ServiceMetadata serviceMetadata, Guid instanceId, out bool created)
        {
            if (serviceMetadata == null) throw new ArgumentNullException("serviceMetadata");

            ServiceInstance serviceInstance;
            // Only identities added through TryRegisterServiceInstance are found; an unknown
            // identity always fails, so instances are never created for unregistered ids.
            if (!serviceMap.TryGetValue(new ServiceIdentity(serviceMetadata, instanceId), out serviceInstance))
            {
                throw new ServiceUnavailableException(serviceMetadata + ", " + instanceId);
            }
            // Locking the entry itself means two requests for the same identity cannot both call
            // the provider, while requests for other identities are not blocked.
            lock (serviceInstance)
            {
                if (serviceInstance.IsInstanceCreated)
                {
                    created = false;
                    return serviceInstance.Instance;
                }

                serviceInstance.Instance = serviceInstanceProvider(serviceMetadata);
                // The provider's result is checked through IsInstanceCreated, and the request
                // fails if the entry still does not count as created.
                if (!serviceInstance.IsInstanceCreated)
                {
                    throw new ServiceUnavailableException(serviceMetadata + ", " + instanceId);
                }
                Logger.Debug("Creating new service instance {0} for {1}", instanceId, serviceMetadata);

                created = true;
                return serviceInstance.Instance;
            }
        }

        /// <summary>
        /// Handles the specified request message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// the serialized response
        /// </returns>
        public byte[] HandleRequest(byte[] message)
        {
            ServiceMetadata serviceMetadata = null;
            RpcRequest rpcRequest = null;
            // Set to true only when GetOrCreateServiceInstance created the instance for this
            // request, so the catch block can undo that creation.
            var touched = false;
            byte[] response;
            try
            {
                rpcRequest = (RpcRequest) Marshaller.UnmarshallRequest(message);
                serviceMetadata = new ServiceMetadata(rpcRequest.ServiceId);
                
                var target = GetOrCreateServiceInstance(serviceMetadata, rpcRequest.InstanceId, out touched);

                response = Marshaller.MarshallResponse(Marshaller.Invoke(this, target, rpcRequest));
            }
            catch (Exception ex)
            {
                // A failure after this request created the instance removes the entry from the
                // map. Later requests for the same identity then fail as unavailable until it is
                // registered again.
                if (touched)
                {
                    ReleaseServiceInstance(new ServiceIdentity(serviceMetadata, rpcRequest.InstanceId));
                }
                try
                {
                    Logger.Error(ex, "Error while processing RPC request");
                    // The failure goes back to the caller as an unsuccessful response that carries
                    // the exception, instead of being thrown out of HandleRequest.
                    response = Marshaller.MarshallResponse(new RpcResponse
                    {
                        Succeeded = false, Exception = ex
                    });
                }
                catch (Exception e)
                {
                    Logger.Error(e, "Error while processing RPC response");
                    // If even the error response cannot be marshalled, the caller receives null.
                    response = null;
                }
            }
            finally
            {
                // Runs on success and on failure. For example, a request whose method name is the
                // IDisposable full name followed by ".Dispose" and whose argument list is empty
                // ends the instance's lifetime. The same call with any argument is treated as an
                // ordinary call.
                if (rpcRequest != null &&
                    (Equals(rpcRequest.MethodName, typeof(IRpcHandle).FullName + "." + "Release") ||
                     Equals(rpcRequest.MethodName, typeof(IDisposable).FullName + "." + "Dispose")) &&
                    !Enumerable.Any(rpcRequest.Arguments))
                {
                    ReleaseServiceInstance(new ServiceIdentity(serviceMetadata, rpcRequest.InstanceId));
                }
            }
            return response;
        }

        /// <summary>
        /// Releases all service instances.
        /// </summary>
        public void ReleaseAllServiceInstances()
        {
            // The snapshot is taken before clearing, so entries are disposed after the map is
            // already empty. Entries that were registered but never got an instance are dropped
            // without disposal.
            var values = Enumerable.ToList(serviceMap.Values);
            serviceMap.Clear();
            foreach (var entry in values)
            {
                if (entry == null || !entry.IsInstanceCreated) continue;
                entry.Instance.TryDispose();
            }
        }

        /// <summary>
        /// Releases the specified service instance.
        /// </summary>
        /// <param name="serviceIdentity">The service identity.</param>
        public void ReleaseServiceInstance(ServiceIdentity serviceIdentity)
        {
            ServiceInstance value;
            if (serviceIdentity == null)
            {
                throw new ArgumentNullException("serviceIdentity");
            }

            // The key is rebuilt from the identity's address metadata and instance id. The entry
            // is removed even when it has no instance, but only created instances are disposed; an
            // entry without one still logs the warning below.
            if (serviceMap.TryRemove(
                new ServiceIdentity(serviceIdentity.Address.Metadata, serviceIdentity.InstanceId), out value) && value != null && value.IsInstanceCreated)
            {
                value.Instance.TryDispose();
                Logger.Debug("Releasing service instance {0}", serviceIdentity);
                return;
            }
            Logger.Warn("Service instance not found for {0}. Unable to release this service instance.", serviceIdentity);
        }

        /// <summary>
        /// Tries to register the service instance.
        /// </summary>
        /// <param name="serviceMetadata">The service meta-data.</param>
        /// <param name="instanceId">The instance identifier.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public bool TryRegisterServiceInstance(ServiceMetadata serviceMetadata, Guid instanceId, object target)
        {
            if (serviceMetadata == null)
            {
                throw new ArgumentNullException("serviceMetadata");
            }
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            var serviceIdentity = new ServiceIdentity(serviceMetadata, instanceId);
            Logger.Debug("Registering service instance {0}", serviceIdentity);

            // TryAdd returns false when the identity is already registered, and the existing entry
            // and its instance stay unchanged.
            return serviceMap.TryAdd(serviceIdentity, new ServiceInstance(serviceIdentity, target));
        }
    }
}
