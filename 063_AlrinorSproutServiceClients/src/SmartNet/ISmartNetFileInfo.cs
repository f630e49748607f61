namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// Interface for all smartnet file info's
    /// </summary>
    public interface ISmartNetFileInfo
    {
        /// <summary>
        /// Size of file
        /// </summary>
        int FileSizeBytes { get; }

        /// <summary>
        /// File name as reported for this correction data file.
        /// </summary>
        string FileName { get; }
    }
}
