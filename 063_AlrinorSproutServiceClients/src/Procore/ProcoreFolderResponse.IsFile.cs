namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreFolderResponse
    {
        /// <summary>
        /// Whether the created entry is a file rather than a folder.
        /// </summary>
        public bool IsFile { get; set; }
    }
}
