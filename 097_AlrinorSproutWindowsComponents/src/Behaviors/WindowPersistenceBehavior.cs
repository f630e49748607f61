/*
 * Remembers the position, size and window state of the window that hosts a user control, keyed by
 * the control's type and the current screen layout. Attaching computes the key, loads or creates
 * the stored settings through a static cache backed by the active session's catalog, and queues
 * their application on the UI thread. The host window is found once the control is initialized or
 * loaded, and its Closing event is hooked there. The static TryGetSettings reads the same cache,
 * so settings can be used before a window is shown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    /// <summary>
    /// Represents a behavior that implements (attached) persistence to windows (user controls being owned by windows).
    /// </summary>
    public partial class WindowPersistenceBehavior : Behavior<UserControl>
    {
        /// <summary>
        /// Resolved on first use, so an active session must exist by then; otherwise
        /// ActiveSessionRequiredException is thrown, and Lazy rethrows that cached exception on
        /// every later use.
        /// </summary>
        private static readonly Lazy<IPersistenceCatalog> Catalog = new Lazy<IPersistenceCatalog>(() =>
        {
            var sessionManager = SessionManager.Instance;
            var session = sessionManager.ActiveSession ?? throw new ActiveSessionRequiredException();
            return session.LocalUserInventory.Catalog;
        });

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by all instances and keyed by GetKey, so every control of one type on one screen
        /// layout shares a single GenericSettings object.
        /// </summary>
        private static readonly ConcurrentDictionary<string, GenericSettings> SettingCache = new ConcurrentDictionary<string, GenericSettings>();

        private bool applyOnLoading = true;
        private string key;
        private Window window;

        /// <summary>
        /// Gets or sets a value indicating whether window persistence is enabled or not.
        /// </summary>
        public static bool Enabled { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether applying restores persisted settings or not.
        /// This value has a default if true.
        /// </summary>
        public bool ApplyOnLoading
        {
            get { return applyOnLoading; }
            set { applyOnLoading = value; }
        }

        /// <summary>
        /// Tries to get settings.
        /// </summary>
        /// <typeparam name="T"> User control type. </typeparam>
        /// <param name="settings"> Settings dictionary. </param>
        /// <returns> A value indicating whether trying to get was successful or not. </returns>
        public static bool TryGetSettings<T>(out Dictionary<string, object> settings) where T : UserControl
        {
            settings = null;

            try
            {
                var key = GetKey(typeof(T));
                var setting = SettingCache.GetOrAdd(key, LoadOrCreateSetting);
                // A stored setting is only usable with exactly five entries (WindowState, Top,
                // Left, Width and Height); a freshly created one has none.
                if (setting.Properties.Count != 5)
                {
                    return false;
                }

                settings = new Dictionary<string, object>();

                // A maximized window returns only its state, because its bounds would not describe
                // where it shows.
                if ((int)setting.Properties[nameof(Window.WindowState)] == (int)WindowState.Maximized)
                {
                    settings[nameof(Window.WindowState)] = WindowState.Maximized;
                    return true;
                }

                settings[nameof(Window.Top)] = setting.Properties[nameof(Window.Top)];
                settings[nameof(Window.Left)] = setting.Properties[nameof(Window.Left)];
                settings[nameof(FrameworkElement.Width)] = setting.Properties[nameof(FrameworkElement.Width)];
                settings[nameof(FrameworkElement.Height)] = setting.Properties[nameof(FrameworkElement.Height)];

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();

            if (!Enabled)
            {
                return;
            }

            // Computed once here, so the key reflects the screens attached at this moment.
            key = GetKey(AssociatedObject.GetType());

            if (ApplyOnLoading)
            {
                LoadSettings();
            }

            // The control is not yet in a window here, so the host is looked up once
            // initialization finishes.
            AssociatedObject.Initialized += AssociatedObjectInitialized;
        }

        private static void ApplySetting(object setting, object window)
        {
            try
            {
                // Zero is WindowState.Normal; only a normal window takes the stored bounds, the
                // others keep their own.
                if ((int)((GenericSettings)setting).Properties[nameof(Window.WindowState)] != 0)
                {
                    return;
                }

                ((Window)window).Top = (double)((GenericSettings)setting).Properties[nameof(Window.Top)];
                ((Window)window).Left = (double)((GenericSettings)setting).Properties[nameof(Window.Left)];
                ((FrameworkElement)window).Width = (double)((GenericSettings)setting).Properties[nameof(Window.Width)];
                ((FrameworkElement)window).Height = (double)((GenericSettings)setting).Properties[nameof(Window.Height)];
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }

        private static string GetKey(Type viewType)
        {
            // For a type Ns.View and a screen hash of 912 the key is
            // "WindowPersistenceBehaviorNs.View", a newline, then "912".
            return string.Concat(nameof(WindowPersistenceBehavior), viewType.FullName, Environment.NewLine, GetScreenHash().ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private static int GetScreenHash()
        {
            var hash = 0;

            var nr = 0;
            // Each screen's working width and height are XORed in, shifted by the screen's index
            // modulo 8; one 1920 by 1040 screen gives 1920 ^ 1040 = 912, and a second screen is
            // shifted left by one.
            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
            {
                hash = hash ^ (screen.WorkingArea.Width << nr);
                hash = hash ^ (screen.WorkingArea.Height << nr);

                ++nr;

                nr = nr % 8;
            }

            return hash;
        }

        private static GenericSettings LoadOrCreateSetting(string key)
        {
            // Serializes catalog access, since GetOrAdd may run this factory on several threads at
            // once.
            lock (Catalog)
            {
                using (var operationUnit = Catalog.Value.BeginReadWrite())
                {
                    var setting = operationUnit.Get<GenericSettings, string>(key);
                    // A missing entry is stored with an empty dictionary, which the five-entry
                    // check treats as having nothing to apply.
                    if (setting == null)
                    {
                        setting = new GenericSettings(key)
                        {
                            Properties = new Dictionary<string, object>()
                        };

                        operationUnit.Put(setting, false);
                    }

                    return setting;
                }
            }
        }

        private void AssociatedObjectInitialized(object sender, EventArgs e)
        {
            window = Window.GetWindow(AssociatedObject);
            if (window != null)
            {
                window.Closing += WindowClosing;
                return;
            }

            // When no window owns the control yet, the lookup is retried once it is loaded.
            AssociatedObject.Loaded += AssociatedObjectLoaded;
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            window = Window.GetWindow(AssociatedObject);
            // A control still outside any window is left without a Closing handler.
            if (window == null)
            {
                return;
            }

            window.Closing += WindowClosing;
        }

        private void LoadSettings()
        {
            var setting = SettingCache.GetOrAdd(key, LoadOrCreateSetting);
            // Incomplete settings are skipped so ApplySetting never reads missing entries.
            if (setting.Properties.Count != 5)
            {
                return;
            }

            // Deferred so the window, found only after initialization or loading, can be set
            // before the settings are applied; if it is still null then, nothing is applied.
            Execute.DeferOnUIThread(() =>
            {
                if (window != null)
                {
                    ApplySetting(setting, window);
                }
            });
        }
    }
}
