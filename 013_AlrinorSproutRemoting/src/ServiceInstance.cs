/*
 * Pairs a fixed service identity with an optional live object for that service. Instance can be
 * set or replaced at any time, and IsInstanceCreated only reports whether it is currently
 * non-null.
 */
namespace Alrinor.Sprout.Remoting
{
    internal sealed partial class ServiceInstance
    {
        private readonly ServiceIdentity serviceIdentity;
        private object instance;

        /// <summary>
        /// Passes a null instance, so the object is supplied later through the Instance setter.
        /// </summary>
        public ServiceInstance(ServiceMetadata serviceMetadata, System.Guid instanceId)
            : this(serviceMetadata, instanceId, (object)null)
        {
        }

        public ServiceInstance(ServiceIdentity serviceIdentity, object instance)
        {
            this.serviceIdentity = serviceIdentity;
            this.Instance = instance;
        }

        public ServiceIdentity Identity
        {
            get { return this.serviceIdentity; }
        }

        public object Instance
        {
            get { return this.instance; }
            set { this.instance = value; }
        }

        public bool IsInstanceCreated
        {
            get { return this.Instance != null; }
        }
    }
}
