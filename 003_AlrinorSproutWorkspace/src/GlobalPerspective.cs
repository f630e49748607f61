using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Geomatics.CoordinateSystems;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// A global perspective is a preconfigured container that provides names, representation, settings
    /// and access to persistence (catalog).
    /// </summary>
    public sealed class GlobalPerspective : 
#pragma warning disable 618
        Perspective<IGlobalCatalog>
#pragma warning restore 618
    {
        private readonly Lazy<ISettingGovernor<CoordinateSystemManagerSettings>> coordinateSystemManagerSettings;
        private readonly Lazy<ISettingGovernor<GNSSAntennaManagerSettings>> gnssAntennaManagerSettings;
        private readonly Lazy<ISettingGovernor<ServiceSettings>> serviceSettings;
        private readonly Lazy<ISettingGovernor<ReportSettings>> reportSettings;
        private readonly Lazy<ISettingGovernor<UserSettings>> applicationSettings;
        private readonly Lazy<EntityNameBuilder> entityNameBuilder;
        private readonly Lazy<EntityRepresentationProvider> entityRepresentationProvider;

        private GlobalPerspective(IGlobalCatalog catalog) : base(catalog)
        {
            // The aggregator is read once here so every settings governor built later shares this
            // same instance rather than reading the property again inside each lambda.
            WeakEventAggregator eventAggregator = this.EventAggregator;
            // Each governor is built only on first access, so a setting type that is never used
            // never touches the catalog; Lazy's default mode makes that first build thread-safe
            // and runs it at most once.
            this.reportSettings = new Lazy<ISettingGovernor<ReportSettings>>(() => new SettingGovernor<ReportSettings>(this.Catalog, eventAggregator));
            this.coordinateSystemManagerSettings = new Lazy<ISettingGovernor<CoordinateSystemManagerSettings>>(() => new SettingGovernor<CoordinateSystemManagerSettings>(this.Catalog, eventAggregator));
            this.gnssAntennaManagerSettings = new Lazy<ISettingGovernor<GNSSAntennaManagerSettings>>(() => new SettingGovernor<GNSSAntennaManagerSettings>(this.Catalog, eventAggregator));
            this.serviceSettings = new Lazy<ISettingGovernor<ServiceSettings>>(() => new SettingGovernor<ServiceSettings>(this.Catalog, eventAggregator));
            this.applicationSettings = new Lazy<ISettingGovernor<UserSettings>>(() => new SettingGovernor<UserSettings>(this.Catalog, eventAggregator));
            // Passing this from the constructor is only sound because the lambda runs later, once
            // the perspective is fully built; building the helper eagerly here would hand it a
            // half-initialised object.
            this.entityNameBuilder = new Lazy<EntityNameBuilder>(() => new EntityNameBuilder(this));
            this.entityRepresentationProvider = new Lazy<EntityRepresentationProvider>(() => new EntityRepresentationProvider(this));
        }

        /// <summary>
        /// Gets the ReportSettings.
        /// </summary>
        /// <value>
        /// The ReportSettings.
        /// </value>
        public ISettingGovernor<ReportSettings> ReportSettings
        {
            get
            {
                return this.reportSettings.Value;
            }
        }

        /// <summary>
        /// Gets the CoordinateSystemManagerSettings.
        /// </summary>
        /// <value>
        /// The CoordinateSystemManagerSettings.
        /// </value>
        public ISettingGovernor<CoordinateSystemManagerSettings> CoordinateSystemManagerSettings
        {
            get
            {
                return this.coordinateSystemManagerSettings.Value;
            }
        }

        /// <summary>
        /// Gets the gnss antenna manager settings.
        /// </summary>
        /// <value>
        /// The gnss antenna manager settings.
        /// </value>
        public ISettingGovernor<GNSSAntennaManagerSettings> GNSSAntennaManagerSettings
        {
            get
            {
                return this.gnssAntennaManagerSettings.Value;
            }
        }

        /// <summary>
        /// Gets the ServiceSettings.
        /// </summary>
        /// <value>
        /// The ServiceSettings.
        /// </value>
        public ISettingGovernor<ServiceSettings> ServiceSettings
        {
            get
            {
                return this.serviceSettings.Value;
            }
        }

        /// <summary>
        /// Gets the UserSettings.
        /// </summary>
        /// <value>
        /// The UserSettings.
        /// </value>
        public ISettingGovernor<UserSettings> UserSettings
        {
            get
            {
                // The field is named applicationSettings but holds the UserSettings governor.
                return this.applicationSettings.Value;
            }
        }

        /// <summary>
        /// Gets the name builder.
        /// </summary>
        public override EntityNameBuilder NameBuilder
        {
            get
            {
                // The dispose check runs before the lazy value is read, so a disposed perspective
                // throws even if the builder was already created. The settings properties above do
                // no such check.
                this.ThrowIfDisposed();
                return this.entityNameBuilder.Value;
            }
        }

        /// <summary>
        /// Gets the representation provider.
        /// </summary>
        public override EntityRepresentationProvider RepresentationProvider
        {
            get
            {
                this.ThrowIfDisposed();
                return this.entityRepresentationProvider.Value;
            }
        }

        /// <summary>
        /// Creates a new <see cref="GlobalPerspective"/> based on the given catalog.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        public static GlobalPerspective Create(IGlobalCatalog catalog)
        {
            // A null catalog is refused here, before the base constructor runs, so the perspective
            // never exists without a store and the lazy factories can rely on Catalog.
            if (catalog == null)
                throw new ArgumentNullException(nameof(catalog));

            // The constructor is private, so Create is the only way in and the null check above
            // always applies.
            return new GlobalPerspective(catalog);
        }

        /// <summary>
        /// This method gets called when the <see cref="Perspective{T}" /> gets initialized.
        /// Here we create the <see cref="QueryCache" />.
        /// </summary>
        /// <param name="catalog">The catalog instance passed when initializing perspective.</param>
        /// <returns>New query cache.</returns>
        protected override QueryCache CreateQueryCache(IGlobalCatalog catalog)
        {
            return new QueryCache(catalog);
        }
    }
}
