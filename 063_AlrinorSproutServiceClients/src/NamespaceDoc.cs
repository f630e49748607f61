namespace Alrinor.Sprout.Service.Clients
{
    /// <summary>
    /// Service Clients for worldwide service contract extending the <see cref="Alrinor.Sprout.Service.Contracts.GenericProxy{T}"/>
    /// </summary>
    internal class NamespaceDoc
    {
    }


}
