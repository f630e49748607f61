namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// The stored content of a file version.
    /// </summary>
    internal sealed class ProcoreProstoreFileResponse
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
