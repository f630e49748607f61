namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// The <see cref="Alrinor.Sprout.Remoting"/> namespace provides classes
    /// that enable remoting between multiple projects and platforms.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The current default implementation of remoting uses WCF.
    /// </para>
    /// <para>
    /// The general concept in Sprout remoting is to expose
    /// an WCF endpoints to the local instance being the server, and then allow remote
    /// instances to discover any available endpoint.
    /// We refer to endpoint providers as <b>Service Providers</b> and to the clients as
    /// <b>Service Consumers</b>. Note that a software module can both provide and
    /// consume services.
    /// </para>
    /// <para>
    /// The environment is supervised by 
    /// <see cref="Impl:Alrinor.Sprout.Remoting.ServiceMonitoring.IServiceSupervisor"/>
    /// which provides and allows management of remote endpoints.
    /// This interface represents each service endpoint using 
    /// <see cref="Impl:Alrinor.Sprout.Remoting.ServiceModel.IService"/>,
    /// and each service host using <see cref="T:Alrinor.Sprout.Remoting.ServiceModel.IServiceHost"/>
    /// </para>
    /// <para>
    /// <see cref="Alrinor.Sprout.Remoting"/> is explicitly written for WCF,
    /// <see cref="T:Alrinor.Sprout.Adaptation.AdapterWcf"/> is an
    /// adapter that uses the knowledge provided by <see cref="Alrinor.Sprout.Remoting"/>,
    /// and maintains instances of WCF endpoints.
    /// </para>
    /// <img src="WCF-Remoting.png"/>
    /// <para>
    /// Although only needed in a client that has a missing reference to a service
    /// (for instance when choosing between multiple endpoints at runtime) the remoting
    /// interface provides a <see cref="T:Alrinor.Sprout.Remoting.Services.ServiceContractAccessor`1"/>
    /// which may be used to access the current endpoint of a service.
    /// (it is not recommended to keep a copy of <see cref="Impl:Alrinor.Sprout.Remoting.ServiceModel.IServiceEndpoint"/>,
    /// as it is subject to change).
    /// </para>
    /// <para>
    /// Instances of these endpoints may be created using environmental discovery mechanism such as the
    /// <see cref="T:Alrinor.Sprout.Remoting.Services.ServiceGraphIntegrationManager"/> engine.
    /// This engine can use declarations in MEF part meta-data to register endpoints,
    /// and injects endpoints in any other MEF part based on the specification of the
    /// <see cref="T:Alrinor.Sprout.Remoting.Services.DependencyService`1"/> attribute.
    /// </para>
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}
