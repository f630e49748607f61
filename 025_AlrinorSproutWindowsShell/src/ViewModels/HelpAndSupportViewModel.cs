/*
 * Holds the data behind a help and support screen built on Caliburn.Micro's Screen. A static list
 * of licensing feature definitions is built once for the type and shared by every instance. Each
 * instance also keeps fields for update settings, license details, busy state and status or error
 * text. Most properties read those fields directly, so the fields are the single source of what a
 * bound view shows.
 */
namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Caliburn.Micro;
    using Alrinor.Sprout.Licensing;

    /// <summary>
    ///   Defines the view model for the "Help and support" view.
    /// </summary>
    public sealed class HelpAndSupportViewModel : Screen
    {
        #region Constants and Fields
        /// <summary>
        /// Shared by every instance because it is static. The static constructor fills it once with
        /// nine feature definitions from the licensing library.
        /// </summary>
        private static readonly List<FeatureDefinition> engineAdministrationFeatures;

        /// <summary>
        /// The readonly fields here can be assigned only at their declaration or in an instance
        /// constructor. Their values then stay fixed for the life of the view model.
        /// </summary>
        private readonly int autoUpdateTimeout;

        private readonly string autoUpdateUrl;

        private readonly string downloadUrl;

        private readonly IEventAggregator eventAggregator;

        private readonly string helpFilePath;

        private bool canCheckForUpdates;
      
        private string entitlements;

        private string errorMessage;

        /// <summary>
        /// Backs the Features property; that property's setter is private, so only this class can
        /// replace the collection.
        /// </summary>
        private BindableCollection<FeatureInfoViewModel> features;

        private string floatingServer;

        private bool isBusy;

        private string statusMessage;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Runs once, before the first use of the type. It fills a local list and assigns it to the
        /// field only after all nine Add calls, so the field never points to a partly filled list.
        /// </summary>
        static HelpAndSupportViewModel()
        {
            var engineAdmin = new List<FeatureDefinition>();
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.Adjustment1D);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.Adjustment3D);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.Base);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.ImportExport_LandXML);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.ImportExport_SmartWorx);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.Maintenance);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.Processing_TPS);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.Scanning);
            engineAdmin.Add(Alrinor.Sprout.Licensing.Features.SurfaceVolumes);
            engineAdministrationFeatures = engineAdmin;
        }

        /// <summary>
        /// Initializes a new instance of the HelpAndSupportViewModel class.
        /// </summary>
        public HelpAndSupportViewModel()
        {
        }
        #endregion

        #region Public Properties
        public DateTime ApplicationDate { get; }

        public string BuildNumber { get; }

        public string RemarksText { get; }

        public bool CanUpdateLicenseServer { get; }

        /// <summary>
        ///   Gets the company.
        /// </summary>
        public string Company { get; }

        /// <summary>
        ///   Gets the copyright.
        /// </summary>
        public string Copyright { get; }

        /// <summary>
        ///   Gets the entitlements.
        /// </summary>
        public string Entitlements
        {
            get { return this.entitlements; }
            set { }
        }

        /// <summary>
        ///   Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { }
        }

        /// <summary>
        /// The private setter keeps callers outside this class from swapping the collection. They
        /// can read it but not replace it.
        /// </summary>
        public BindableCollection<FeatureInfoViewModel> Features
        {
            get { return this.features; }
            private set { }
        }

        public string FloatingServer
        {
            get { return this.floatingServer; }
            set { }
        }

        public bool HasErrors { get; }

        public bool IsBusy
        {
            get { return this.isBusy; }
            set { }
        }
        
        /// <summary>
        /// Nullable, so a missing end date can be held apart from any real date.
        /// </summary>
        public DateTime? MaintenanceEndDate { get; }

        public string Version { get; }

        /// <summary>
        /// Unlike IsBusy, this is an auto-property with its own hidden storage and a public setter.
        /// It shares no field with IsBusy.
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// Has a getter only, so its value changes only when code inside this class assigns
        /// canCheckForUpdates.
        /// </summary>
        public bool CanCheckForUpdates => canCheckForUpdates;

        #endregion
       
        #region Methods

        /// <summary>
        /// Called by caliburn.micro.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", 
            Justification = "Gets called by caliburn.micro.")]
        public void LaunchHelp()
        {
        }

        /// <summary>
        /// Updates the license server.
        /// </summary>
        public void UpdateLicenseServer()
        {
        }

        /// <summary>
        ///   Called when this view model is activated.
        /// </summary>
        private void OnActivate()
        {
        }

        /// <summary>
        ///   Called when [deactivate].
        /// </summary>
        private void OnDeactivate()
        {
        }

        /// <summary>
        ///   Called when [initialize].
        /// </summary>
        private void OnInitialize()
        {
        }
        
        #endregion
    }
}
