using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// This class contains information about the SmartNet diagnostics status.
    /// </summary>
    public sealed class SmartNetDiagnosticsStatus
    {
        /// <summary>
        /// This will contain the SmartNet Server available module names.
        /// </summary>
        public List<string> AvailableModules { get; set; }
        /// <summary>
        /// This will contain the SmartNet Server available sites count.
        /// </summary>
        public int AvailableSiteCount { get; set; }
        /// <summary>
        /// This flag indicates whether SmartNet is running or not.
        /// </summary>
        public bool IsOnline { get; set; }
        /// <summary>
        /// Whether the SmartNet is connected to the SBC or not.
        /// </summary>
        public bool IsSbcConnected { get; set; }
        /// <summary>
        /// The SmartNet server version.
        /// </summary>
        public string ServerVersion { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SmartNetDiagnosticsStatus()
        {
        }
    }
}
