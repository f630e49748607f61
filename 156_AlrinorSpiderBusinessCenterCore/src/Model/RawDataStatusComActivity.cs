namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describes the quality of the connection on a mobile device.
    /// </summary>
    public enum RawDataStatusComActivity
    {
        /// <summary>
        /// Was connected to server but no response
        /// </summary>
        NoResponse,

        /// <summary>
        /// Lost Connection to server
        /// </summary>
        Disconnected,

        /// <summary>
        /// Download Phase
        /// </summary>
        Download,

        /// <summary>
        /// Normal Receiving transfer
        /// </summary>
        ReceiveData,

        /// <summary>
        /// Status Receive transfer
        /// </summary>
        ReceiveStatus,

        /// <summary>
        /// Server removed data
        /// </summary>
        Removed,

        /// <summary>
        /// Initial connection state
        /// </summary>
        Connecting,
    }
}
