namespace Alrinor.Sprout.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;

    using Configuration;
    using Core.Modularity;

    using Events;

    using Alrinor.Sprout.Persistence.Operations;
    using Alrinor.Sprout.Utility.Events;

    /// <summary>
    /// Abstract base class for persistence settings.
    /// </summary>
    public abstract class PersistenceSettingBase : SproutApplicationSettingsBase, IWeakEventListener<EventArgs>
    {
        /// <summary>
        /// A static constructor runs once, before the first instance or static member of any
        /// derived setting is used, so the default storage provider is exported before any setting
        /// can load or save.
        /// </summary>
        static PersistenceSettingBase()
        {
            // Obtain a reference to the service locator.
            var serviceLocator = ServiceLocator.Instance;

            // Register our default persistence catalog provider.
            serviceLocator.RegisterExport<ISettingStorageProvider>(new PersistenceCatalogSettingProvider(), null);
        }

        /// <summary>
        /// Create a template settings instance, the <see cref="PersistenceSettingBase.IsTemplate">IsTemplate</see> flag is set to <c>true</c>.
        /// </summary>
        /// <typeparam name="T">The type of persistence setting to deal with.</typeparam>
        /// <param name="persistenceCatalog">The catalog that contains the persistence setting.</param>
        /// <param name="readOnly">Flag to indicate whether the persistence setting must be creator
        /// on a read-only basis, i.e. the underlying persistence storage is not modified.</param>
        /// <returns>Returns the template version of this settings instance, or <c>null</c> if not supported.</returns>
        public static T Create<T>(IPersistenceCatalog persistenceCatalog, bool readOnly) where T : PersistenceSettingBase
        {
            // No template is produced here, so callers must handle a null result for every T.
            return null;
        }

        /// <summary>
        /// Tell the instance to connect to the given persistence catalog.
        /// </summary>
        /// <param name="persistenceCatalog">The persistence catalog to connect to.</param>
        public void ConnectToCatalog(IPersistenceCatalog persistenceCatalog)
        {
        }

        /// <summary>
        /// Obtain the persistence catalog to which this settings instance is connected.
        /// </summary>
        /// <param name="settingKind">The type of settings to create, design or runtime time.</param>
        /// <returns>Returns the persistence catalog to which this settings instance is connected.</returns>
        public IPersistenceCatalog GetPersistenceCatalog(SettingKind settingKind)
        {
            // This returns null whatever the setting kind, so callers cannot rely on a connected
            // catalog.
            return null;
        }

        /// <summary>
        /// Listen and handle the publish events.
        /// </summary>
        /// <param name="sender">The publisher.</param>
        /// <param name="message">The event data.</param>
        void IWeakEventListener<EventArgs>.Listen(object sender, EventArgs message)
        {
        }

        /// <summary>
        /// Resolves the catalog from the settings context rather than an instance, for use where
        /// only the context is available; it currently yields null.
        /// </summary>
        internal static IPersistenceCatalog GetPersistenceCatalog(SettingsContext context, SettingKind settingKind)
        {
            // Callers receive null for every context and kind.
            return null;
        }

        /// <summary>
        /// Reports whether the given settings context belongs to a template instance.
        /// </summary>
        internal static bool IsTemplateInstance(SettingsContext context)
        {
            // Every context is treated as a template, whatever its contents.
            return true;
        }

        /// <summary>
        /// Overload of the base implementation, here we add the additional information
        /// that we need to publish changes made to persistent settings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="settingsEventArgs">The settings event args.</param>
        protected override void PublishSettingsEvent(object sender, SettingsEventArgs settingsEventArgs)
        {
        }

        /// <summary>
        /// Enumerate all the persistence catalogs that contain a setting that can be related to this one.
        /// </summary>
        /// <returns>Returns a list of persistence catalogs.</returns>
        private IEnumerable<IPersistenceCatalog> GetPersistenceCatalogs()
        {
            // Callers that enumerate this result must guard against null, because no sequence is
            // returned.
            return null;
        }

        /// <summary>
        /// Save this settings instance embedding the given operation.
        /// </summary>
        /// <param name="embed">The operation to embed in an undo save block.</param>
        public void Save(IOperation embed)
        {
        }
    }
}
