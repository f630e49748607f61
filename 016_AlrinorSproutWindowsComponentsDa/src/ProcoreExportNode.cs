/*
 * Describes the Procore special directory to the directory tree with a path, a header text, an
 * image key, and a view paired with a view model built from the given document context and Procore
 * client. Every value is set once in the constructor and then only read back through the
 * properties. The node lists no directories and marks itself to be kept out of recent locations.
 */
namespace Alrinor.Sprout.Windows.Components.Data
{
    using global::System;
    using System.IO;
    using System.Windows;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Service.Contracts.Procore;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Components.Data.Properties;
    using Alrinor.Sprout.Windows.Components.Data.Views;
    using Alrinor.Sprout.Windows.Components.Data.ViewModels;
    using Caliburn.Micro;

    /// <summary>
    /// Provides path information and view/viewmodel for the Procore special directory.
    /// </summary>
    public sealed class ProcoreExportNode : IDirectoryTreeSpecialNode
    {
        private readonly string completePath;

#pragma warning disable CA1819 // Properties should not return arrays
        private readonly DirectoryInfo[] directoryInfos;
#pragma warning restore CA1819 // Properties should not return arrays
        private readonly string banner, imageKey;
        private readonly FrameworkElement view;
        private readonly PropertyChangedBase viewModel;
        private readonly bool hideFromRecent;

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        public ProcoreExportNode(IDocumentContext documentContext, IProcoreClient procoreClient)
        {
            // Both arguments are checked before anything is built, so a null throws
            // ArgumentNullException and no view or view model is created.
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));
            if (procoreClient == null)
                throw new ArgumentNullException(nameof(procoreClient));

            completePath = Path.Combine(Product.Folders.DefaultDocumentPath, "Procore", "/download/Output");
            // Directories is always null for this node, so callers reading it must handle null
            // rather than expect an empty array.
            directoryInfos = null;
            banner = Resources.Procore_GroupHeader;
            // Each node instance creates its own view and view model, so neither is shared between
            // nodes.
            view = new ProcoreExportNodeView();
            viewModel = new ProcoreExportNodeViewModel(documentContext, procoreClient);
            // Because this is true, HideFromRecentBasePath, which returns CompletePath, is the
            // base path used for hiding.
            hideFromRecent = true;
            // The image key and SpecialDirectoryKey both use the same "procore" string.
            imageKey = "procore";
        }

        /// <inheritdoc/>
        public string CompletePath => completePath;

        /// <inheritdoc/>
        public DirectoryInfo[] Directories => directoryInfos;

        /// <inheritdoc/>
        public string GroupHeader => banner;

        /// <inheritdoc/>
        public FrameworkElement GroupView => view;

        /// <inheritdoc/>
        public PropertyChangedBase GroupViewModel => viewModel;

        /// <inheritdoc/>
        public bool HideFromRecent => hideFromRecent;

        /// <inheritdoc/>
        public string HideFromRecentBasePath => CompletePath;

        /// <inheritdoc/>
        public string ImageKey => imageKey;

        /// <inheritdoc/>
        public string SpecialDirectoryKey => "procore";
    }
}
