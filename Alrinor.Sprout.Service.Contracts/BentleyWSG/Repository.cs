namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// A repository (data source) of the gateway.
    /// </summary>
    public class Repository
    {
        public string Id { get; set; }
    }
}
