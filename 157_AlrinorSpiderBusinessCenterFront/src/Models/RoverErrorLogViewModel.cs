using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Settings for the rover error log page and where it loads its data from.
    /// </summary>
    public sealed class RoverErrorLogViewModel
    {
        /// <summary>
        /// Username whose details will be shown.
        /// </summary>
        /// <value>Username</value>
        public string Username { get; set; }

        /// <summary>
        /// URL to the JSON endpoint from which to load data. Used to define the data sources in the view.
        /// </summary>
        /// <value>URL</value>
        public string DataUrl { get; set; }

        /// <summary>
        /// URL to the remote command to fetch the summary from the server.
        /// </summary>
        /// <value>RPC command URL</value>
        public string SummaryUrl { get; set; }

        /// <summary>
        /// URL to the remote command to fetch the details from the server.
        /// </summary>
        /// <value>RPC command URL</value>
        public string DetailUrl { get; set; }

        /// <summary>
        /// Should the data be loaded from the server straight away? In case of true, the data will be loaded automatically as the page
        /// is loaded and the first item (day) is selected. Otherwise, the user has to make the selection to load the data.
        /// </summary>
        /// <value><c>true</c> to load data right away; otherwise, <c>false</c>.</value>
        public bool LoadDirect { get; set; }

        /// <summary>
        /// Fixed; there is no setter.
        /// </summary>
        public int DaysCount { get; } = 7; // Number of days to display.

        /// <summary>
        /// The parameterless constructor used for binding sets Username to an empty string instead
        /// of null.
        /// </summary>
        public RoverErrorLogViewModel() : this(string.Empty)
        {
        }

        public RoverErrorLogViewModel(string username)
        {
            Username = username;
        }
    }

    /// <summary>
    /// Connection query for the error messages, narrowed to one user.
    /// </summary>
    public sealed class RoverErrorMessagesGetConnectionsViewModel : StatusLogsGetConnectionsViewModel
    {
        public string Username { get; set; }
    }
}
