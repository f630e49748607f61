using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Components.Data.Views;
using Alrinor.Sprout.Windows.Controls.Telerik;
using System;
using System.IO;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Represents the directory tree special node for the telematics container.
    /// </summary>
    internal class TelematicsImportNode : IDirectoryTreeSpecialNode
    {
        #region Construction

        /// <summary>
        /// Initializes a new <see cref="TelematicsImportNode"/> instance with the given arguments.
        /// </summary>
        /// <param name="documentContext">
        /// The value for the document context property.
        /// </param>
        /// <param name="telematicsService">
        /// The value for the telematics service property.
        /// </param>
        public TelematicsImportNode(IDocumentContext documentContext, ITelematicsService telematicsService)
        {
            // Validate arguments
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));

            if (telematicsService == null)
                throw new ArgumentNullException(nameof(telematicsService));

            this.hideFromRecent = true;
            // Field initializers run before the constructor body, so completePath is already set
            // here and the recent-files base path equals the node's own folder.
            this.hideFromRecentBasePath = this.CompletePath;
            
            // The view model gets the same context and service that were checked above, so it
            // receives no null arguments from this constructor.
            this.groupViewModel = new TelematicsImportNodeViewModel(documentContext, telematicsService);
            this.groupView = new TelematicsImportNodeView();
            this.groupHeader = Resources.AlrinorConX_GroupHeader;
            // The icon is chosen once at construction from the login and project state at that
            // moment; it does not follow later sign-in or project changes.
            this.imageKey = (telematicsService.CurrentUser != null && telematicsService.ActiveProject is null) ? "AlrinorConXTemplate" : "AlrinorConX";
        }

        #endregion



        #region IDirectoryTreeSpecialNode Members

        /// <summary>
        /// Gets the complete path of the tree node.
        /// </summary>
        /// <value>The complete path.</value>
        public string CompletePath
        {
            get { return this.completePath; }
        }

        /// <summary>
        /// Gets the directories of the node.
        /// </summary>
        /// <value>The directories.</value>
        public DirectoryInfo[] Directories
        {
            get { return this.directories; }
        }

        /// <summary>
        /// Gets the group's header of the node.
        /// </summary>
        /// <value>The group's header.</value>
        public string GroupHeader
        {
            get { return this.groupHeader; }
        }

        /// <summary>
        /// Gets the group's view of the node.
        /// </summary>
        /// <value>The group's view.</value>
        public FrameworkElement GroupView
        {
            get { return this.groupView; }
        }

        /// <summary>
        /// Gets the group's view model of the node.
        /// </summary>
        /// <value>The group's view model.</value>
        public PropertyChangedBase GroupViewModel
        {
            get { return this.groupViewModel; }
        }

        /// <summary>
        /// Gets a value indicating whether [hide from recent].
        /// </summary>
        /// <value><c>true</c> if [hide from recent]; otherwise, <c>false</c>.</value>
        public bool HideFromRecent
        {
            get { return this.hideFromRecent; }
        }

        /// <summary>
        /// Gets the hide from recent base path.
        /// </summary>
        /// <value>The hide from recent base path.</value>
        public string HideFromRecentBasePath
        {
            get { return this.hideFromRecentBasePath; }
        }

        /// <summary>
        /// Gets the image key of the node.
        /// </summary>
        /// <value>The image key.</value>
        public string ImageKey
        {
            get { return this.imageKey; }
        }

        /// <summary>
        /// Gets the special directory key.
        /// </summary>
        /// <value>The special directory key.</value>
        public string SpecialDirectoryKey
        {
            // Constant key shared by every instance; it matches the last segment of completePath.
            get { return "_Telematics"; }
        }

        #endregion



        #region Members

        /// <summary>
        /// Fixed location under the user's Alrinor documents root; every instance resolves to the
        /// same folder, combined once at construction.
        /// </summary>
        private readonly string completePath = Path.Combine(Branding.Product.Folders.UserDocumentAlrinorRootPath, "CTL", "_Telematics");
        /// <summary>
        /// Stays null for the node's whole life, so callers reading Directories get null rather
        /// than an empty array.
        /// </summary>
        private readonly DirectoryInfo[] directories = null;
        private readonly string groupHeader;
        private readonly FrameworkElement groupView;
        private readonly PropertyChangedBase groupViewModel;
        /// <summary>
        /// Initialized to false, but the constructor always sets it to true, so HideFromRecent
        /// always reports true.
        /// </summary>
        private readonly bool hideFromRecent = false;
        private readonly string hideFromRecentBasePath;
        private readonly string imageKey;

        #endregion
    }
}
