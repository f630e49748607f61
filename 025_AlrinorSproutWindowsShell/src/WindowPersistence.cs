/*
 * Saves and restores the main window's position and size, the ribbon's quick access toolbar
 * position, view settings and named docking layouts, in one gzip-compressed BinaryFormatter file
 * per UI language under the user data folder. A single shared instance holds the registered
 * window, ribbon and docking controls. The file is read once, lazily, into a cached configuration.
 * LoadConfiguration applies that cache to the window, ribbon and view settings, and
 * LoadDockingConfiguration later applies it to the dockings; each of them deletes the file
 * afterwards. Save builds a fresh configuration from the live controls and writes the file again,
 * and docking load and save steps reach callers through the DockingLayoutLoaded and
 * DockingLayoutSaving events.
 */
namespace Alrinor.Sprout.Windows.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Windows.Components;
    using NLog;
    using Telerik.Windows.Controls;

    internal sealed class WindowPersistence : IWindowPersistence
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the factory once even under concurrent first
        /// access, so every caller of Instance shares one object.
        /// </summary>
        private static readonly Lazy<WindowPersistence> instance = new Lazy<WindowPersistence>(() => new WindowPersistence());
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Guards only the lazy read in the WindowPersistenceConfiguration property; registration,
        /// event subscription and saving take no lock.
        /// </summary>
        private readonly object syncObject;
        /// <summary>
        /// Becomes true on the first LoadDockingConfiguration call and is never reset. Save uses it
        /// to choose between capturing the live docking layouts and carrying forward the bytes read
        /// from the file.
        /// </summary>
        private bool isDockingOnDemandMode;
        /// <summary>
        /// Stays null until the WindowPersistenceConfiguration property is first read.
        /// LoadDockingLayout(key), SaveDockingLayout, LoadDockingConfiguration and Save read this
        /// field directly, so before that read they see null.
        /// </summary>
        private WindowPersistenceConfiguration windowPersistenceConfiguration;

        private EventHandler<Events.DockingLayoutLoadedEventArgs> dockingLayoutLoaded;

        private EventHandler<Events.DockingLayoutSavingEventArgs> dockingLayoutSaving;

        /// <summary>
        /// Keys are names chosen by callers of Register; the same keys index the DockingStream
        /// dictionary of the configuration.
        /// </summary>
        private readonly Dictionary<string, RadDocking> dockingTargets;

        private RadRibbonView ribbonView;

        private Telerik.Windows.Controls.RadWindow window;

        private WindowPersistence()
        {
            this.syncObject = new object();
            // Both handler fields start with a no-op delegate that subscribers cannot remove, so
            // the code can call Invoke on them without a null check.
            this.dockingLayoutLoaded = delegate
            {
            };

            this.dockingLayoutSaving = delegate
            {
            };

            this.dockingTargets = new Dictionary<string, RadDocking>();
        }

        public event EventHandler<Events.DockingLayoutLoadedEventArgs> DockingLayoutLoaded
        {
            add
            {
                // Combine and Remove build a new delegate and assign it without a lock, so
                // concurrent add or remove calls can lose a subscription.
                this.dockingLayoutLoaded = (EventHandler<Events.DockingLayoutLoadedEventArgs>)Delegate.Combine(this.dockingLayoutLoaded, value);
            }

            remove
            {
                this.dockingLayoutLoaded = (EventHandler<Events.DockingLayoutLoadedEventArgs>)Delegate.Remove(this.dockingLayoutLoaded, value);
            }
        }

        public event EventHandler<Events.DockingLayoutSavingEventArgs> DockingLayoutSaving
        {
            add
            {
                this.dockingLayoutSaving = (EventHandler<Events.DockingLayoutSavingEventArgs>)Delegate.Combine(this.dockingLayoutSaving, value);
            }

            remove
            {
                this.dockingLayoutSaving = (EventHandler<Events.DockingLayoutSavingEventArgs>)Delegate.Remove(this.dockingLayoutSaving, value);
            }
        }

        public static WindowPersistence Instance
        {
            get
            {
                return WindowPersistence.instance.Value;
            }
        }

        internal WindowPersistenceConfiguration WindowPersistenceConfiguration
        {
            get
            {
                lock (this.syncObject)
                {
                    if (this.windowPersistenceConfiguration == null)
                    {
                        // A default configuration is cached here too, so the file is read at most
                        // once per instance, even when it was missing or unreadable.
                        this.windowPersistenceConfiguration = WindowPersistence.ReadConfiguration(WindowPersistence.GetConfigurationFilePath());
                    }
                }

                return this.windowPersistenceConfiguration;
            }
        }

        public void Register(RadDocking docking, string key)
        {
            // A second Register call with an existing key replaces the earlier control for that
            // key.
            this.dockingTargets.AddOrUpdate(key, docking);
            // This subscribes on every call and nothing here unsubscribes, so registering the same
            // control twice forwards each of its saving events twice.
            docking.ElementLayoutSaving += this.OnDockingElementLayoutSaving;
        }

        public void LoadDockingLayout(string key)
        {
            // Uses the cached field, not the property, so nothing is read from disk here; with no
            // cached configuration the key is reported as loaded without a layout.
            this.LoadDockingLayout(key, this.windowPersistenceConfiguration);
        }

        public void LoadDefaultLayoutConfiguration()
        {
            // Only the docking layouts of the built-in configuration are applied; the window,
            // ribbon and view settings keep their current values.
            WindowPersistenceConfiguration defaultConfiguration = WindowPersistence.ReadDefaultConfiguration();
            this.ApplyDockingConfiguration(defaultConfiguration);
        }

        public void SaveDockingLayout(string key)
        {
            RadDocking radDocking;
            if (this.dockingTargets.TryGetValue(key, out radDocking))
            {
                // Nothing is recorded until a configuration is cached, for example after
                // LoadConfiguration.
                if (this.windowPersistenceConfiguration?.DockingStream == null)
                {
                    return;
                }

                using (var memoryStream = new MemoryStream())
                {
                    radDocking.SaveLayout(memoryStream);
                    // This updates only the in-memory cache. When Save runs outside on-demand
                    // mode, it copies these bytes into the file.
                    this.windowPersistenceConfiguration.DockingStream.AddOrUpdate(key, memoryStream.ToArray());
                }

                logger.Debug(CultureInfo.InvariantCulture, "{0} {1}", "SaveDockingLayout-Persistence Version:", this.windowPersistenceConfiguration.Version);
            }
        }

        private static string GetConfigurationFilePath()
        {
            // For a UI culture of en-US the name is WindowPersistence.en.dat, so each UI language
            // keeps its own file.
            return Path.Combine(Product.Folders.UserDataPath, string.Format(CultureInfo.InvariantCulture, "WindowPersistence.{0}.dat", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
        }

        internal void Delete()
        {
            WindowPersistence.DeleteFile(WindowPersistence.GetConfigurationFilePath());
        }

        internal void LoadConfiguration()
        {
            try
            {
                // Reading the property triggers the one-time file read if it has not happened yet.
                WindowPersistenceConfiguration windowPersistenceConfiguration = this.WindowPersistenceConfiguration;
                WindowPersistence.RestoreWindow(this.window, windowPersistenceConfiguration);
                WindowPersistence.RestoreRibbonView(this.ribbonView, windowPersistenceConfiguration);

                // View settings are handed on only when some were stored, so an empty set leaves
                // the manager's current settings alone.
                Dictionary<string, ViewSetting> viewSettings = windowPersistenceConfiguration?.ViewSettings;
                if (viewSettings != null && viewSettings.Count > 0)
                {
                    ViewSettingsManager.Instance.LoadConfiguration(windowPersistenceConfiguration.ViewSettings);
                }

                // The file is removed once it has been applied. The cached configuration stays in
                // memory for LoadDockingConfiguration, and the next Save writes a new file.
                WindowPersistence.DeleteFile(WindowPersistence.GetConfigurationFilePath());
            }
            catch (Exception exception)
            {
                logger.Warn(exception);

                // Deleting on failure as well means a file that cannot be applied is not tried
                // again on the next start.
                WindowPersistence.DeleteFile(WindowPersistence.GetConfigurationFilePath());
            }
        }

        internal void LoadDockingConfiguration()
        {
            // Makes the method run at most once; later calls return without touching the dockings.
            if (this.isDockingOnDemandMode)
            {
                return;
            }

            try
            {
                // Set before applying, so even when applying throws, Save afterwards captures the
                // live docking layouts instead of the stored bytes.
                this.isDockingOnDemandMode = true;

                this.ApplyDockingConfiguration(this.windowPersistenceConfiguration);

                WindowPersistence.DeleteFile(WindowPersistence.GetConfigurationFilePath());
            }
            catch (Exception exception)
            {
                logger.Warn(exception);

                WindowPersistence.DeleteFile(WindowPersistence.GetConfigurationFilePath());
            }
        }

        internal void Register(RadRibbonView ribbonView)
        {
            this.ribbonView = ribbonView;
        }

        internal void Register(Telerik.Windows.Controls.RadWindow window)
        {
            this.window = window;
        }

        internal void Save()
        {
            bool hasChanged = false;
            // Stamped with the current assembly version, which ReadConfiguration requires to match
            // exactly on the next read.
            WindowPersistenceConfiguration windowPersistenceConfiguration = new WindowPersistenceConfiguration(typeof(WindowPersistence).Assembly.GetName().Version);

            if (WindowPersistence.SaveWindow(this.window, windowPersistenceConfiguration))
            {
                hasChanged = true;
            }

            if (WindowPersistence.SaveRibbonView(this.ribbonView, windowPersistenceConfiguration))
            {
                hasChanged = true;
            }

            if (WindowPersistence.SaveViewSettings(ViewSettingsManager.Instance.ViewSettings, windowPersistenceConfiguration))
            {
                hasChanged = true;
            }

            if (this.isDockingOnDemandMode)
            {
                // SaveDockingConfiguration returns true whenever the dictionary exists, and this
                // one is created in the constructor.
                if (WindowPersistence.SaveDockingConfiguration(this.dockingTargets, windowPersistenceConfiguration))
                {
                    hasChanged = true;
                }
            }
            else
            {
                // Outside on-demand mode the dockings have not had their stored layouts applied,
                // so their current state is not written. Instead the stored bytes, plus any
                // SaveDockingLayout updates, are carried into the new file.
                windowPersistenceConfiguration.DockingStream.Clear();
                if (this.windowPersistenceConfiguration != null)
                {
                    windowPersistenceConfiguration.DockingStream.AddRange(this.windowPersistenceConfiguration.DockingStream);
                }

                hasChanged = true;
            }

            if (hasChanged)
            {
                // Exceptions from serialization propagate out of Save; only the compression and
                // file write inside WriteCompressed are caught and logged.
                WindowPersistence.WriteConfiguration(windowPersistenceConfiguration, WindowPersistence.GetConfigurationFilePath());
            }
        }

        private static void DeleteFile(string filePath)
        {
            try
            {
                // A missing file is not an error and logs nothing; failed deletes are logged and
                // swallowed, so callers never see them.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    logger.Debug(CultureInfo.InvariantCulture, "{0} {1}", "FilePath-Persistence deleted:", filePath);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.Error(ex);
            }
            catch (Exception exception)
            {
                logger.Error(exception);
            }
        }

        private static void RestoreRibbonView(RadRibbonView ribbonView, WindowPersistenceConfiguration configuration)
        {
            if (ribbonView != null && configuration != null)
            {
                try
                {
                    // A stored NotHosted position is never applied, which matches SaveRibbonView,
                    // where that position is never stored.
                    if (configuration.QuickAccessToolBarPosition == QuickAccessToolBarPosition.NotHosted)
                    {
                        logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0} {1}", "RibbonViewPersistence not applied for not hosted toolbar.", configuration.Version));
                        return;
                    }

                    ribbonView.QuickAccessToolBarPosition = configuration.QuickAccessToolBarPosition;
                }
                catch (Exception exception)
                {
                    logger.Warn(exception);
                }
            }
        }

        private static void RestoreWindow(Telerik.Windows.Controls.RadWindow window, WindowPersistenceConfiguration configuration)
        {
            if (window != null && configuration != null)
            {
                // IsDefault is set when no matching file was read, so the window keeps the
                // geometry it was created with.
                if (configuration.IsDefault)
                {
                    return;
                }

                try
                {
                    window.Top = configuration.WindowTop;
                    window.Left = configuration.WindowLeft;
                    window.Height = configuration.WindowHeight;
                    window.Width = configuration.WindowWidth;
                    window.WindowState = configuration.WindowState;

                    // Size is clamped before position so the position checks work with the clamped
                    // height and width.
                    WindowPersistence.ConstrainWindowSize(window);
                    WindowPersistence.ConstrainWindowPosition(window);

                    logger.Debug(CultureInfo.InvariantCulture, "{0} {1}", "RestoreMainWindow-Persistence Version:", configuration.Version);
                }
                catch (Exception exception)
                {
                    logger.Warn(exception);
                }
            }
        }

        private static WindowPersistenceConfiguration ReadConfiguration(string filePath)
        {
            // This default is returned whenever the file is missing, cannot be opened, fails to
            // deserialize, or was written by another version.
            var windowPersistenceConfiguration = new WindowPersistenceConfiguration(typeof(WindowPersistence).Assembly.GetName().Version);
            windowPersistenceConfiguration.IsDefault = true;

            using (Stream stream = WindowPersistence.OpenCompressedFile(filePath))
            {
                // OpenCompressedFile returns null both for a missing file and for one it could not
                // open.
                if (stream == null)
                {
                    return windowPersistenceConfiguration;
                }

                try
                {
                    // The binder restricts which types the file may name. A refused type throws
                    // SerializationException, which the catch below turns into the default result.
                    WindowPersistenceConfiguration windowPersistenceConfiguration1 = (WindowPersistenceConfiguration)new BinaryFormatter { Binder = new ConfigurationBinder() }.Deserialize(stream);
                    if (windowPersistenceConfiguration1 != null &&
                        windowPersistenceConfiguration.Version.Equals(windowPersistenceConfiguration1.Version))
                    {
                        logger.Info(CultureInfo.InvariantCulture, "{0} {1}: {2}", "ReadConfiguration-Persistence", filePath, windowPersistenceConfiguration.Version);
                        return windowPersistenceConfiguration1;
                    }
                }
                catch (Exception exception)
                {
                    logger.Warn(exception);
                }
            }

            return windowPersistenceConfiguration;
        }

        private static WindowPersistenceConfiguration ReadDefaultConfiguration()
        {
            var windowPersistenceConfiguration = new WindowPersistenceConfiguration(typeof(WindowPersistence).Assembly.GetName().Version);
            windowPersistenceConfiguration.IsDefault = true;

            // If the resource is absent, GetManifestResourceStream yields null, the GZipStream
            // constructor throws, OpenCompressedResource returns null, and the warning below is
            // logged.
            using (Stream stream = WindowPersistence.OpenCompressedResource("Alrinor.Sprout.Windows.Resources.WindowPersistenceConfiguration.dat"))
            {
                if (stream != null)
                {
                    try
                    {
                        // Unlike ReadConfiguration, this uses no binder and no version check; the
                        // deserialized object is returned as stored.
                        WindowPersistenceConfiguration windowPersistenceConfiguration1 = (WindowPersistenceConfiguration)new BinaryFormatter().Deserialize(stream);
                        logger.Info(CultureInfo.InvariantCulture, "{0} {1}: {2}", "ReadConfiguration-Persistence", WindowPersistence.GetConfigurationFilePath(), windowPersistenceConfiguration.Version);

                        return windowPersistenceConfiguration1;
                    }
                    catch (Exception exception)
                    {
                        logger.Warn(exception);
                    }
                }
                else
                {
                    logger.Warn(CultureInfo.InvariantCulture, "{0} {1}: {2}", "DefaultConfiguration-Persistence not found", WindowPersistence.GetConfigurationFilePath(), windowPersistenceConfiguration.Version);
                }
            }

            return windowPersistenceConfiguration;
        }

        private static void ConstrainWindowPosition(Telerik.Windows.Controls.RadWindow window)
        {
            // A window moves only when more than half of it lies past the far edge. With screen
            // height 1080, Height 600 and Top 900, 900 + 300 = 1200 exceeds 1080, so Top becomes
            // 1080 - 600 = 480.
            if (window.Top + (window.Height / 2) > SystemParameters.VirtualScreenHeight)
            {
                window.Top = SystemParameters.VirtualScreenHeight - window.Height;
            }

            if (window.Left + (window.Width / 2) > SystemParameters.VirtualScreenWidth)
            {
                window.Left = SystemParameters.VirtualScreenWidth - window.Width;
            }

            // Runs after the far-edge correction, so a window pushed to a negative coordinate ends
            // up pinned at 0.
            if (window.Top < 0)
            {
                window.Top = 0;
            }

            if (window.Left < 0)
            {
                window.Left = 0;
            }
        }

        private static bool SaveDockingConfiguration(IDictionary<string, RadDocking> dockings, WindowPersistenceConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            if (dockings == null)
            {
                return false;
            }

            foreach (var keyValuePair in dockings)
            {
                using (var memoryStream = new MemoryStream())
                {
                    // Every registered docking is saved, and each key's bytes replace any earlier
                    // entry for that key.
                    keyValuePair.Value.SaveLayout(memoryStream, true);
                    configuration.DockingStream.AddOrUpdate(keyValuePair.Key, memoryStream.ToArray());
                }
            }

            logger.Debug(CultureInfo.InvariantCulture, "{0} {1}", "SaveDockingLayout-Persistence Version:", configuration.Version);
            return true;
        }

        private static bool SaveRibbonView(RadRibbonView ribbonView, WindowPersistenceConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            if (ribbonView == null)
            {
                return false;
            }

            // When the ribbon reports NotHosted, the configuration keeps whatever position it was
            // constructed with.
            if (ribbonView.QuickAccessToolBarPosition != QuickAccessToolBarPosition.NotHosted)
            {
                configuration.QuickAccessToolBarPosition = ribbonView.QuickAccessToolBarPosition;
            }

            logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0} {1}", "SaveRibbonViewConfiguration done - Persistence Version:", configuration.Version));
            // Returns true whenever a ribbon is registered, even if no position was copied.
            return true;
        }

        private static bool SaveViewSettings(IReadOnlyCollection<KeyValuePair<string, ViewSetting>> viewSettings, WindowPersistenceConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // Returns false for null or empty settings, so Save then writes no view settings.
            if (viewSettings == null || viewSettings.Count == 0)
            {
                return false;
            }

            // Clearing first makes the stored set exactly the manager's current set.
            configuration.ViewSettings.Clear();
            configuration.ViewSettings.AddRange(viewSettings);

            logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0} {1}", "SaveViewConfigurationAsync done - Persistence Version:", configuration.Version));

            return true;
        }

        private static bool SaveWindow(Telerik.Windows.Controls.RadWindow window, WindowPersistenceConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            if (window == null)
            {
                return false;
            }

            configuration.WindowTop = window.Top;
            configuration.WindowLeft = window.Left;
            configuration.WindowWidth = window.Width;
            configuration.WindowHeight = window.Height;
            configuration.WindowState = window.WindowState;

            logger.Debug(string.Format(CultureInfo.InvariantCulture, "{0} {1}", "ReadConfigurationAsync done - Persistence Version:", configuration.Version));
            return true;
        }

        private static void WriteConfiguration(WindowPersistenceConfiguration configuration, string filePath)
        {
            if (configuration != null)
            {
                var binaryFormatter = new BinaryFormatter();
                using (var windowPersistenceConfigurationMemoryStream = new MemoryStream())
                {
                    // Serialization leaves the memory stream positioned at its end;
                    // WriteCompressed rewinds it before copying.
                    binaryFormatter.Serialize(windowPersistenceConfigurationMemoryStream, configuration);
                    WindowPersistence.WriteCompressed(filePath, windowPersistenceConfigurationMemoryStream);
                }
            }
        }

        private static void ConstrainWindowSize(Telerik.Windows.Controls.RadWindow window)
        {
            // Clamps each dimension to the virtual screen, which spans all monitors.
            if (window.Height > SystemParameters.VirtualScreenHeight)
            {
                window.Height = SystemParameters.VirtualScreenHeight;
            }

            if (window.Width > SystemParameters.VirtualScreenWidth)
            {
                window.Width = SystemParameters.VirtualScreenWidth;
            }
        }

        private static Stream OpenCompressedFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }

            try
            {
                // The GZipStream owns the file stream and disposes it when the caller's using
                // block disposes the GZipStream.
                return new GZipStream(File.OpenRead(filePath), CompressionMode.Decompress);
            }
            catch (Exception exception)
            {
                logger.Error(exception);
                return null;
            }
        }

        private static Stream OpenCompressedResource(string resourceName)
        {
            try
            {
                return new GZipStream(typeof(WindowPersistence).Assembly.GetManifestResourceStream(resourceName), CompressionMode.Decompress);
            }
            catch (Exception exception)
            {
                logger.Error(exception);
                return null;
            }
        }

        private static void WriteCompressed(string filePath, Stream stream)
        {
            try
            {
                // Without rewinding, CopyTo would start at the end of the serialized data and
                // compress nothing.
                stream.Position = 0L;
                // FileMode.Create truncates an existing file, so the previous contents are
                // replaced rather than appended to.
                using (FileStream destination = new FileStream(filePath, FileMode.Create))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        // The GZipStream must be disposed before ToArray, because disposing
                        // flushes the last compressed block and the gzip footer into the memory
                        // stream.
                        using (GZipStream gzipStream = new GZipStream(memoryStream, CompressionMode.Compress))
                        {
                            stream.CopyTo(gzipStream);
                        }

                        byte[] buffer = memoryStream.ToArray();
                        destination.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception);
            }
        }

        private void OnDockingElementLayoutSaving(object sender, LayoutSerializationSavingEventArgs e)
        {
            // Wraps the control's saving event so subscribers work with this type's event
            // arguments instead of the control's own.
            var dockingLayoutSavingEventArgs = new Events.DockingLayoutSavingEventArgs(e.AffectedElement, e.AffectedElementSerializationTag, e.ElementProperties);

            EventHandler<Events.DockingLayoutSavingEventArgs> handler = this.dockingLayoutSaving;
            if (handler != null)
            {
                handler(this, dockingLayoutSavingEventArgs);
            }

            // Copying Cancel back lets any subscriber keep an element out of the saved layout.
            e.Cancel = dockingLayoutSavingEventArgs.Cancel;
        }

        private void ApplyDockingConfiguration(WindowPersistenceConfiguration configuration)
        {
            if (configuration?.DockingStream == null || configuration.DockingStream.Count == 0)
            {
                // With nothing stored, a single event is raised, with an empty key, a null docking
                // and a null sender, so listeners still learn that loading finished.
                this.dockingLayoutLoaded.Invoke(null, new Events.DockingLayoutLoadedEventArgs(string.Empty, null));
                return;
            }

            // Walks the stored keys, not the registered ones, so a registered docking with no
            // stored bytes gets no loaded event on this path.
            foreach (string key in configuration.DockingStream.Keys)
            {
                this.LoadDockingLayout(key, configuration);
            }
        }

        private void LoadDockingLayout(string key, WindowPersistenceConfiguration configuration)
        {
            RadDocking radDocking;
            byte[] buffer;
            // When the key is not registered, the out parameter leaves radDocking null, so the
            // event carries the key with a null docking.
            if (!this.dockingTargets.TryGetValue(key, out radDocking) || configuration?.DockingStream == null || !configuration.DockingStream.TryGetValue(key, out buffer))
            {
                this.dockingLayoutLoaded.Invoke(this, new Events.DockingLayoutLoadedEventArgs(key, radDocking));
                return;
            }

            // Pane tags are captured before loading so the panes that the loaded layout removed
            // can be found afterwards.
            List<string> stringList = radDocking.Panes.Select(pane => RadDocking.GetSerializationTag(pane)).ToList();
            try
            {
                using (var memoryStream = new MemoryStream(buffer))
                {
                    radDocking.LoadLayout(memoryStream);
                    radDocking.ElementLayoutCleaning += (s, e) =>
                    {
                    };
                }

                logger.Debug(CultureInfo.InvariantCulture, "{0} {1}: {2}", "LoadDockingLayout done", key, configuration.Version);
            }
            catch (Exception exception)
            {
                logger.Warn(exception);
            }
            finally
            {
                // Raised in finally, so listeners hear about the key even when LoadLayout threw.
                this.dockingLayoutLoaded.Invoke(this, new Events.DockingLayoutLoadedEventArgs(key, radDocking));
                // Tags present before the load but missing after it are unregistered. Before {A,
                // B, C} and after {A, C} unregisters B once, because Except also removes
                // duplicates.
                stringList.Except(radDocking.Panes.Select(pane => RadDocking.GetSerializationTag(pane))).ForEach(tag =>
                {
                    DockPaneManagerProvider.Instance.UnregisterPane(tag);
                });
            }
        }

        /// <summary>
        /// Binds only the types that WriteConfiguration writes to the settings file; a file naming any other type is
        /// refused, so it reads as the default configuration.
        /// </summary>
        private sealed class ConfigurationBinder : SerializationBinder
        {
            /// <summary>
            /// The default string comparer's runtime type is listed because a serialized Dictionary
            /// carries its comparer.
            /// </summary>
            private static readonly Type[] AllowedTypes =
            {
                typeof(WindowPersistenceConfiguration),
                typeof(Version),
                typeof(QuickAccessToolBarPosition),
                typeof(WindowState),
                typeof(Dictionary<string, byte[]>),
                typeof(KeyValuePair<string, byte[]>),
                typeof(Dictionary<string, ViewSetting>),
                typeof(KeyValuePair<string, ViewSetting>),
                typeof(ViewSetting),
                EqualityComparer<string>.Default.GetType(),
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matching uses only the full type name; the assembly name passed in is ignored.
                Type type = AllowedTypes.FirstOrDefault(allowedType => allowedType.FullName == typeName);
                if (type == null)
                {
                    throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "{0} {1}", "Type not allowed in the window persistence file:", typeName));
                }

                return type;
            }
        }
    }
}
