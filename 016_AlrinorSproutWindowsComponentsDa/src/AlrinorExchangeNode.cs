/*
 * Presents the exchange's incoming folder as a special entry in a directory tree. Its path, view,
 * view model and icon are all fixed once in the constructor, while the hide-from-recent base path
 * is read from the shared settings singleton. The icon reflects the connection state only as it
 * was at construction.
 */
using System.IO;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// The import side of the Alrinor Exchange node in the file system browser tree (the
    /// counterpart of <see cref="AlrinorExchangeExportNode"/>): lists the incoming messages and
    /// downloads or opens the selected one.
    /// </summary>
    public class AlrinorExchangeNode : IDirectoryTreeSpecialNode
    {
        private readonly string completePath;
        private readonly FrameworkElement groupView;
        private readonly PropertyChangedBase groupViewModel;
        private readonly string imageKey;

        public AlrinorExchangeNode()
        {
            // Reading the settings instance here runs its first-use constructor, which creates the
            // in, out and temp folders under the documents path if they are missing.
            this.completePath = AlrinorExchangeSettings.Instance.IncomingFolder;
            this.groupView = new AlrinorExchangeNodeView();
            this.groupViewModel = new AlrinorExchangeNodeViewModel();
            // Chosen once, so connecting or disconnecting later leaves the icon unchanged.
            this.imageKey = AlrinorExchangeConnectionManager.Instance.IsConnected ? "connectedFolder" : "folder";
        }

        public string CompletePath => this.completePath;

        /// <summary>
        /// Always null, not an empty array.
        /// </summary>
        public DirectoryInfo[] Directories => null;

        public string GroupHeader => Properties.Resources.AlrinorExchange_GroupHeader;

        public FrameworkElement GroupView => this.groupView;

        public PropertyChangedBase GroupViewModel => this.groupViewModel;

        public bool HideFromRecent => true;

        /// <summary>
        /// Same folder as CompletePath, but read from the settings each time rather than from the
        /// stored field.
        /// </summary>
        public string HideFromRecentBasePath => AlrinorExchangeSettings.Instance.IncomingFolder;

        public string ImageKey => this.imageKey;

        public string SpecialDirectoryKey => "AlrinorExchange";
    }
}
