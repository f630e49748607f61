using System.IO;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// A special node for the Telematics File system browser tree.
    /// </summary>
    public class TelematicsExportNode : IDirectoryTreeSpecialNode
    {
        /// <summary>
        /// The Logger for this class
        /// </summary>
        protected static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Fields are set once in the constructor. GroupHeader and HideFromRecent are not stored;
        /// their values are returned directly by the properties.
        /// </summary>
        private readonly string completePath;
        private readonly DirectoryInfo[] directories;
        private readonly PropertyChangedBase groupViewModel;
        private readonly FrameworkElement groupView;
        private readonly string imageKey;
        private readonly ITelematicsService telematicsService;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelematicsExportNode"/> class.
        /// </summary>
        public TelematicsExportNode(ITelematicsService telematicsService)
        {
            // The view is created before the view model. The two are separate objects, and this
            // node only hands them out through GroupView and GroupViewModel.
            this.groupView = new TelematicsExportNodeView();
            // The service is stored as given, with no null check. It is passed straight to the
            // view model on the next lines.
            this.telematicsService = telematicsService;
            // The root here is the user's Alrinor document root, not the default document path
            // that the other nodes use.
            this.completePath = Path.Combine(Product.Folders.UserDocumentAlrinorRootPath, "Telematics", "Export");
            this.directories = null;
            // The concrete view model type is kept in a local variable so that IsConnected can be
            // read before the view model is stored as a PropertyChangedBase.
            var viewModel = new TelematicsExportNodeViewModel(this.telematicsService);
            this.groupViewModel = viewModel;
            // The connection state is read only once, here. The icon key stays as chosen even if
            // the connection state changes later, until a new node is built.
            this.imageKey = viewModel.IsConnected ? "connectedFolder" : "folder";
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
        public string GroupHeader => Properties.Resources.AlrinorConX_GroupHeader;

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
        public string HideFromRecentBasePath => this.completePath;

        /// <summary>
        /// Gets the tree icon image key.
        /// </summary>
        public string ImageKey => this.imageKey;

        /// <summary>
        /// Gets the key for the directory node.
        /// </summary>
        public string SpecialDirectoryKey => "Telematics_Export";
    }
}
