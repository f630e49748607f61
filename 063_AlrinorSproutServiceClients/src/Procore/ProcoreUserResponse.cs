namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// A Procore user named in a file response.
    /// </summary>
    internal sealed class ProcoreUserResponse
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }
}
