using System.IO;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// A special node for the Alrinor Exchange File system browser tree.
    /// </summary>
    public class AlrinorExchangeExportNode : IDirectoryTreeSpecialNode
    {
        /// <summary>
        /// Fields are set once in the constructor. The settings and connection manager singletons
        /// are only read at construction time, except for HideFromRecentBasePath, which reads the
        /// settings on every call.
        /// </summary>
        private readonly string completePath;
        private readonly DirectoryInfo[] directories;
        private readonly string groupHeader;
        private readonly PropertyChangedBase groupViewModel;
        private readonly FrameworkElement groupView;
        private readonly string imageKey;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorExchangeExportNode"/> class.
        /// </summary>
        public AlrinorExchangeExportNode()
        {
            // CompletePath holds the temp folder as it was at construction. HideFromRecentBasePath
            // rereads the setting on each call, so the two can differ if the setting changes
            // later.
            this.completePath = AlrinorExchangeSettings.Instance.Tempfolder;
            this.directories = null;
            this.groupHeader = Properties.Resources.AlrinorExchange_GroupHeader;
            // The view and view model take no arguments. Their state comes from whatever they read
            // themselves.
            this.groupView = new AlrinorExchangeExportNodeView();
            this.groupViewModel = new AlrinorExchangeExportNodeViewModel();
            // The connection state is sampled once. The icon shows "connectedFolder" or "folder"
            // as it was when this node was created.
            this.imageKey = AlrinorExchangeConnectionManager.Instance.IsConnected ? "connectedFolder" : "folder";
        }

        /// <summary>
        /// Gets the complete path of the File system item.
        /// </summary>
        public string CompletePath => this.completePath;

        /// <summary>
        /// Gets the collection of directories which should appear as child
        /// element of this <see cref="IDirectoryTreeSpecialNode"/>.
        /// </summary>
        /// <value>
        /// The directories.
        /// </value>
        public DirectoryInfo[] Directories => this.directories;

        /// <summary>
        /// Gets the caption of the documents tree group it is stored under.
        /// </summary>
        /// <value>
        /// The documents tree group header text.
        /// </value>
        public string GroupHeader => this.groupHeader;

        /// <summary>
        /// Gets the FrameworkElement being used as the view for <see cref="GroupHeader"/>.
        /// </summary>
        public FrameworkElement GroupView => this.groupView;

        /// <summary>
        /// Gets the PropertyChangedBase being used as the view model for <see cref="GroupHeader"/>.
        /// </summary>
        public PropertyChangedBase GroupViewModel => this.groupViewModel;

        /// <summary>
        ///  Gets a value indicating whether whether this instance should be hidden from the recent document UI.
        /// </summary>
        public bool HideFromRecent => true;

        /// <summary>
        /// Gets the the root path which affects hiding <see cref="IDirectoryTreeSpecialNode"/>'s from the recent document UI.
        /// </summary>
        /// <remarks>
        /// When this path is equal to base hide path no documents from this <see cref="IDirectoryTreeSpecialNode"/>s will be presented to the user.
        /// </remarks>
        public string HideFromRecentBasePath => AlrinorExchangeSettings.Instance.Tempfolder;

        /// <summary>
        /// Gets the tree icon image key.
        /// </summary>
        public string ImageKey => this.imageKey;

        /// <summary>
        /// Gets the key for the directory node.
        /// </summary>
        public string SpecialDirectoryKey => "AlrinorExchange";
    }
}
