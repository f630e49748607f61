namespace Alrinor.Sprout.Remoting
{
    internal sealed partial class ServiceInstance
    {
        public ServiceInstance(ServiceMetadata serviceMetadata, System.Guid instanceId, object instance)
            : this(new ServiceIdentity(serviceMetadata, instanceId), instance)
        {
        }
    }
}
