using System;
using System.IO;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// A special node for the WPD File system browser tree.
    /// </summary>
    public class PortableDeviceNode : IDirectoryTreeSpecialNode
    {
        /// <summary>
        /// Fields are assigned once in the constructor. The node does not follow later changes to
        /// the device, such as a new label.
        /// </summary>
        private readonly string completePath;
        private readonly DirectoryInfo[] directories;
        private readonly string groupHeader;
        private readonly PropertyChangedBase groupViewModel;
        private readonly FrameworkElement groupView;
        private readonly bool hideFromRecent;
        private readonly string imageKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="PortableDeviceNode"></see> class.
        /// </summary>
        /// <param name="documentContext">The document Context.</param>
        /// <param name="device">A Portable Device</param>
        public PortableDeviceNode(IDocumentContext documentContext, PortableDeviceWrapper device)
        {
            // Both checks run first. The device check also protects the device.Label reads below.
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));
            if (device == null)
                throw new ArgumentNullException(nameof(device));

            // The folder is named after the device label. For example, a device labelled "DeviceA"
            // maps to the folder DefaultDocumentPath\DeviceA\Import, so two devices with the same
            // label share one local folder.
            this.completePath = Path.Combine(Product.Folders.DefaultDocumentPath, device.Label, "Import");
            this.directories = null;
            // The device label doubles as the group header, so the header is whatever text the
            // device reports.
            this.groupHeader = device.Label;
            this.groupView = new PortableDeviceNodeView();
            // Each device node gets its own view model bound to that device.
            this.groupViewModel = new PortableDeviceNodeViewModel(documentContext, device);
            // Always true. Documents under the device's import folder never appear in the recent
            // document UI.
            this.hideFromRecent = true;
            this.imageKey = "components";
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
        public string SpecialDirectoryKey => "PortableDevice";
    }
}
