using System;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using System.IO;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// A special node for the Autodesk BIM 360 File system browser tree.
    /// </summary>
    public class AutodeskBim360ExportNode : IDirectoryTreeSpecialNode
    {
        /// <summary>
        /// As with the import node, every field is fixed in the constructor and each property only
        /// returns it.
        /// </summary>
        private readonly string completePath;
        private readonly DirectoryInfo[] directories;
        private readonly string groupHeader;
        private readonly PropertyChangedBase groupViewModel;
        private readonly FrameworkElement groupView;
        private readonly string imageKey;
        private readonly bool hideFromRecent;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutodeskBim360ExportNode"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="autodeskBim360Client">The Autodesk BIM 360 service client class for shared folders.</param>
        public AutodeskBim360ExportNode(IDocumentContext documentContext, IAutodeskBim360Client autodeskBim360Client)
        {
            // Null arguments throw before any view or view model is constructed.
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));
            if (autodeskBim360Client == null)
                throw new ArgumentNullException(nameof(autodeskBim360Client));

            // This path shares its base segments with the import node's path but ends in its own
            // export folder, so the two nodes report different CompletePath and HideFromRecentBasePath.
            this.completePath = Path.Combine(Product.Folders.DefaultDocumentPath, "AutodeskBim360", "DestinationExport");
            this.directories = null;
            this.groupHeader = Properties.Resources.AutodeskBIM360_GroupHeader;
            // A new export view and view model are created for each node instance. The view model
            // receives the context and client passed in.
            this.groupView = new AutodeskBim360ExportNodeView();
            this.groupViewModel = new AutodeskBim360ExportNodeViewModel(documentContext, autodeskBim360Client);
            // Always true, so documents under CompletePath are kept out of the recent document UI.
            this.hideFromRecent = true;
            // The same icon key as the import node, so the two groups show the same icon.
            this.imageKey = "folderNetwork";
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
        public bool HideFromRecent => this.hideFromRecent;

        /// <summary>
        /// Gets the the root path which affects hiding <see cref="IDirectoryTreeSpecialNode"/>'s from the recent document UI.
        /// </summary>
        /// <remarks>
        /// When this path is equal to base hide path no documents from this <see cref="IDirectoryTreeSpecialNode"/>s will be presented to the user.
        /// </remarks>
        public string HideFromRecentBasePath => this.CompletePath;

        /// <summary>
        /// Gets the tree icon image key.
        /// </summary>
        public string ImageKey => this.imageKey;

        /// <summary>
        /// Gets the key for the directory node.
        /// </summary>
        public string SpecialDirectoryKey => "AutodeskBim360_DestinationExport";
    }
}
