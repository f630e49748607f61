namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// A project of a Procore company.
    /// </summary>
    internal sealed class ProcoreProjectResponse : ProcoreBaseResponse
    {
    }
}
