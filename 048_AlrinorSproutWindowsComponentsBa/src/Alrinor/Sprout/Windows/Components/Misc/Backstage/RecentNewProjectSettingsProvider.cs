namespace Alrinor.Sprout.Windows.Components.Misc.Backstage
{
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides easy access to the recent new project settings.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "TODO: std says 'class and public' -> in this case all is private and static factory")]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO: std says 'class and public' -> in this case all is private and static factory")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Reviewed")]
    [Obsolete("DEPRECATED v2.6.0 Replaced by NewProjectSettingsProvider")]
    internal sealed class RecentNewProjectSettingsProvider
    {
        /// <summary>
        /// The lazy instance
        /// </summary>
        private static readonly Lazy<RecentNewProjectSettingsProvider> InstanceField =
            new Lazy<RecentNewProjectSettingsProvider>(() => new RecentNewProjectSettingsProvider());

        /// <summary>
        /// The setting governor.
        /// </summary>
        private readonly Lazy<ISettingGovernor<RecentNewProjectSettings>> settingGovernor;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentNewProjectSettingsProvider"/> class.
        /// </summary>
        private RecentNewProjectSettingsProvider()
        {
            // The governor is built on first property access or Update, not when the singleton is
            // created, so loading settings is deferred until something reads them.
            this.settingGovernor = new Lazy<ISettingGovernor<RecentNewProjectSettings>>(() =>
                {
                    var recentNewProjectSettings = SettingGovernor.Create<RecentNewProjectSettings>();
                    // Only settings still at their defaults are seeded from the recent projects
                    // manager; once values have been stored, they are never overwritten here.
                    if (recentNewProjectSettings.IsDefault)
                    {
                        // The copy goes into the governor just created, so the first read already
                        // sees the seeded values.
#if OTHER_DOMAIN_VERSION
                        SettingGovernor.CopyFrom(new RecentProjectsManager(), recentNewProjectSettings);
#endif
                    }

                    return recentNewProjectSettings;
                });
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static RecentNewProjectSettingsProvider Instance
        {
            // Lazy with the default mode is thread-safe, so concurrent first callers all get the
            // same single instance.
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Gets a value indicating whether whether a folder structure will be created for new projects.
        /// </summary>
        public bool CreateFolderStructure
        {
            // Each getter reads Current at call time, so a value changed by Update shows up on the
            // next read without any refresh.
            get { return this.settingGovernor.Value.Current.CreateFolderStructure; }
        }

        /// <summary>
        /// Gets the project template.
        /// </summary>
        public string ProjectTemplate
        {
            get { return this.settingGovernor.Value.Current.ProjectTemplate; }
        }

        /// <summary>
        /// Gets the project template location.
        /// </summary>
        public string ProjectTemplateLocation
        {
            get { return this.settingGovernor.Value.Current.ProjectTemplateLocation; }
        }

        /// <summary>
        /// Gets the storage directory.
        /// </summary>
        /// <remarks>
        /// In case of project template based projects, the project directory will
        /// equal the storage directory e.g. when the template has a
        /// version number in the name
        /// Example: Hannover.V100.sproutTemplate.
        /// </remarks>
        public string StorageDirectory
        {
            // This returns ProjectLocation; the property name differs from the setting it reads.
            get { return this.settingGovernor.Value.Current.ProjectLocation; }
        }

        /// <summary>
        /// Updates the specified recent new project settings with them.
        /// </summary>
        /// <param name="recentNewProjectSettings">
        /// The recent new project settings.
        /// </param>
        public void Update(RecentNewProjectSettings recentNewProjectSettings)
        {
            // Update goes through the same lazy governor, so calling it first also triggers the
            // one-time default seeding before the new values are applied.
            this.settingGovernor.Value.Update(recentNewProjectSettings);
        }
    }
}
